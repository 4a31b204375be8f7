/*
 * Backs the general settings window: its index, checkbox and text properties read and write
 * straight into the GeneralSettings object held by GeneralSettingsService, and translate between
 * list positions in the UI and stored strings, enum values and template names. The constructor
 * takes that service and a CompanyDataService, fills the invoice template list from the DLLs in
 * the local Templates folder, wires each ICommand to a private handler and selects the stored
 * company. Commands add or delete company profiles together with their JSON files under UserData,
 * import template files, render a sample invoice to a temporary PDF for preview, and reset values.
 * ExecuteSave persists the settings through the service and closes the window passed as the
 * command parameter.
 */
using Microsoft.Win32;
using s2industries.ZUGFeRD;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Input;
using ZugferdAddIn.PDFExport;
using ZugferdAddIn.Properties;
using ZugferdAddIn.UI.Core;
using static System.Windows.Forms.LinkLabel;

namespace ZugferdAddIn.UI.ViewModel
{
    public class WindowGeneralSettingsViewModel : ObservableObject
    {
        /// <summary>
        /// Owns the settings object every property below edits, so an edit changes that shared
        /// object at once and ExecuteSave only persists it.
        /// </summary>
        private readonly GeneralSettingsService _generalSettingsService;
        /// <summary>
        /// Used only by AddNewCompany to write the JSON data file for a newly added company
        /// profile.
        /// </summary>
        private readonly CompanyDataService _companyDataService;

        /// <summary>
        /// Shortcut to the same object that SaveFolderPath reaches through the service field, so
        /// both paths edit one instance.
        /// </summary>
        public GeneralSettings GeneralSettings => _generalSettingsService._GeneralSettingsData;
        /// <summary>
        /// Position in CompanyProfiles or -1 for no selection; ExecuteSave turns it back into the
        /// SelectedCompany name.
        /// </summary>
        int _selectedCompanyProfileIndex = -1;
        /// <summary>
        /// Text of the company name box; the property getter turns a null value into an empty
        /// string.
        /// </summary>
        string? _companyToAdd = "";
        bool _showValidationErrors = false;
        bool _hideOptionalFields = false;
        public Dictionary<string, bool> RequiredFields { get; private set; }


        /// <summary>
        /// Ereignis, um mitzuteilen, dass das Theme gewechselt werden soll
        /// </summary>
        public event Action<bool>? ThemeChangeRequested;

        /// <summary>
        /// Builds a new list from the template dictionary keys on every read, so its positions
        /// match SelectedInvoiceTemplateIndex only while the dictionary is unchanged.
        /// </summary>
        public List<string> InvoiceTemplates => GeneralSettings.InvoiceTemplateList.Keys.ToList();

