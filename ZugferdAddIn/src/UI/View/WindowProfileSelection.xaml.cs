/*
 * Opens the profile selection window bound to the given view model, with no logic beyond
 * construction.
 */
using System.Windows;
using System.Windows.Controls;

using ZugferdAddIn.Properties;
using ZugferdAddIn.UI.Core;
using ZugferdAddIn.UI.ViewModel;

namespace ZugferdAddIn.UI.View
{
    /// <summary>
    /// Interaktionslogik für WindowProfileSelection.xaml
    /// </summary>
    public partial class WindowProfileSelection : Window
    {
        public WindowProfileSelection(WindowProfileSelectionViewModel viewModel)
        {
            // Setting the DataContext before InitializeComponent lets bindings find the view model
            // as soon as they are created.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
