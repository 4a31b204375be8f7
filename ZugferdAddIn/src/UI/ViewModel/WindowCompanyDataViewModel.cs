/*
 * Backs the company-data dialog. It exposes the CompanyData held by CompanyDataService for binding
 * and maps four country and subdivision strings to combobox indexes in the GeneralData lists.
 * Choosing a company profile from the general settings can save the current data, records the
 * profile name on the invoice data and reloads the company data. Save checks the fields required
 * by the selected export profile using reflection, asks for confirmation when any are missing and
 * otherwise advances the workflow stage. It then stores the profile name, saves both company and
 * invoice data, and closes the window. Reset clears the data and validation marks after the user
 * confirms.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ZugferdAddIn.Properties;
using ZugferdAddIn.UI.Core;

namespace ZugferdAddIn.UI.ViewModel
{
    /// <summary>
    ///     ViewModel to control the Window WindowCompanyData
    /// </summary>
    public class WindowCompanyDataViewModel : ObservableObject
    {
        /// <summary>
        ///     Command for button "Save"
        /// </summary>
        public ICommand SaveCommand { get; }

        /// <summary>
        ///     Command for button "Cancel"
        /// </summary>
        public ICommand CancelCommand { get; }

        /// <summary>
        ///     Command for button "Reset"
        /// </summary>
        public ICommand ResetCommand { get; }

        private readonly CompanyDataService _companyDataService;
        private readonly GeneralSettingsService _generalSettingsService;
        private readonly InvoiceDataService _invoiceDataService;

        /// <summary>
        /// Used as the profile index only when neither the invoice data nor the general settings
        /// name a profile.
        /// </summary>
        private int _selectedCompanyProfileIndex;

        /// <summary>
        ///     Returns the entire class CompanyData
        /// </summary>
        public CompanyData CompanyData
        {
            // Read from the service on every access, so bindings see whatever object the service
            // currently holds.
            get => _companyDataService._CompanyData;
        }

        /// <summary>
        ///     Returns the states required for the combobox
        /// </summary>
        public List<string> States { get; } = GeneralData.States;

        /// <summary>
        ///     Returns the countries required for the combobox
        /// </summary>
        public List<string> Countries { get; } = GeneralData.Countries;

        /// <summary>
        ///     Returns the companyprofile-names required for the combobox
        /// </summary>
        public ObservableCollection<string> CompanyProfiles => _generalSettingsService._GeneralSettingsData.CompanyProfile;

        /// <summary>
        ///     Returns the four required fields as index
        /// </summary>
        [ResetToDefault(-1)]
        public int SelectedSellerTaxRepresentativeCountrySubdivisionIndex
        {
            get
            {
                // IndexOf returns -1 when the stored text is empty or not in the list, which
                // leaves the combobox with no selection.
                return States.IndexOf(CompanyData.SellerTaxRepresentativeCountrySubdivision);
            }

            set
            {
                // Any out-of-range index, including -1, clears the field to an empty string
                // instead of throwing.
                if (value >= 0 && value < States.Count)
                    CompanyData.SellerTaxRepresentativeCountrySubdivision = States[value];
                else
                    CompanyData.SellerTaxRepresentativeCountrySubdivision = string.Empty;
                OnPropertyChanged(nameof(SelectedSellerTaxRepresentativeCountrySubdivisionIndex));
            }
        }

        /// <summary>
        ///     Returns the four required fields as index
        /// </summary>
        [ResetToDefault(-1)]
        public int SelectedSellerTaxRepresentativeCountryCodeIndex
        {
            get
            {
                // Returns -1 for an empty or unknown country code, the same as the subdivision
                // index above.
                return Countries.IndexOf(CompanyData.SellerTaxRepresentativeCountryCode);
            }

            set
            {
                // For example, index 3 stores Countries[3], and -1 clears the code.
                if (value >= 0 && value < Countries.Count)
                    CompanyData.SellerTaxRepresentativeCountryCode = Countries[value];
                else
                    CompanyData.SellerTaxRepresentativeCountryCode = string.Empty;
                OnPropertyChanged(nameof(SelectedSellerTaxRepresentativeCountryCodeIndex));
            }
        }

        [ResetToDefault(-1)]
        public int SelectedSellerCountrySubdivisionIndex
        {
            get
            {
                // Like the tax-representative index, this reads the seller's own subdivision and
                // maps it to a States index.
                return States.IndexOf(CompanyData.SellerCountrySubdivision);
            }

            set
            {
                if (value >= 0 && value < States.Count)
                    CompanyData.SellerCountrySubdivision = States[value];
                else
                    CompanyData.SellerCountrySubdivision = string.Empty;
                OnPropertyChanged(nameof(SelectedSellerCountrySubdivisionIndex));
            }
        }

        [ResetToDefault(-1)]
        public int SelectedSellerCountryCodeIndex
        {
            get
            {
                return Countries.IndexOf(CompanyData.SellerCountryCode);
            }

            set
            {
                // Same clamp rule: only indexes inside Countries are stored; everything else
                // clears SellerCountryCode.
                if (value >= 0 && value < Countries.Count)
                    CompanyData.SellerCountryCode = Countries[value];
                else
                    CompanyData.SellerCountryCode = string.Empty;
                OnPropertyChanged(nameof(SelectedSellerCountryCodeIndex));
            }
        }

        /// <summary>
        ///     Returns the index of the combobox for the companyprofiles if there is one, or returns 0 if no profile was selected
        /// </summary>
        [ResetToDefault(0)]
        public int SelectedCompanyProfileIndex
        {
            get
            {
                // Precedence is the invoice's UsedCompanyProfile, then the settings'
                // SelectedCompany, then the stored field. A name that is missing from
                // CompanyProfiles yields -1. As long as either name is set, the value written by
                // the setter is not what this getter returns.
                if (!string.IsNullOrWhiteSpace(_invoiceDataService._InvoiceData.UsedCompanyProfile))
                    return CompanyProfiles.IndexOf(_invoiceDataService._InvoiceData.UsedCompanyProfile);
                else if (!string.IsNullOrWhiteSpace(_generalSettingsService._GeneralSettingsData.SelectedCompany))
                    return CompanyProfiles.IndexOf(_generalSettingsService._GeneralSettingsData.SelectedCompany);
                else
                    return _selectedCompanyProfileIndex;
            }

            set
            {
                // The order matters. The user is first asked whether to save the current data, and
                // the prompt names the profile still recorded on the invoice. Only then is the new
                // profile recorded and its data loaded.
                _selectedCompanyProfileIndex = value;

                // check if changed company-profiles still need to be saved
                if (MessageBox.Show(MessageTexts.SaveCompanyProfile_Text + " " + _invoiceDataService._InvoiceData.UsedCompanyProfile + "?", MessageTexts.SaveCompanyProfile_Title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    _companyDataService.SaveCompanyData();

                // An out-of-range index leaves UsedCompanyProfile unchanged, but the company data
                // is still reloaded.
                if (value >= 0 && value < CompanyProfiles.Count)
                    _invoiceDataService._InvoiceData.UsedCompanyProfile = CompanyProfiles[value];
                _companyDataService.LoadCompanyData();

                // Raises change notification with an empty name, which WPF bindings treat as all
                // properties changed. This refreshes every field from the reloaded data.
                OnPropertyChanged(string.Empty);
            }
        }

        private bool _hideOptionalFields;
        public bool HideOptionalFields
        {
            get => _hideOptionalFields;
            set
            {
                // Notifies only on an actual change, unlike the other setters in this class.
                if (_hideOptionalFields != value)
                {
                    _hideOptionalFields = value;
                    OnPropertyChanged(nameof(HideOptionalFields));
                }
            }
        }

        private bool _showValidationErrors;
        public bool ShowValidationErrors
        {
            get => _showValidationErrors;
            set
            {
                _showValidationErrors = value;
                OnPropertyChanged(nameof(ShowValidationErrors));
            }
        }

        /// <summary>
        /// Maps CompanyData property names to whether each one is required. Save looks the names up
        /// by reflection, so keys must match property names exactly.
        /// </summary>
        public Dictionary<string, bool> RequiredFields { get; private set; }

        /// <summary>
        ///     Returns whether the combobox for the companyprofiles is shown (more than one profile)
        /// </summary>
        public bool GetComboboxCompanyVisiblity
        {
            get
            {
                // The combobox is visible only when more than one profile exists; with zero or one
                // profile it is hidden.
                if (_generalSettingsService._GeneralSettingsData.CompanyProfile.Count() > 1)
                    return true;

                return false;
            }
        }

        /// <summary>
        ///     Constructs an instance of WindowCompanyDataViewModel
        /// </summary>
        public WindowCompanyDataViewModel(CompanyDataService data, GeneralSettingsService generalSettingsService, InvoiceDataService invoiceDataService)
        {
            _companyDataService = data;
            _generalSettingsService = generalSettingsService;
            _invoiceDataService = invoiceDataService;

            // Computed once from the export profile selected at construction and not recomputed
            // while this instance lives.
            RequiredFields = ProfileRequirements.CompanyIsRequiredList(_generalSettingsService._GeneralSettingsData.SelectedExportProfil);

            SaveCommand = new RelayCommand(ExecuteSave);
            ResetCommand = new RelayCommand(ExecuteReset);
            CancelCommand = new RelayCommand(ExecuteCancel);

            _companyDataService.LoadCompanyData();
        }

        private void ExecuteSave(object parameter)
        {
            // Set before the check so missing fields are highlighted even if the user then
            // declines to save.
            ShowValidationErrors = true;

            bool hasMissingFields = false;

            foreach (var entry in RequiredFields)
            {
                if (entry.Value)
                {
                    // A key with no matching property, or a property that is not a string, yields
                    // null and is counted as missing.
                    var value = typeof(CompanyData).GetProperty(entry.Key)?.GetValue(CompanyData) as string;

                    // Wenn das Feld leer ist, gibt es eine Sonderregel für VAT-ID und NOTG/HRB.
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        // An empty VAT identifier is accepted when both the tax registration
                        // identifier and the commercial registration number are filled. If only
                        // one of them is filled, the field still counts as missing.
                        if (entry.Key == nameof(CompanyData.SellerVATIdentifier))
                        {
                            var taxRegistrationIdentifier = typeof(CompanyData).GetProperty(nameof(CompanyData.SellerTaxRegistrationIdentifier))?.GetValue(CompanyData) as string;
                            var commercialRegistrationNumber = typeof(CompanyData).GetProperty(nameof(CompanyData.SellerCommercialRegistrationNumber))?.GetValue(CompanyData) as string;
                            if (!string.IsNullOrWhiteSpace(taxRegistrationIdentifier) && !string.IsNullOrWhiteSpace(commercialRegistrationNumber))
                                continue;
                        }

                        hasMissingFields = true;
                        // Stops at the first missing field, because one is enough to trigger the
                        // prompt.
                        break;
                    }
                }
            }

            if (hasMissingFields)
            {
                // Answering No returns with the window open and nothing saved. Answering Yes saves
                // without advancing the workflow stage.
                if (MessageBox.Show(MessageTexts.MissingRequiredData_Text, MessageTexts.MissingRequiredData_Title, MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
                    return;
            }
            else
            {
                // The stage advances only when every required field is present.
                _invoiceDataService.UpdateStage(WorkflowStage.Stage3_CompanyDataEntered, CurrentInvoiceStage.Stage3);
            }

            // Profile selection and saving happen only when the parameter is a Window; otherwise
            // the save does nothing beyond the validation above.
            if (parameter is Window window)
            {
                if (CompanyProfiles.Count > 0)
                {
                    // The getter can return -1 when a stored name is not in the list, so the first
                    // profile is used as the fallback.
                    if (SelectedCompanyProfileIndex >= 0 && SelectedCompanyProfileIndex < CompanyProfiles.Count)
                    {
                        _invoiceDataService._InvoiceData.UsedCompanyProfile = CompanyProfiles[SelectedCompanyProfileIndex];
                    }
                    else
                    {
                        _invoiceDataService._InvoiceData.UsedCompanyProfile = CompanyProfiles[0];
                    }
                }
                else
                {
                    // With no profiles at all, the base company data file name is recorded as the
                    // profile.
                    _invoiceDataService._InvoiceData.UsedCompanyProfile = _companyDataService.BaseCompanyDataFileName;
                }

                // Setting DialogResult requires the window to have been opened with ShowDialog.
                window.DialogResult = true;
                _companyDataService.SaveCompanyData();
                _invoiceDataService.SaveInvoiceData();
                window.Close();
            }
        }
        private void ExecuteReset(object parameter)
        {
            // After confirmation, the field values, validation flags and marked properties are all
            // cleared. OnPropertyChanged(null) then refreshes every binding, including the four
            // index properties.
            if (MessageBox.Show(MessageTexts.ResetData_Text, MessageTexts.ResetData_Title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                ShowValidationErrors = false;
                CompanyData.ResetData();
                ViewActions.ResetAllValidationFlags(this);
                ViewActions.ResetMarkedProperties(this);
                OnPropertyChanged(null);
            }
        }

        private void ExecuteCancel(object parameter)
        {
            // Closes without saving anything and leaves DialogResult unset.
            if (parameter is Window window)
                window.Close();
        }
    }
}
