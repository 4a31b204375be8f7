/*
 * User control for workflow status whose content and behaviour are all defined in its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using ZugferdAddIn.Properties;

namespace ZugferdAddIn.UI.View
{
    public partial class WorkflowStatusControl : UserControl
    {
        public WorkflowStatusControl()
        {
            InitializeComponent();
        }
    }  
}
