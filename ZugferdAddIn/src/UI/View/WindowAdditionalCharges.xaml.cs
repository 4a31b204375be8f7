/*
 * Opens the additional charges window bound to the given view model, with no other code-behind
 * logic.
 */
using System.Windows;
using ZugferdAddIn.Properties;
using ZugferdAddIn.UI.Core;
using ZugferdAddIn.UI.ViewModel;

namespace ZugferdAddIn.UI.View
{
    /// <summary>
    /// Code-behind for the "Zuschläge" (Additional Charges) window.
    /// </summary>
    public partial class WindowAdditionalCharges : Window
    {
        public WindowAdditionalCharges(WindowAdditionalChargesViewModel viewModel)
        {
            // The DataContext is assigned before InitializeComponent, so bindings can resolve
            // while the XAML loads.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