        /// <summary>
        /// Exposes the stored profile collection itself, so adds and removals in the commands show
        /// up in the bound list without a separate notification.
        /// </summary>
        public ObservableCollection<string> CompanyProfiles => GeneralSettings.CompanyProfile;
        [ResetToDefault(0)]
        public int SelectedInvoiceTemplateIndex
        {
            // Falls back to the position of "Standard" when the stored template name is unknown,
            // e.g. keys ["Standard", "Modern"] with stored "Old" gives 0.
            get =>
                InvoiceTemplates.IndexOf(GeneralSettings.InvoiceTemplate) == -1 ?
                InvoiceTemplates.IndexOf("Standard") : InvoiceTemplates.IndexOf(GeneralSettings.InvoiceTemplate);
            set
            {
                // An out-of-range index, including -1 from a cleared selection, stores "Standard"
                // instead of leaving the old name.
                if (value >= 0 && value < InvoiceTemplates.Count)
                {
                    GeneralSettings.InvoiceTemplate = InvoiceTemplates[value];
                }
                else
                {
                    GeneralSettings.InvoiceTemplate = "Standard";
                }
                OnPropertyChanged(nameof(SelectedInvoiceTemplateIndex));
            }
        }
        [ResetToDefault(-1)]
        public int SelectedStandardCountryIndex
        {
            // Gives -1 when the stored code is empty or not in the list, which leaves the combo
            // box without a selection.
            get => Countries.IndexOf(GeneralSettings.StandardCountryCode);
            set
            {
                // Any index outside the list clears the stored code to an empty string.
                if (value >= 0 && value < Countries.Count)
                {
                    GeneralSettings.StandardCountryCode = Countries[value];
                }
                else
                {
                    GeneralSettings.StandardCountryCode = string.Empty;
                }
                OnPropertyChanged(nameof(SelectedStandardCountryIndex));
            }
        }
        [ResetToDefault(-1)]
        public int SelectedStandardCurrencyIndex
        {
            // Same pattern as the country index: -1 when the stored currency is absent from
            // GeneralData.Currencies.
            get => Currencies.IndexOf(GeneralSettings.StandardCurrency);
            set
            {
                if (value >= 0 && value < Currencies.Count)
                {
                    GeneralSettings.StandardCurrency = Currencies[value];
                }
                else
                {
                    GeneralSettings.StandardCurrency = string.Empty;
                }
                OnPropertyChanged(nameof(SelectedStandardCurrencyIndex));
            }
        }

        // Index basierend auf GeneralSettings.StandardVATCategory
        [ResetToDefault(0)]
        public int SelectedStandardVATCategoryCodeIndex
        {
            // Gives -1 when the stored category is not in GeneralData.VATCategories.
            get => VATCategories.IndexOf(GeneralSettings.StandardVATCategory);
            set
            {
                if (value >= 0 && value < VATCategories.Count)
                {
                    GeneralSettings.StandardVATCategory = VATCategories[value];
                }
                else
                {
                    GeneralSettings.StandardVATCategory = string.Empty;
                }
                OnPropertyChanged(nameof(SelectedStandardVATCategoryCodeIndex));
            }
        }

        // Index basierend auf GeneralSettings.StandardPaymentMeansTypeCode
        [ResetToDefault(0)]
        public int SelectedStandardPaymentMeansTypeCodeIndex
        {
            // Looks the stored enum value up in the values array, whose order matches the names
            // list bound to the UI.
            get => Array.IndexOf(PaymentMeansTypeValues, GeneralSettings.StandardPaymentMeansTypeCode);
            set
            {
                // A cleared selection falls back to Lastschrift; the range check below then fails
                // for -1, so that fallback stays.
                if (value == -1)
                {
                    GeneralSettings.StandardPaymentMeansTypeCode = PaymentMeansTypeCode.Lastschrift;
                }
                // Other out-of-range values such as 99 leave the stored code unchanged but still
                // raise PropertyChanged.
                if (value >= 0 && value < PaymentMeansTypeValues.Length)
                {
                    GeneralSettings.StandardPaymentMeansTypeCode = PaymentMeansTypeValues[value];
                }
                OnPropertyChanged(nameof(SelectedStandardPaymentMeansTypeCodeIndex));
            }
        }

        [ResetToDefault(0)]
        public int SelectedProfileTypeIndex
        {
            // Position of the stored export profile in the enum values array, paired by index with
            // ProfileTypes.
            get => Array.IndexOf(ExportProfileTypeValues, GeneralSettings.SelectedExportProfil);
            set
            {
                // A cleared selection falls back to Comfort; larger out-of-range values keep the
                // current profile.
                if (value == -1)
                {
                    GeneralSettings.SelectedExportProfil = ExportProfileType.Comfort;
                }
                if (value >= 0 && value < ExportProfileTypeValues.Length)
                {
                    GeneralSettings.SelectedExportProfil = ExportProfileTypeValues[value];
                }
                OnPropertyChanged(nameof(SelectedProfileTypeIndex));
            }
        }

