/*
 * Backs the invoice settings window by exposing the InvoiceData object held by InvoiceDataService
 * to the view, turning combo-box indexes into stored codes, and offering save, cancel, reset,
 * export and import commands. Each Selected...Index property reads its index by looking the stored
 * value up in a list, and writes by mapping the index back, so the data object holds the state and
 * this class holds none of it. Save checks the fields that the current export profile marks as
 * required, may advance the workflow stage, persists through the service and closes the window
 * passed as the command parameter. Import and export move the same InvoiceData as indented JSON in
 * .xpinv files.
 */
using Microsoft.Extensions.DependencyInjection;
using s2industries.ZUGFeRD;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ZugferdAddIn.Properties;
using ZugferdAddIn.UI.Core;

namespace ZugferdAddIn.UI.ViewModel
{
    public class WindowInvoiceSettingViewModel : ObservableObject
    {
        private readonly InvoiceDataService _invoiceDataService;
        private readonly GeneralSettingsService _generalSettingsService;
        /// <summary>
        /// Maps InvoiceData property names to whether the export profile requires them; ExecuteSave
        /// looks each true key up by reflection, so keys must match property names exactly.
        /// </summary>
        public Dictionary<string, bool> RequiredFields { get; private set; }

        public ICommand SaveCommand { get; }
        public ICommand CancelCommand { get; }
        public ICommand ResetCommand { get; }
        public ICommand ExportCommand { get; }
        public ICommand ImportCommand { get; }
        /// <summary>
        /// The index properties look stored strings up in these lists, so a stored value that is
        /// absent from its list reads back as index -1.
        /// </summary>
        public List<string> States { get; } = GeneralData.States;
        public List<string> Countries { get; } = GeneralData.Countries;
        public List<string> Currencies { get; } = GeneralData.Currencies;

        /// <summary>
        /// Built by the same Enum.GetValues call as InvoiceTypeCodes, so position i in the
        /// description list and in this array name the same enum member;
        /// SelectedInvoiceTypeCodeIndex relies on that pairing.
        /// </summary>
        private InvoiceTypeCode[] InvoiceTypeValues { get; } = (InvoiceTypeCode[])Enum.GetValues(typeof(InvoiceTypeCode));   

        public List<string> InvoiceTypeCodes { get; } =
                                              Enum.GetValues(typeof(InvoiceTypeCode))
                                              .Cast<InvoiceTypeCode>()
                                              .Select(e => e.GetDescription())
                                              .ToList();

        /// <summary>
        /// Paired by position with PaymentMeansTypeCodes, the same way the invoice type array pairs
        /// with its description list.
        /// </summary>
        private PaymentMeansTypeCode[] PaymentMeansTypeValues { get; } = (PaymentMeansTypeCode[])Enum.GetValues(typeof(PaymentMeansTypeCode));

        public List<string> PaymentMeansTypeCodes { get; } =
                                    Enum.GetValues(typeof(PaymentMeansTypeCode))
                                    .Cast<PaymentMeansTypeCode>()
                                    .Select(e => e.GetDescription())
                                    .ToList();
        public WindowInvoiceSettingViewModel(InvoiceDataService data, GeneralSettingsService generalSettingsService)
        {
            _invoiceDataService = data;

            _generalSettingsService = generalSettingsService;

            // Evaluated once, from the export profile selected when this instance is built;
            // choosing another profile later does not change this dictionary for an existing
            // instance.
            RequiredFields = ProfileRequirements.InvoiceIsRequiredList(_generalSettingsService._GeneralSettingsData.SelectedExportProfil);
            
            SaveCommand = new RelayCommand(ExecuteSave);
            CancelCommand = new RelayCommand(ExecuteCancel);
            ResetCommand = new RelayCommand(ExecuteReset);
            ExportCommand = new RelayCommand(ExecuteExport);
            ImportCommand = new RelayCommand(ExecuteImport);
        }

