/*
 * Binds the general settings window to its view model and applies theme changes that the view
 * model requests. It also scrolls each expander into view after it opens.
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
    /// Interaktionslogik für WindowGeneralSettings.xaml
    /// </summary>
    public partial class WindowGeneralSettings : Window
    {

        public WindowGeneralSettings(WindowGeneralSettingsViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
           
            // Subscribe to ViewModel events
            viewModel.ThemeChangeRequested += OnThemeChangeRequested;
        }


        /// <summary>
        /// The call is queued at Background priority so it runs after layout, once the expanded
        /// content has its real size.
        /// </summary>
        private void Expander_Expanded(object sender, RoutedEventArgs e)
        {
            if (sender is not Expander expander)
            {
                return;
            }

            Dispatcher.BeginInvoke(
                System.Windows.Threading.DispatcherPriority.Background,
                new Action(() => { expander.BringIntoView(); }));
        }

        #region Event Handlers

        /// <summary>
        /// Raised by the view model. The window passes itself to ViewActions.ChangeTheme with the
        /// requested dark or light flag.
        /// </summary>
        private void OnThemeChangeRequested(bool isDark)
        {
            ViewActions.ChangeTheme(this, isDark);
        }

        #endregion
    }
}
