/*
 * Backs the window where allowances and surcharges are entered, listed and deleted. The displayed
 * ObservableCollection starts as a copy of the data service's list and is rebuilt whenever the
 * service raises DataLoaded. Each add or delete changes both the collection and the service data,
 * then saves. Amount, base price and percentage are linked: editing the amount recomputes the
 * percentage, while editing the base price or percentage recomputes the amount.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;


using ZugferdAddIn.UI.Core;

using static ZugferdAddIn.UI.Core.ViewActions;

namespace ZugferdAddIn.UI.ViewModel
{
    public class WindowAdditionalChargesViewModel : ObservableObject
    {
        public ObservableCollection<AdditionalChargeItem> AdditionalCharges { get; set; }
        public ICommand DeleteCommand { get; }
        public ICommand CancelCommand { get; }
        public ICommand AddCommand { get; }

        private readonly AdditionalChargesDataService _additionalChargesDataService;
        /// <summary>
        /// This is captured in the constructor, so DataLoaded handlers can change the bound
        /// collection on the thread that created this view model.
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _uiDispatcher;
        private int _selectedChargeTypeIndex;
        private int _selectedReasonCode;
        private int _selectedChargeVATCategoryIndex;
        private string? _textChargeAmount;
        private string? _textChargeBasePrice;
        private string? _textChargeReason;
        private string? _textChargePercentage;
        /// <summary>
        /// Set while one calculation writes the other field, so the setter it triggers does not
        /// recalculate in return.
        /// </summary>
        private bool _isUpdating;
        /// <summary>
        /// Null until first set; the getter reports it as false.
        /// </summary>
        private bool? _showValidationErrors;
        private bool? _hideOptionalFields;

        public List<string> ChargeType { get; } = ["Nachlass", "Zuschlag"];
        /// <summary>
        /// Index 1 ("Zuschlag") lists the charge reason codes, and any other index lists the
        /// allowance codes. The list is rebuilt on every read from the dictionary keys.
        /// </summary>
        public List<string> ChargeReasonCode => _selectedChargeTypeIndex == 1 ? [.. GeneralData.ChargesReasonCodes.Keys] : [.. GeneralData.AllowanceReasonCodes.Keys];

        public List<string> ChargeVATCategory { get; } = GeneralData.VATCategories;


        public WindowAdditionalChargesViewModel(AdditionalChargesDataService additionalChargesDataService)
        {
            _additionalChargesDataService = additionalChargesDataService;
            List<AdditionalChargeItem> list = _additionalChargesDataService._AdditionalChargesData.AdditionalCharges;
            AdditionalCharges = new ObservableCollection<AdditionalChargeItem>(list);
            _uiDispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
            // The collection is rebuilt on each DataLoaded event, replacing any items shown at
            // that moment.
            _additionalChargesDataService.DataLoaded += OnDataLoaded;
            CancelCommand = new RelayCommand(ExecuteCancel);
            DeleteCommand = new RelayCommand(DeletePosition);
            AddCommand = new RelayCommand(AddPosition);
        }

        //Properties

        public int SelectedChargeTypeIndex
        {
            get => _selectedChargeTypeIndex;
            set
            {
                // A new type swaps the reason code list, and the selection is reset to index 0.
                // This keeps the reason index valid for the shorter of the two lists when
                // AddPosition indexes it.
                if (_selectedChargeTypeIndex != value)
                {
                    _selectedChargeTypeIndex = value;
                    OnPropertyChanged(nameof(SelectedChargeTypeIndex));
                    OnPropertyChanged(nameof(ChargeReasonCode));
                    SelectedReasonCode = 0;
                }
            }
        }
        public int SelectedReasonCode
        {
            get => _selectedReasonCode;
            set
            {
                _selectedReasonCode = value;
                OnPropertyChanged(nameof(SelectedReasonCode));
            }
        }

        public int SelectedChargeVATCategoryIndex
        {
            get => _selectedChargeVATCategoryIndex;
            set
            {
                _selectedChargeVATCategoryIndex = value;
                OnPropertyChanged(nameof(SelectedChargeVATCategoryIndex));
            }
        }

        public string TextChargeAmount
        {
            get => _textChargeAmount ?? string.Empty;
            set
            {
                // The equality guard stops a recalculation when the same text is written again.
                if (_textChargeAmount != value)
                {
                    _textChargeAmount = value;
                    OnPropertyChanged(nameof(TextChargeAmount));
                    //update _textChargePercentage
                    UpdatePercentageFromAmount();
                }
            }
        }
        public string TextChargeBasePrice
        {
            get => _textChargeBasePrice ?? string.Empty;
            set
            {
                if (_textChargeBasePrice != value)
                {
                    _textChargeBasePrice = value;
                    OnPropertyChanged(nameof(TextChargeBasePrice));
                    // A new base price recomputes the amount from the current percentage, not the
                    // percentage from the amount.
                    UpdateAmountFromPercentage();
                }
            }
        }
        public string TextChargeReason
        {
            get => _textChargeReason ?? string.Empty;
            set
            {
                _textChargeReason = value;
                OnPropertyChanged(nameof(TextChargeReason));
            }
        }

        public string TextChargePercentage
        {
            get => _textChargePercentage ?? string.Empty;
            set
            {
                if (_textChargePercentage != value)
                {
                    _textChargePercentage = value;
                    OnPropertyChanged(nameof(TextChargePercentage));
                    UpdateAmountFromPercentage();
                }
            }
        }

        /// <summary>
        /// Rechnet Amount = Base * (Percentage / 100)
        /// </summary>
        private void UpdateAmountFromPercentage()
        {
            // This returns at once while the other calculation is writing. Without this guard,
            // setting the amount would recompute the percentage, which would recompute the amount
            // again.
            if (_isUpdating) return;

            // Both texts are parsed with the current culture. If either does not parse, the amount
            // is left as it is.
            if (decimal.TryParse(TextChargeBasePrice, out decimal basePrice) &&
                decimal.TryParse(TextChargePercentage, out decimal percent))
            {

                _isUpdating = true;
                // Example: base price 200 and percentage 15 give 200 × 0.15 = 30.00.
                var calculation = basePrice * (percent / 100m);
                // Math.Round uses banker's rounding by default, so 0.125 becomes 0.12. The text
                // uses the current culture's decimal separator.
                TextChargeAmount = Math.Round(calculation, 2).ToString(); // Runden auf 2 Nachkommastellen
                _isUpdating = false;
            }
        }

        /// <summary>
        /// Rechnet Percentage = (Amount / Base) * 100
        /// </summary>
        private void UpdatePercentageFromAmount()
        {
            if (_isUpdating) return;

            // A base price of zero skips the calculation, which avoids dividing by zero, and
            // leaves the percentage unchanged.
            if (decimal.TryParse(TextChargeBasePrice, out decimal basePrice) && basePrice != 0 &&
                decimal.TryParse(TextChargeAmount, out decimal amount))
            {

                _isUpdating = true;
                // Example: amount 45 on base price 200 gives 45 / 200 × 100 = 22.5.
                var calculation = (amount / basePrice) * 100m;
                TextChargePercentage = Math.Round(calculation, 1).ToString(); // Runden auf 1 Nachkommastelle
                _isUpdating = false;
            }
        }


        private void OnDataLoaded()
        {
            // Invoke blocks the raising thread until the rebuild has finished on the UI thread. A
            // null service list leaves the collection empty.
            _uiDispatcher.Invoke(() =>
            {
                AdditionalCharges.Clear();
                var list = _additionalChargesDataService._AdditionalChargesData.AdditionalCharges;
                if (list != null)
                {
                    foreach (var item in list)
                    {
                        AdditionalCharges.Add(item);
                    }
                }
            });
        }

        public bool ShowValidationErrors
        {
            get => _showValidationErrors ?? false;
            set
            {
                _showValidationErrors = value;
                OnPropertyChanged(nameof(ShowValidationErrors));
            }
        }

        public bool HideOptionalFields
        {
            get => _hideOptionalFields ?? false;
            set
            {
                if (_hideOptionalFields != value)
                {
                    _hideOptionalFields = value;
                    OnPropertyChanged(nameof(HideOptionalFields));
                }
            }
        }


        //+++++++

        //Commands

        //+++++++


        private void AddPosition(object? parameter)
        {
            // Errors are switched on first, so any empty required field is flagged when this
            // returns early.
            ShowValidationErrors = true;

            // Amount, base price, percentage and reason are required. VAT category, type and
            // reason code always have a selected index.
            if (!string.IsNullOrWhiteSpace(_textChargeAmount) &&
            !string.IsNullOrWhiteSpace(_textChargeBasePrice) &&
            !string.IsNullOrWhiteSpace(_textChargePercentage) &&
            !string.IsNullOrWhiteSpace(_textChargeReason))
            {
                // Values that do not parse are emptied, so their error texts show and nothing is saved
                if (!decimal.TryParse(_textChargeAmount, out var chargeAmount)) TextChargeAmount = string.Empty;
                if (!decimal.TryParse(_textChargeBasePrice, out var chargeBasePrice)) TextChargeBasePrice = string.Empty;
                if (!decimal.TryParse(_textChargePercentage, out var chargePercentage)) TextChargePercentage = string.Empty;
                // Any field emptied above ends the add here. The errors stay visible and nothing
                // is stored.
                if (string.IsNullOrEmpty(_textChargeAmount) || string.IsNullOrEmpty(_textChargeBasePrice) || string.IsNullOrEmpty(_textChargePercentage))
                    return;
                // Errors are switched off before the fields are cleared, so the empty form does
                // not show error texts.
                ShowValidationErrors = false;
                // VAT rate and VAT code both come from the selected category text. The reason code
                // stored is the key at the selected index of the current list.
                var newItem = new AdditionalChargeItem
                {
                    ChargeID = GetNewChargeID(),
                    ChargeVAT = GetVATRateFromCategory(ChargeVATCategory[SelectedChargeVATCategoryIndex]),
                    ChargeVATCategoryCode = GetVATCodeFromCategory(ChargeVATCategory[SelectedChargeVATCategoryIndex]),
                    ChargeType = ChargeType[_selectedChargeTypeIndex],
                    ChargeAmount = chargeAmount,
                    ChargeBasePrice = chargeBasePrice,
                    ChargePercentage = chargePercentage,
                    ChargeReason = _textChargeReason,
                    ReasonCode = ChargeReasonCode[SelectedReasonCode]
                };

                // The item goes into the service data, then into the bound collection, and is then
                // saved.
                _additionalChargesDataService._AdditionalChargesData.AddAdditionalCharge(newItem);

                AdditionalCharges.Add(newItem);

                _additionalChargesDataService.SaveAdditionalChargesData();

                // Clearing the fields runs their setters. Each recalculation fails to parse the
                // empty text and changes nothing.
                EmptyFields();
            }
        }
        private int GetNewChargeID()
        {
            // The next ID is one above the highest ID in the displayed collection, not a count:
            // IDs 1, 2 and 5 give 6, and an empty list gives 1.
            if (AdditionalCharges.Count > 0)
            {
                return AdditionalCharges.Max(c => c.ChargeID) + 1;
            }
            else
            {
                return 1;
            }
        }
        private void EmptyFields()
        {
            TextChargeAmount = string.Empty;
            TextChargeBasePrice = string.Empty;
            TextChargePercentage = string.Empty;
            TextChargeReason = string.Empty;
            OnPropertyChanged(nameof(EmptyFields));
        }
        private void DeletePosition(object? parameter)
        {


            // Anything other than a charge item is ignored. A match is removed from the collection
            // and the service data, then saved.
            if (parameter is AdditionalChargeItem charge)
            {
                AdditionalCharges.Remove(charge);

                _additionalChargesDataService._AdditionalChargesData.RemoveAdditionalCharge(charge);

                _additionalChargesDataService.SaveAdditionalChargesData();
            }

        }
        /// <summary>
        /// The command parameter must be the window to close.
        /// </summary>
        private void ExecuteCancel(object? parameter)
        {
            if (parameter is System.Windows.Window window)
            {
                window.Close();
            }
        }
    }
}