        /// <summary>
        /// Every property below reads and writes this object directly, so edits reach the service's
        /// data at once, before any save.
        /// </summary>
        public InvoiceData InvoiceData => _invoiceDataService._InvoiceData;

        //Buyer
        [ResetToDefault(-1)]
        public int SelectedBuyerCountryCodeIndex
        {
            // IndexOf yields -1 when the stored code is empty or not in Countries, for example
            // after a reset to an empty string, which leaves the combo box with no selection.
            get => Countries.IndexOf(this.InvoiceData.BuyerCountryCode);
            set
            {
                // Any out-of-range index, including the -1 a combo box reports for no selection,
                // stores an empty string instead of throwing.
                if (value >= 0 && value < Countries.Count)
                {
                    this.InvoiceData.BuyerCountryCode = Countries[value];
                }
                else
                {
                    this.InvoiceData.BuyerCountryCode = string.Empty;
                }
                OnPropertyChanged(nameof(SelectedBuyerCountryCodeIndex));
            }
        }

        //Buyer
        [ResetToDefault(-1)]
        public int SelectedBuyerCountrySubdivisionIndex
        {
            // Uses the same index-to-string mapping as the country index, against States; -1
            // clears the subdivision.
            get => States.IndexOf(this.InvoiceData.BuyerCountrySubdivision);
            set
            {
                if (value >= 0 && value < States.Count)
                    this.InvoiceData.BuyerCountrySubdivision = States[value];
                else
                    this.InvoiceData.BuyerCountrySubdivision = string.Empty;
                OnPropertyChanged(nameof(SelectedBuyerCountrySubdivisionIndex));
            }
        }

        //Deliver to
        [ResetToDefault(-1)]
        public int SelectedDeliverToCountryCodeIndex
        {
            get => Countries.IndexOf(this.InvoiceData.DeliverToCountryCode);
            set
            {
                if (value >= 0 && value < Countries.Count) {
                    this.InvoiceData.DeliverToCountryCode = Countries[value]; 
                }
                else
                {
                    this.InvoiceData.DeliverToCountryCode = string.Empty;
                }
                OnPropertyChanged(nameof(SelectedDeliverToCountryCodeIndex));
            }
        }

        //Deliver to
        [ResetToDefault(-1)]
        public int SelectedDeliverToCountrySubdivisionIndex
        {
            get => States.IndexOf(this.InvoiceData.DeliverToCountrySubdivision);
            set
            {
                if (value >= 0 && value < States.Count)
                    this.InvoiceData.DeliverToCountrySubdivision = States[value];
                else
                    this.InvoiceData.DeliverToCountrySubdivision = string.Empty;
                OnPropertyChanged(nameof(SelectedDeliverToCountrySubdivisionIndex));
            }
        }
                
        [ResetToDefault(-1)]
        public int SelectedCurrencyIndex
        {
            // Maps against Currencies under the same rules, so an index of -1 or of
            // Currencies.Count stores an empty currency code.
            get => Currencies.IndexOf(this.InvoiceData.VATAccountingCurrencyCode);
            set
            {
                if (value >= 0 && value < Currencies.Count)
                    this.InvoiceData.VATAccountingCurrencyCode = Currencies[value];
                else
                    this.InvoiceData.VATAccountingCurrencyCode = string.Empty;
                OnPropertyChanged(nameof(SelectedCurrencyIndex));
            }
        }

        [ResetToDefault(1)]
        public int SelectedInvoiceTypeCodeIndex
        {
            // Works because InvoiceTypeValues and InvoiceTypeCodes share their order: choosing the
            // third description (index 2) stores InvoiceTypeValues[2].
            get => Array.IndexOf(InvoiceTypeValues, this.InvoiceData.InvoiceTypeCode);
            set
            {
                // Unlike the string-backed indexes, -1 falls back to InvoiceTypeCode.Rechnung
                // instead of clearing, since an enum has no empty value; an index at or past the
                // array length leaves the code unchanged but still raises the notification.
                if(value == -1)
                    this.InvoiceData.InvoiceTypeCode = InvoiceTypeCode.Rechnung;
                else if (value >= 0 && value < InvoiceTypeValues.Length)
                    this.InvoiceData.InvoiceTypeCode = InvoiceTypeValues[value];
                OnPropertyChanged(nameof(SelectedInvoiceTypeCodeIndex));
            }
        }

