/*
 * Binds the company data window to its view model. When an expander opens, it scrolls that
 * expander into view once the expanded content has been laid out.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ZugferdAddIn.Properties;
using ZugferdAddIn.UI.Core;
using ZugferdAddIn.UI.ViewModel;

namespace ZugferdAddIn.UI.View
{
    /// <summary>
    /// Interaktionslogik für WindowCompanyData.xaml
    /// </summary>
    public partial class WindowCompanyData : Window
    {
       
        public WindowCompanyData(WindowCompanyDataViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        
        }
        
        private void Expander_Expanded(object sender, RoutedEventArgs e)
        {
            if (sender is not Expander expander)
            {
                return;
            }

            // Background priority defers the call until pending layout has run, so BringIntoView
            // uses the expander's expanded size rather than its collapsed one.
            Dispatcher.BeginInvoke(
                System.Windows.Threading.DispatcherPriority.Background,
                new Action(() => { expander.BringIntoView(); }));
        }
        
    }
}