        [ResetToDefault(0)]
        public int SelectedXInvoiceProfileIndex
        {
            // Both the list and the chosen entry come from the settings object, so this index is
            // only meaningful against its XInvoiceProfile list.
            get => GeneralSettings.XInvoiceProfile.IndexOf(GeneralSettings.SelectedXInvoiceProfile);
            set
            {
                // Out-of-range values, -1 included, keep the previous profile rather than clearing
                // it.
                if (value >= 0 && value < GeneralSettings.XInvoiceProfile.Count)
                {
                    GeneralSettings.SelectedXInvoiceProfile = GeneralSettings.XInvoiceProfile[value];
                }
                OnPropertyChanged(nameof(SelectedXInvoiceProfileIndex));
            }
        }
        [ResetToDefault(-1)]
        public int SelectedCompanyProfileIndex
        {
            // Unlike the other index properties this one is held in the view model and reaches the
            // settings only in ExecuteSave.
            get => _selectedCompanyProfileIndex;
            set
            {
                _selectedCompanyProfileIndex = value;
                OnPropertyChanged(nameof(SelectedCompanyProfileIndex));
            }
        }

        /// <summary>
        /// These Check properties pass the "use standard value" flags straight through to
        /// GeneralSettings and raise PropertyChanged on every set.
        /// </summary>
        public bool CheckCountry
        {
            get => GeneralSettings.UseStandardCountryCode;
            set
            {
                GeneralSettings.UseStandardCountryCode = value;
                OnPropertyChanged(nameof(CheckCountry));
            }
        }
        public bool CheckCurrency
        {
            get => GeneralSettings.UseStandardCurrency;
            set
            {
                GeneralSettings.UseStandardCurrency = value;
                OnPropertyChanged(nameof(CheckCurrency));
            }
        }
        public bool CheckVAT
        {
            get => GeneralSettings.UseStandardVATCategory;
            set
            {
                GeneralSettings.UseStandardVATCategory = value;
                OnPropertyChanged(nameof(CheckVAT));
            }
        }
        public bool CheckSkontoDays
        {
            get => GeneralSettings.UseStandardSkontoDays;
            set
            {
                GeneralSettings.UseStandardSkontoDays = value;
                OnPropertyChanged(nameof(CheckSkontoDays));
            }
        }
        public bool CheckSkontoPercentage
        {
            get => GeneralSettings.UseStandardSkontoPercentage;
            set
            {
                GeneralSettings.UseStandardSkontoPercentage = value;
                OnPropertyChanged(nameof(CheckSkontoPercentage));

            }
        }
        public bool CheckStandardPayment
        {
            get => GeneralSettings.UseStandardPaymentMeansTypeCode;
            set
            {
                GeneralSettings.UseStandardPaymentMeansTypeCode = value;
                OnPropertyChanged(nameof(CheckStandardPayment));
            }
        }
        /// <summary>
        /// Set either by binding or by OpenStandardSavePath after the folder dialog.
        /// </summary>
        public string SaveFolderPath
        {
            get => _generalSettingsService._GeneralSettingsData.StandardSavePath;
            set
            {
                _generalSettingsService._GeneralSettingsData.StandardSavePath = value;
                OnPropertyChanged(nameof(SaveFolderPath));
            }
        }
        public string CompanyToAdd
        {
            // Never returns null, so the whitespace check and Replace in AddNewCompany can call
            // string methods on it.
            get => _companyToAdd ?? string.Empty;
            set
            {
                _companyToAdd = value;
                OnPropertyChanged(nameof(CompanyToAdd));
            }
        }
        /// <summary>
        /// Raises PropertyChanged on every set, even when the value is the same.
        /// </summary>
        public bool ShowValidationErrors
        {
            get => _showValidationErrors;
            set
            {
                _showValidationErrors = value;
                OnPropertyChanged(nameof(ShowValidationErrors));
            }
        }

