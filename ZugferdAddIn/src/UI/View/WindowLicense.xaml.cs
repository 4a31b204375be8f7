/*
 * Creates the license window and makes the passed view model its data context for all bindings.
 */
using System.Windows;
using ZugferdAddIn.UI.ViewModel;

namespace ZugferdAddIn.UI.View
{
    /// <summary>
    /// Interaktionslogik für WindowLicense.xaml
    /// </summary>
    public partial class WindowLicense : Window
    {
        public WindowLicense(WindowLicenseViewModel vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