        [ResetToDefault(0)]
        public int SelectedPaymentMeansTypeCodeIndex
        {
            get => Array.IndexOf(PaymentMeansTypeValues, this.InvoiceData.PaymentMeansTypeCode);
            set
            {
                // -1 falls back to Lastschrift; the range check on the next line then fails for
                // -1, so the fallback stands.
                if(value == -1)
                    this.InvoiceData.PaymentMeansTypeCode = PaymentMeansTypeCode.Lastschrift;
                if (value >= 0 && value < PaymentMeansTypeValues.Length)
                    this.InvoiceData.PaymentMeansTypeCode = PaymentMeansTypeValues[value];
                // The assigned value is ignored, because the IsRequiredPaymentInfo setter
                // recomputes the flag from the code just stored; this line only triggers that
                // recomputation and its notification.
                this.IsRequiredPaymentInfo = !this.IsRequiredPaymentInfo;
                OnPropertyChanged(nameof(SelectedPaymentMeansTypeCodeIndex));
            }
        }
        private bool _showValidationErrors;
        /// <summary>
        /// Raises a notification on every assignment, even when the value is unchanged; Save sets
        /// it to true, and Reset and Import set it to false.
        /// </summary>
        public bool ShowValidationErrors
        {
            get => _showValidationErrors;
            set
            {
                _showValidationErrors = value;
                OnPropertyChanged();
            }
        }
        
        private bool _hideOptionalFields;
        public bool HideOptionalFields
        {
            get => _hideOptionalFields;
            set
            {
                if (_hideOptionalFields != value)
                {
                    _hideOptionalFields = value;
                    OnPropertyChanged();
                }
            }
        }

        private bool _enableSkontoFields;
        public bool EnableSkontoFields
        {
            get => _enableSkontoFields;
            set
            {
                if (_enableSkontoFields != value)
                {
                    _enableSkontoFields = value;
                    OnPropertyChanged();
                }
            }
        }

        private bool _isRequiredPaymentInfo;
        public bool IsRequiredPaymentInfo
        {
            get => _isRequiredPaymentInfo;
            set
            {
                // Derives the flag from PaymentMeansTypeCode: the three debit-style codes below
                // require payment info and every other code does not. The incoming value is
                // discarded, so callers assign any bool to force a refresh.
                switch (this.InvoiceData.PaymentMeansTypeCode)
                {
                    case PaymentMeansTypeCode.Lastschrift:
                    case PaymentMeansTypeCode.SEPA_direct_debit:
                    case PaymentMeansTypeCode.Belastungsbuchung:
                        _isRequiredPaymentInfo = true;
                        break;
                    default:
                        _isRequiredPaymentInfo = false;
                        break;
                }
                OnPropertyChanged(nameof(IsRequiredPaymentInfo));
            }
        }

        /// <summary>
        /// Runs only after the user confirms with Yes; any other answer leaves the data untouched.
        /// </summary>
        private void ExecuteReset(object parameter)
        {
            MessageBoxResult result = MessageBox.Show(MessageTexts.ResetData_Text, MessageTexts.ResetData_Title, MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes)
            {
                // Returns the form to its unvalidated state: error display off, data reset, then
                // the validation flags and marked properties cleared through ViewActions.
                ShowValidationErrors = false;
                this.InvoiceData.ResetInvoiceData();
                ViewActions.ResetAllValidationFlags(this);
                ViewActions.ResetMarkedProperties(this);              
                // A null property name is passed so that every binding, including the derived
                // index properties, re-reads the reset data.
                OnPropertyChanged(null);
            }
        }