        public bool HideOptionalFields
        {
            get => _hideOptionalFields;
            set
            {
                // Raises PropertyChanged only on an actual change, so repeated sets with the same
                // value cause no binding refresh.
                if (_hideOptionalFields != value)
                {
                    _hideOptionalFields = value;
                    OnPropertyChanged(nameof(HideOptionalFields));
                }
            }
        }

        /// <summary>
        /// Schaltet zwischen dem Light- und Darkmode um
        /// </summary>
        public bool ChangeTheme
        {
            get
            {
                // Reading the property also raises ThemeChangeRequested with the current flag, so
                // the first binding read applies the stored theme.
                ThemeChangeRequested?.Invoke(GeneralSettings.IsDarkTheme);
                return GeneralSettings.IsDarkTheme;
            }
            set
            {
                // Compares first so the event and the notification fire only when the theme really
                // changes.
                if (GeneralSettings.IsDarkTheme != value)
                {
                    GeneralSettings.IsDarkTheme = value;
                    OnPropertyChanged(nameof(ChangeTheme));
                    ThemeChangeRequested?.Invoke(GeneralSettings.IsDarkTheme);
                }
            }
        }

        /// <summary>
        /// Zugriff auf die Listen aus anderen Daten-Dateien
        /// </summary>
        public List<string> Currencies { get; } = GeneralData.Currencies;
        /// <summary>
        /// Countries and VATCategories come from GeneralData just as Currencies does; the index
        /// properties above search these lists.
        /// </summary>
        public List<string> Countries { get; } = GeneralData.Countries;
        public List<string> VATCategories { get; } = GeneralData.VATCategories;
        /// <summary>
        /// Enum.GetValues and Enum.GetNames both order by the enum's underlying values, so entry i
        /// of the names list shown in the UI matches element i of this array.
        /// </summary>
        PaymentMeansTypeCode[] PaymentMeansTypeValues { get; } = (PaymentMeansTypeCode[])Enum.GetValues(typeof(PaymentMeansTypeCode));
        public List<string> PaymentMeansTypeCodes { get; } = Enum.GetNames(typeof(PaymentMeansTypeCode)).ToList();
        /// <summary>
        /// Paired by position with ProfileTypes in the same way for SelectedProfileTypeIndex.
        /// </summary>
        ExportProfileType[] ExportProfileTypeValues { get; } = (ExportProfileType[])Enum.GetValues(typeof(ExportProfileType));
        public List<string> ProfileTypes { get; } = Enum.GetNames(typeof(ExportProfileType)).ToList();

        /// <summary>
        /// Konstruktor für die Klasse WindowGeneralSettingsViewModel, die ein Einstellungsfenster repräsentiert.
        /// </summary>
        /// <param name="data">Das GeneralSettingsService-Objekt, das die gespeicherten Einstellungen enthält.</param>
        /// <param name="companyDataService">Der Dienst zum Speichern der Firmendaten.</param>
        public WindowGeneralSettingsViewModel(GeneralSettingsService data, CompanyDataService companyDataService)
        {
            _generalSettingsService = data;
            _companyDataService = companyDataService;

            // Runs before any binding reads InvoiceTemplates, so the template list already
            // reflects the DLLs on disk.
            LoadTemplatesFromFolder();
            SaveCommand = new RelayCommand(ExecuteSave);
            CancelCommand = new RelayCommand(ExecuteCancel);
            WindowResetCommand = new RelayCommand(WindowReset);
            ResetCommand = new RelayCommand(ExecuteReset);
            OpenCommand = new RelayCommand(OpenStandardSavePath);
            ResetBusinessNumberCommand = new RelayCommand(ResetBusinessNumber);
            ViewTemplateCommand = new RelayCommand(ViewTemplate);
            OpenTemplateCommand = new RelayCommand(OpenTemplate);
            AddNewCompanyCommand = new RelayCommand(AddNewCompany);
            RemoveSelectedCompanyCommand = new RelayCommand(RemoveSelectedCompany);

            // Restores the selection from the stored company name; an empty name or one no longer
            // in CompanyProfiles gives -1.
            if (!string.IsNullOrEmpty(GeneralSettings.SelectedCompany))
            {
                int selectedCompanyIndex = CompanyProfiles.IndexOf(GeneralSettings.SelectedCompany);
                if (selectedCompanyIndex >= 0)
                {
                    SelectedCompanyProfileIndex = selectedCompanyIndex;
                }
                else
                {
                    SelectedCompanyProfileIndex = -1;
                }
            }
            else
            {
                SelectedCompanyProfileIndex = -1;
            }
        }
        /// <summary>
        /// Rebuilds InvoiceTemplateList as display name to DLL path, with "Standard" mapped to an
        /// empty path for the built-in template.
        /// </summary>
        public void LoadTemplatesFromFolder()
        {
            string pattern = "*.dll";

            string standardTemplatePath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                Main.InstallFolderName, "Templates");

