/*
 * Opens the check window with the given view model as its data context; the code-behind holds no
 * other logic.
 */
using System.Windows;
using ZugferdAddIn.Properties;
using ZugferdAddIn.UI.Core;
using ZugferdAddIn.UI.ViewModel;

namespace ZugferdAddIn.UI.View
{
    /// <summary>
    /// Interaktionslogik für WindowCheck.xaml
    /// </summary>
    public partial class WindowCheck : Window
    {
       
        public WindowCheck(WindowCheckViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
