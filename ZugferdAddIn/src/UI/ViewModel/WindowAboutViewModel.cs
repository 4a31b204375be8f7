/*
 * Gathers the version and environment details shown in the About window. The constructor fills
 * them in once: assembly version, runtime description, Excel version and bitness, validator
 * version and the add-in's install folder. Each Excel-dependent lookup has its own fallback text,
 * so one failure leaves the other fields filled.
 */
using System;
using System.Windows.Input;
using ExcelDna.Integration;
using System.Reflection;
using System.Runtime.InteropServices;
using ZugferdAddIn.UI.Core;
using System.IO;

using ZugferdAddIn.Properties;

namespace ZugferdAddIn.UI.ViewModel
{
    public class WindowAboutViewModel : ObservableObject
    {
        
        public ICommand CancelCommand { get; }


        /// <summary>
        /// These are set only once, during construction and without change notification, so the
        /// view shows whatever values exist at binding time.
        /// </summary>
        public string CurrentVersion { get; private set; }
        public string DotNetVersion { get; private set; }
        public string ExcelVersion { get; private set; }
        public string InstallPath { get; private set; }
        public string ValidatorStatus { get; private set; }
        public string ValidatorVersion { get; private set; }

        public WindowAboutViewModel()
        {
            CancelCommand = new RelayCommand(ExecuteCancel);

            LoadSystemInformation();
        }

        /// <summary>
        /// Ruft alle Systeminformationen ab und formatiert sie für die Anzeige.
        /// </summary>
        private void LoadSystemInformation()
        {
            try
            {
                // Aktuelle Version (Dll)
                var asmVersion = Assembly.GetExecutingAssembly().GetName().Version;
                CurrentVersion = asmVersion != null ? $"{asmVersion.Major}.{asmVersion.Minor}.{asmVersion.Build}" : "Unbekannt";

                // .NET Framework Version
                DotNetVersion = RuntimeInformation.FrameworkDescription;

                // Excel Version & Bitness
                try
                {
                    // ExcelDnaUtil throws when not running inside Excel. The inner catch turns
                    // that into a fixed text, and the remaining fields are still loaded.
                    var xlVersion = ExcelDnaUtil.ExcelVersion;
                    // Version 16.0 covers several Excel releases, so it maps to a combined label.
                    // Any unlisted number is shown as it is.
                    string xlVersionTxt = xlVersion switch
                    {
                        16.0 => "2016 / 2019 / 2021 / 365",
                        15.0 => "2013",
                        14.0 => "2010",
                        _ => xlVersion.ToString()
                    };

                    // This reports the bitness of the current process, which is the Excel process
                    // hosting the add-in.
                    string bitness = Environment.Is64BitProcess ? "64-Bit" : "32-Bit";
                    ExcelVersion = $"Excel {xlVersionTxt} ({bitness})";
                }
                catch
                {
                    ExcelVersion = "Konnte nicht ermittelt werden (Außerhalb von Excel?)";
                }

                // KoSIT Validator Version
                ValidatorVersion = Validator.Validator.ValidatorVersion;

                // Installationspfad (Ordner der XLL)
                try
                {
                    var xllPath = ExcelDnaUtil.XllPath;
                    // The install path is the folder that holds the XLL.
                    InstallPath = Path.GetDirectoryName(xllPath) ?? "Unbekannt";
                }
                catch
                {
                    InstallPath = "Pfad unbekannt";
                }
            }
            catch (Exception ex)
            {
                // Fields set before an unexpected failure keep their values, and the later ones
                // stay null.
                System.Windows.MessageBox.Show(
                    "Fehler beim Laden der Systeminfos: " + ex.Message,
                    "Fehler",
                    System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Error);
            }
        }

        //Methods
        private void ExecuteCancel(object parameter)
        {
            // The command parameter must be the window to close.
            if (parameter is System.Windows.Window window)
            {
                window.Close();
            }
        }
    }
}
