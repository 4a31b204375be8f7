/*
 * Opens the advanced payment window and binds it to the given view model. All further behaviour
 * lives in XAML and the view model.
 */
using System.Windows;
using System.Windows.Controls;
using ZugferdAddIn.Properties;
using ZugferdAddIn.UI.Core;
using ZugferdAddIn.UI.ViewModel;

namespace ZugferdAddIn.UI.View
{
    /// <summary>
    /// Interaktionslogik für WindowAdvancedPayment.xaml
    /// </summary>
    public partial class WindowAdvancedPayment : Window
    {
        public WindowAdvancedPayment(WindowAdvancedPaymentViewModel viewModel)
        {
            // InitializeComponent runs first here, and the data context is set once the controls
            // exist.
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