            // Without the folder the dictionary is left as it was, and no "Standard" entry is
            // added here.
            if (!Directory.Exists(standardTemplatePath))
            {
                return;
            }

            string[] files = Directory.GetFiles(standardTemplatePath, pattern);

            // Leert die vorhandene Dictionary
            GeneralSettings.InvoiceTemplateList.Clear();

            // Setzt die Standardvorlage als erste
            GeneralSettings.InvoiceTemplateList["Standard"] = "";

            foreach (string file in files)
            {
                string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(file);
                // Keys are file names without extension, e.g. Templates\Modern.dll becomes
                // "Modern"; a Standard.dll would overwrite the empty path stored under "Standard".
                GeneralSettings.InvoiceTemplateList[fileNameWithoutExtension] = file;
            }
        }


        /// <summary>
        /// Setzt alle Einstellungen auf Standard zurück.
        /// </summary>
        /// <param name="parameter">Optionaler Parameter.</param>
        private void ExecuteReset(object parameter)
        {
            // Nothing is reset unless the user confirms the warning dialog.
            if (MessageBox.Show(MessageTexts.ResetData_Text, MessageTexts.ResetData_Title, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
            {
                // Resets the settings, then the side window values and the business process
                // number, then the validation flags and marked properties, and last passes null as
                // the property name, which WPF treats as a change of every property.
                GeneralSettings.reset();
                GeneralSettings.resetSideWindow();
                ResetBusinessNumber(parameter);
                ViewActions.ResetAllValidationFlags(this);
                ViewActions.ResetMarkedProperties(this);
                OnPropertyChanged(null);
            }
        }

        /// <summary>
        /// Restores the fixed Peppol billing process identifier and refreshes all bindings;
        /// ExecuteReset reuses it.
        /// </summary>
        private void ResetBusinessNumber(object parameter)
        {
            GeneralSettings.BusinessProcessNumber = "urn:fdc:peppol.eu:2017:poacc:billing:01:1.0";
            OnPropertyChanged(null);
        }
        private void RemoveSelectedCompany(object parameter)
        {
            // Runs only with a valid selection, so -1 or a stale index after list changes does
            // nothing.
            if (_selectedCompanyProfileIndex >= 0 && _selectedCompanyProfileIndex < GeneralSettings.CompanyProfile.Count)
            {

                if (MessageBox.Show(MessageTexts.GeneralSettings_RemoveCompany_Text, MessageTexts.GeneralSettings_RemoveCompany_Title, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    // Reads the name before RemoveAt, since afterwards the index points at the
                    // next entry; spaces are removed to form the file name, e.g. "My Company"
                    // gives MyCompany.json.
                    string selectedCompanyFileName = GeneralSettings.CompanyProfile[_selectedCompanyProfileIndex].Replace(" ", "").Trim();

                    GeneralSettings.CompanyProfile.RemoveAt(_selectedCompanyProfileIndex);

                    string fileDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Main.InstallFolderName, "UserData", selectedCompanyFileName + ".json");
                    // The data file is deleted only if it exists, so a profile without a saved
                    // file is still removed from the list.
                    if (File.Exists(fileDataPath))
                    {
                        File.Delete(fileDataPath);
                    }

                    // After removal the selection moves to the first remaining profile, or to none
                    // when the list is empty.
                    if (GeneralSettings.CompanyProfile.Count > 0)
                    {
                        SelectedCompanyProfileIndex = 0;
                    }
                    else
                    {
                        SelectedCompanyProfileIndex = -1;
                    }
                }

            }
        }
        private void AddNewCompany(object parameter)
        {
            // Empty or whitespace-only names are ignored without a message.
            if (!string.IsNullOrWhiteSpace(CompanyToAdd))
            {
                // The duplicate check is an exact string match against the existing profile names;
                // a duplicate only shows a warning.
                if (GeneralSettings.CompanyProfile.IndexOf(CompanyToAdd) == -1)
                {
                    GeneralSettings.CompanyProfile.Add(CompanyToAdd);
                    // Uses the same spaces-removed naming as RemoveSelectedCompany, so the delete
                    // later finds this file.
                    string fileName = CompanyToAdd.Replace(" ", "").Trim();
                    string fileDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Main.InstallFolderName, "UserData", fileName + ".json");
                    _companyDataService.SaveCompanyData(fileDataPath);
                    // Selects the new entry, then clears the input box for the next name.
                    SelectedCompanyProfileIndex = CompanyProfiles.IndexOf(CompanyToAdd);
                    CompanyToAdd = string.Empty;
                }
                else
                {
                    MessageBox.Show(MessageTexts.GeneralSettings_CompanyAdd_Text, MessageTexts.GeneralSettings_CompanyAdd_Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        private void OpenStandardSavePath(object parameter)
        {
            // An OpenFileDialog serves as a folder picker: with name and file checks relaxed, the
            // placeholder file name can be confirmed in any existing folder.
            OpenFileDialog dlg = new OpenFileDialog
            {
                Multiselect = false,       // Nur Pfad wählen
                ValidateNames = false,     // Kein Zwang, eine echte Datei auszuwählen
                CheckPathExists = true,    // Muss existierender Ordner sein
                CheckFileExists = false,   // Kein Zwang, eine reale Datei zu wählen
                Title = "Bitte wählen Sie einen Speicherort", // Anzeige
                FileName = "Ordner auswählen", // Platzhalter
            };

            // ShowDialog returns a nullable bool, so only an explicit true counts as confirmation.
            if (dlg.ShowDialog() == true)
            {
                // Ermittelt den Ordnerpfad aus der gewählten "Datei"
                string folderPath = Path.GetDirectoryName(dlg.FileName) ?? string.Empty;
                // E.g. a confirmed C:\Invoices\Ordner auswählen gives C:\Invoices; a null
                // directory is stored as an empty string.
                SaveFolderPath = folderPath;
            }
        }

        /// <summary>
        /// Renders a preview of the selected template with generated sample data into a fixed temp
        /// file and opens it in the default viewer.
        /// </summary>
        private void ViewTemplate(object parameter)
        {
            String tempFilePDF = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                Main.InstallFolderName, "temp", "tmpPDF.pdf");
            TemplateData templateData = TestDataGenerator.GetSampleTemplateData();
            
            // The old preview is removed first, so the File.Exists check further down sees only a
            // file written in this run.
            try
            {
                File.Delete(tempFilePDF);
            }
            catch (Exception ex)
            {
                // Deleting fails e.g. while the previous preview is still open in a viewer; the
                // method then stops.
                MessageBox.Show("Die Vorschaudatei konnte nicht geöffnet werden. Fehler: " + ex.Message, "Fehler", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }



            // Rechnung zusammenstellen
            try
            {
                // A plugin template is looked up by its name in InvoiceTemplateList to get the DLL
                // path; "Standard" uses the built-in MigraDoc layout instead.
                if (GeneralSettings.InvoiceTemplate != "Standard")
                {
                    string templateDllPath = GeneralSettings.InvoiceTemplateList[GeneralSettings.InvoiceTemplate];
                    try
                    {
                        // Plugin errors are shown here and not rethrown, so execution reaches the
                        // File.Exists check, which then reports the missing file.
                        GenerateInvoice.GeneratePdfWithPlugin(templateDllPath, tempFilePDF, "", null, templateData, true);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message ?? "");
                    }
                }
                else
                {
                    // 2) MigraDoc-Dokument generieren
                    var document = StandardInvoiceTemplate.BuildDocument(
                        templateData.GeneralSettings,
                        templateData.InvoiceData,
                        templateData.CompanyData,
                        templateData.ExportInvoiceData,
                        templateData.AdvancedPaymentData,
                        templateData.AdditionalChargesData
                    );

                    // 3) PDF rendern
                    var pdfRenderer = new MigraDocCore.Rendering.PdfDocumentRenderer(true)
                    {
                        Document = document
                    };
                    // Lays out the document; the following save writes the PDF to the temp path.
                    pdfRenderer.RenderDocument();

                    // 4) PDF speichern
                    pdfRenderer.PdfDocument.Save(tempFilePDF);
                }


            }
            catch (IOException)
            {
                // An IOException while building or saving is reported as a locked file and ends
                // the preview.
                MessageBox.Show("Das Dokument wird gerade von einem anderen Programm verwendet.\nBitte schließen Sie zuerst die geöffnete Vorschau.",
                    "Datei gesperrt", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unerwarteter Fehler beim Erstellen des PDFs:\n" + ex.Message,
                    "Fehler", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Catches the case where no PDF was written without an exception, such as a failed
            // plugin call.
            if (!File.Exists(tempFilePDF))
            {
                MessageBox.Show("Fehler bei der Anzeige des Templates");
                return;
            }
            try
            {
                // UseShellExecute lets Windows open the PDF with the program associated with the
                // file type.
                var psi = new ProcessStartInfo
                {
                    FileName = tempFilePDF,
                    UseShellExecute = true
                };

                // Den standardmäßigen PDF-Viewer öffnen
                Process.Start(psi);

            }
            catch (Exception)
            {
                // Any failure to start the viewer is reported with this single message.
                MessageBox.Show("Sie haben scheinbar keinen PDF-Viewer installiert.");
            }
        }

        /// <summary>
        /// Imports a chosen .XpTpl file by copying it into the Templates folder under a .dll
        /// extension, where LoadTemplatesFromFolder finds it by the *.dll pattern.
        /// </summary>
        private void SelectAndImportTemplate()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Filter = "X-Pferd Templates (*.XpTpl)|*.XpTpl", // Filtern nach Template-Dateien
                Title = MessageTexts.GeneralSettings_Template_FileDialogTitle // Titel des Dialogs
            };

            // Überprüfen, ob der Benutzer eine Datei ausgewählt hat
            if (openFileDialog.ShowDialog() == true)
            {
                try
                {
                    // Pfad zur ausgewählten Template-Datei
                    string selectedDllPath = openFileDialog.FileName;

                    // Ordner, in dem DLLs gespeichert werden sollen
                    string folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Main.InstallFolderName, "Templates");

                    string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(selectedDllPath);
                    // E.g. Modern.XpTpl becomes Templates\Modern.dll and later appears as "Modern"
                    // in the template list.
                    string newDLLPath = Path.Combine(folderPath, fileNameWithoutExtension + ".dll");

                    // Creates the folder if needed; the copy overwrites an existing template of
                    // the same name.
                    Directory.CreateDirectory(folderPath);
                    File.Copy(selectedDllPath, newDLLPath, true);
                }
                catch (Exception ex)
                {
                    // Copy errors are shown to the user; the dialog cancel case does nothing.
                    MessageBox.Show($"{MessageTexts.GeneralSettings_TemplateError} {ex.Message}", MessageTexts.GeneralSettings_TemplateErrorTitle);
                }
            }
        }

        /// <summary>
        /// Runs import, rescan and both notifications in this order, so the combo box gets the new
        /// item list before its selected index is re-read.
        /// </summary>
        private void OpenTemplate(object parameter)
        {
            SelectAndImportTemplate();

            LoadTemplatesFromFolder();
            OnPropertyChanged(nameof(InvoiceTemplates));
            OnPropertyChanged(nameof(SelectedInvoiceTemplateIndex));
        }

        /// <summary>
        /// Speichert die aktuellen Einstellungen.
        /// </summary>
        /// <param name="parameter">Optionaler Parameter.</param>
        private void ExecuteSave(object parameter)
        {
            // Only a Window parameter triggers saving; any other parameter makes the command do
            // nothing.
            if (parameter is Window window)
            {
                // Converts the view model's company index back into the stored name, -1 meaning no
                // company.
                GeneralSettings.SelectedCompany = SelectedCompanyProfileIndex == -1 ? string.Empty : GeneralSettings.CompanyProfile[SelectedCompanyProfileIndex];
                // Writes the resolved template name, which already falls back to "Standard" in the
                // index getter.
                GeneralSettings.InvoiceTemplate = InvoiceTemplates[SelectedInvoiceTemplateIndex];

                // Sets the dialog result before saving and closing, so the caller of ShowDialog
                // receives true.
                window.DialogResult = true;
                _generalSettingsService.SaveGeneralSettings();
                window.Close();
            }
        }

        /// <summary>
        /// Verwirft alle Änderungen, die seit dem letzten Speichern gemacht wurden.
        /// </summary>
        /// <param name="parameter">Optionaler Parameter.</param>
        private void WindowReset(object parameter)
        {
            // Delegates to resetSideWindow and raises no PropertyChanged itself.
            GeneralSettings.resetSideWindow();
        }

        /// <summary>
        /// Schließt das Optionsfenster ohne Änderungen zu speichern.
        /// </summary>
        /// <param name="parameter">Optionaler Parameter.</param>
        private void ExecuteCancel(object parameter)
        {
            // Only closes the window; edits already written into the shared settings object are
            // not undone here.
            if (parameter is Window window)
            {
                window.Close();
            }
        }



        /// <summary>
        /// ICommand-Implementierung für das Speichern.
        /// </summary>
        public ICommand SaveCommand { get; }

        /// <summary>
        /// ICommand-Implementierung für den Abbruch.
        /// </summary>
        public ICommand CancelCommand { get; }

        /// <summary>
        /// ICommand-Implementierung für das Zurücksetzen auf Standardwerte.
        /// </summary>
        public ICommand ResetCommand { get; }

        /// <summary>
        /// Bound to WindowReset.
        /// </summary>
        public ICommand WindowResetCommand { get; }

        /// <summary>
        /// ICommand zum Öffnen von Dateipfaden
        /// </summary>
        public ICommand OpenCommand { get; }

        /// <summary>
        /// Bound to ResetBusinessNumber, which is also called by ExecuteReset.
        /// </summary>
        public ICommand ResetBusinessNumberCommand { get; }

        /// <summary>
        /// Bound to ViewTemplate, which previews whichever template is selected at the time of the
        /// click.
        /// </summary>
        public ICommand ViewTemplateCommand { get; }

        /// <summary>
        /// Bound to OpenTemplate: import a template file, then rescan the folder.
        /// </summary>
        public ICommand OpenTemplateCommand { get; }
        /// <summary>
        /// Bound to AddNewCompany, which reads the name from CompanyToAdd rather than from the
        /// command parameter.
        /// </summary>
        public ICommand AddNewCompanyCommand { get; }

        /// <summary>
        /// Bound to RemoveSelectedCompany, which acts on SelectedCompanyProfileIndex after a
        /// confirmation dialog.
        /// </summary>
        public ICommand RemoveSelectedCompanyCommand { get; }

    }
}
