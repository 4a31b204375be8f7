/*
 * Hosts a WPF help view inside a COM-visible Windows Forms user control that COM clients can
 * create through its ProgId, showing any construction error in a message box instead of throwing
 * it.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace ZugferdAddIn.UI
{
    [ComVisible(true)]
    [Guid("4D532A37-FA3C-43B4-AEB1-43DD27E391BA")]
    [ProgId("ZugferdAddIn.UI.HelpTaskPane")]
    [ComDefaultInterface(typeof(IHelpTaskPaneControl))]
    public class HelpTaskPaneControl : UserControl, IHelpTaskPaneControl
    {

        public HelpTaskPaneControl()
        {
            try
            {
                // ElementHost bridges WPF into Windows Forms, and filling the control makes the
                // view resize with it.
                var elementHost = new ElementHost
                {
                    Dock = DockStyle.Fill,
                    Child = new View.UserControlHelp()
                };
                this.Controls.Add(elementHost);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "WPF Error");
            }
        }
    }
}
