/*
 * Shows the about window for the given view model and opens the links inside it. Absolute http,
 * https and mailto links go to the shell as they are. Other links are opened as files in the
 * install folder. Missing files and thrown errors are shown in message boxes and never leave the
 * handler.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Navigation;
using ZugferdAddIn.UI.ViewModel;
using ZugferdAddIn.Properties;

namespace ZugferdAddIn.UI.View
{
    public partial class WindowAbout : Window
    {
        public WindowAbout(WindowAboutViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }

        /// <summary>
        /// Handles every hyperlink click. It ends by marking the event handled, so WPF does not try
        /// to navigate the link itself.
        /// </summary>
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                // Relative links point into the install folder under %LOCALAPPDATA%
                string full = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    Main.InstallFolderName,
                    e.Uri.OriginalString);

                // The combined path is computed for every link but only used here: a link such as
                // "readme.txt" opens only if that file exists.
                if (e.Uri.IsAbsoluteUri &&
                    (e.Uri.Scheme == Uri.UriSchemeHttp || e.Uri.Scheme == Uri.UriSchemeHttps || e.Uri.Scheme == Uri.UriSchemeMailto))
                {
                    // UseShellExecute passes the link to the shell, which opens the system's
                    // default handler for the scheme.
                    Process.Start(new ProcessStartInfo { FileName = e.Uri.AbsoluteUri, UseShellExecute = true });
                }
                else if (File.Exists(full))
                {
                    Process.Start(new ProcessStartInfo { FileName = full, UseShellExecute = true });
                }
                else
                {
                    // The expected path is appended so the user can see where the file was looked
                    // for.
                    MessageBox.Show(MessageTexts.WindowAbout_FileNotFound_Text + "\n" + full,
                                    MessageTexts.WindowAbout_FileNotFound_Title,
                                    MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(MessageTexts.WindowAbout_Error_Text + "\n" + ex.Message,
                                MessageTexts.WindowAbout_Error_Title,
                                MessageBoxButton.OK, MessageBoxImage.Error);
            }

            e.Handled = true;
        }
    }
}
