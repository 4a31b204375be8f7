using System.Windows.Controls;

namespace ZugferdAddIn.UI.View
{
    /// <summary>
    /// Static help text shown in the help task pane (HelpTaskPaneControl).
    /// </summary>
    public partial class UserControlHelp : UserControl
    {
        public UserControlHelp()
        {
            InitializeComponent();
        }
    }
}