        private void ExecuteImport(object parameter)
        {
            Microsoft.Win32.OpenFileDialog openFileDialog = new()
            {
                Filter = "XP Invoice Datei (*.xpinv)|*.xpinv",
                DefaultExt = ".xpinv",
                Title = "Formulardaten importieren"
            };

            // ShowDialog returns a nullable bool, and only an explicit true, meaning a file was
            // chosen, goes on.
            if (openFileDialog.ShowDialog() == true)
            {
                try
                {
                    string jsonString = File.ReadAllText(openFileDialog.FileName);
                    // A file containing JSON null deserializes to null and is skipped by the check
                    // below without any message; malformed JSON throws and reaches the catch.
                    var loadedData = System.Text.Json.JsonSerializer.Deserialize<InvoiceData>(jsonString);

                    if (loadedData != null && this.InvoiceData != null)
                    {
                        // Copies values onto the existing InvoiceData instance instead of
                        // replacing it, so the object held by InvoiceDataService and bound by the
                        // view stays the same; properties lacking either a getter or a setter are
                        // not copied.
                        var properties = typeof(InvoiceData).GetProperties().Where(p => p.CanWrite && p.CanRead);
                        foreach (var prop in properties)
                        {
                            var value = prop.GetValue(loadedData);
                            prop.SetValue(this.InvoiceData, value);
                        }
                        ShowValidationErrors = false;
                        ViewActions.ResetAllValidationFlags(this);
                        // The index properties are also raised by name so their combo boxes
                        // re-read the positions derived from the imported codes.
                        OnPropertyChanged(string.Empty);
                        OnPropertyChanged(nameof(SelectedBuyerCountryCodeIndex));
                        OnPropertyChanged(nameof(SelectedBuyerCountrySubdivisionIndex));
                        OnPropertyChanged(nameof(SelectedDeliverToCountryCodeIndex));
                        OnPropertyChanged(nameof(SelectedDeliverToCountrySubdivisionIndex));
                        OnPropertyChanged(nameof(SelectedCurrencyIndex));
                        OnPropertyChanged(nameof(SelectedInvoiceTypeCodeIndex));
                        OnPropertyChanged(nameof(SelectedPaymentMeansTypeCodeIndex));
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures from reading, parsing or copying; a failure while copying
                    // leaves the properties set before it already overwritten.
                    MessageBox.Show("Fehler beim Importieren der Daten. Überprüfe, ob die Datei korrekt formatiert ist.\n\nDetails: " + ex.Message, "Import Fehler", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        private void ExecuteExport(object parameter)
        {
            // With no data there is nothing to export, so the method returns before any dialog
            // opens.
            if (this.InvoiceData == null)
                return;
            Microsoft.Win32.SaveFileDialog saveFileDialog = new()
            {
                Filter = "XP Invoice Datei (*.xpinv)|*.xpinv",
                DefaultExt = ".xpinv",
                Title = "Formulardaten exportieren",
                FileName = "Rechnungsdaten.xpinv"
            };
            if (saveFileDialog.ShowDialog() == true)
            {
                try
                {
                    // Writes the whole InvoiceData as indented JSON, the same shape ExecuteImport
                    // deserializes.
                    var options = new System.Text.Json.JsonSerializerOptions { WriteIndented = true };
                    string jsonString = System.Text.Json.JsonSerializer.Serialize(this.InvoiceData, options);
                    File.WriteAllText(saveFileDialog.FileName, jsonString);
                    MessageBox.Show("Die Daten wurden erfolgreich exportiert.", "Export erfolgreich", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Fehler beim Exportieren der Daten:\n" + ex.Message, "Export Fehler", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        private void ExecuteSave(object parameter)
        {
            // Error display is switched on first, so the view can mark empty required fields even
            // if the user then chooses not to save.
            ShowValidationErrors = true;
            bool missingData = false;

            // Only entries marked true are checked, and a key with no matching InvoiceData
            // property is skipped without notice.
            foreach (var pair in RequiredFields)
            {
                if (pair.Value == true)
                {
                    var propInfo = typeof(InvoiceData).GetProperty(pair.Key);
                    if (propInfo != null)
                    {
                        var value = propInfo.GetValue(this.InvoiceData);

                        // A value counts as missing when it is null, a blank string,
                        // DateTime.MinValue or an int of zero or less; values of other types, such
                        // as decimals, enums or bools, are never treated as missing.
                        bool isMissing = false;
                        if (value == null) 
                        {
                            isMissing = true;
                        }
                        else if (value is string s)
                        {
                            isMissing = string.IsNullOrWhiteSpace(s);
                        }
                        else if (value is DateTime dt)
                        {
                            isMissing = dt == DateTime.MinValue;
                        }
                        else if (value is int intValue)
                        {
                            isMissing = intValue <= 0;
                        }

                        if (isMissing)
                        {
                            // LeitwegID and the pair BuyerIdentifier plus BuyerContactEmailAddress
                            // can stand in for each other: with LeitwegID empty but both
                            // identifier and e-mail filled, LeitwegID is not counted as missing.
                            if (pair.Key == "LeitwegID")
                            {
                                var buyerIdentifier = typeof(InvoiceData).GetProperty("BuyerIdentifier")?.GetValue(this.InvoiceData) as string;
                                var buyerContactEmailAddress = typeof(InvoiceData).GetProperty("BuyerContactEmailAddress")?.GetValue(this.InvoiceData) as string;

                                if (!string.IsNullOrWhiteSpace(buyerIdentifier) && !string.IsNullOrWhiteSpace(buyerContactEmailAddress))
                                {
                                    isMissing = false;
                                }
                            }
                            else if (pair.Key == "BuyerIdentifier" || pair.Key == "BuyerContactEmailAddress")
                            {
                                // Conversely, a blank identifier or e-mail passes whenever a
                                // LeitwegID is present.
                                var leitwegId = typeof(InvoiceData).GetProperty("LeitwegID")?.GetValue(this.InvoiceData) as string;

                                if (!string.IsNullOrWhiteSpace(leitwegId))
                                {
                                    isMissing = false;
                                }
                            }

                            if (isMissing)
                            {
                                missingData = true;
                                // Stops at the first missing field, since one is enough to trigger
                                // the warning.
                                break;
                            }
                        }

                   }
                }
            }

            if (missingData)
            {
                var result = MessageBox.Show(MessageTexts.MissingRequiredData_Text,
                    MessageTexts.MissingRequiredData_Title,
                    MessageBoxButton.YesNo, MessageBoxImage.Warning);

                // Answering No returns here with the window still open; Yes saves anyway but skips
                // the stage update below.
                if (result != MessageBoxResult.Yes)
                    return;
            }
            else
            {
                // Only a complete form advances the workflow stage, and it does so before the data
                // is saved.
                _invoiceDataService.UpdateStage(WorkflowStage.Stage2_LVImported, CurrentInvoiceStage.Stage5);
            }

            // Saving and closing need the window passed as the command parameter; without it
            // nothing is saved, though a stage update above may already have happened.
            var window = parameter as Window;
            if (window != null)
            {
                // DialogResult true tells the caller of ShowDialog that the user saved.
                window.DialogResult = true;
                _invoiceDataService.SaveInvoiceData();
                window.Close();
            }

        }


        /// <summary>
        /// A parameter that is not a Window is ignored, and nothing is saved or reverted here.
        /// </summary>
        private void ExecuteCancel(object parameter)
        {
            var window = parameter as Window;
            if (window != null)
            {
                window.Close();
            }
        }
    }
}
