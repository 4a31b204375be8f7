/*
 * Drives the license dialog: the user enters a key, and Save activates it online, stores it and
 * re-checks the static License state, closing the window on success. IsValidLicense reads and
 * writes License.IsLicensed directly, so it reflects licensing state shared beyond this dialog,
 * and IsLoading marks the time an activation request is pending.
 */
using System.Windows;
using System.Windows.Input;
using ZugferdAddIn.Properties;
using ZugferdAddIn.UI.Core;

namespace ZugferdAddIn.UI.ViewModel
{
    public class WindowLicenseViewModel : ObservableObject
    {
        public ICommand SaveCommand { get; }
        public ICommand CancelCommand { get; }

        public WindowLicenseViewModel()
        {
            SaveCommand = new RelayCommand(ExecuteSave);
            CancelCommand = new RelayCommand(ExecuteCancel);
        }
        
        public string LicenseKey
        {
            // Never returns null, so the blank check in ExecuteSave and the activation call always
            // receive a string.
            get => _licenseKey ?? string.Empty;
            set
            {
                _licenseKey = value;
                OnPropertyChanged(nameof(LicenseKey));
            }
        }

        public bool IsValidLicense
        {
            get => License.IsLicensed;
            set
            {
                License.IsLicensed = value;
                OnPropertyChanged(nameof(IsValidLicense));
            }
        }
        
        private bool _isLoading;
        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                _isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }

        private async void ExecuteSave(object parameter)
        {
            if (string.IsNullOrWhiteSpace(LicenseKey))
            {
                MessageBox.Show(MessageTexts.License_Text,
                          MessageTexts.License_Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // Blocks a second activation while the first await is still pending; the finally block
            // clears the flag even when activation throws.
            if (IsLoading)
                return;

            try
            {
                IsLoading = true;
                // A false result is reported as the key being in use; a true result is followed by
                // a local save and check, and the window closes only if that check leaves
                // IsLicensed true.
                if (await License.TryActivateOnlineAsync(LicenseKey))
                {
                    License.SaveLicense(LicenseKey);
                    License.CheckLicense();
                    // Raised by hand because License.CheckLicense changes the static state without
                    // going through this class's setter.
                    OnPropertyChanged(nameof(IsValidLicense));

                    if (IsValidLicense)
                    {
                        var window = parameter as Window;
                        if (window != null)
                        {
                            window.Close();
                        }
                    }
                    else
                    {
                        MessageBox.Show(MessageTexts.License_Text, MessageTexts.License_Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
                else
                {
                    MessageBox.Show(MessageTexts.LicenseInUse_Text, MessageTexts.LicenseInUse_Title, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                IsLoading = false;
            }
        }

        private void ExecuteCancel(object parameter)
        {
            var window = parameter as Window;
            if (window != null)
            {
                window.Close();
            }
        }

        private string? _licenseKey;
    }
}
