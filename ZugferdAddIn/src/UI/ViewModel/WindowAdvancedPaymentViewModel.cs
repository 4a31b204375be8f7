/*
 * Backs the window where advance payments are entered, listed and deleted. The displayed
 * ObservableCollection starts as a copy of the data service's list and is rebuilt on the UI thread
 * whenever the service raises DataLoaded. AddPosition checks the entry fields and builds an item
 * with the next free ID and with VAT values looked up from the selected category. It stores that
 * item in both the service data and the collection, saves and clears the form, while
 * DeletePosition removes from both and saves.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;

using ZugferdAddIn.UI.Core;


using static ZugferdAddIn.UI.Core.ViewActions;

namespace ZugferdAddIn.UI.ViewModel
{
    public class WindowAdvancedPaymentViewModel : ObservableObject
    {
        public ObservableCollection<AdvancedPaymentItem> AdvancedPayments { get; set; }

        /// <summary>
        /// Category texts double as lookup keys. AddPosition derives both the VAT code and the VAT
        /// rate from the selected entry.
        /// </summary>
        public List <string> VATRate { get; } = GeneralData.VATCategories;

        public ICommand DeleteCommand { get; }
        public ICommand CancelCommand { get; }
        public ICommand AddCommand { get; }

        private readonly AdvancedPaymentDataService _advancedPaymentDataService;
        private readonly GeneralSettingsService _generalSettingsService;
        /// <summary>
        /// This is captured in the constructor, so DataLoaded can change the bound collection on
        /// the thread that created this view model.
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _uiDispatcher;
        private int _selectedVATRateIndex;
        private string? _textName;
        private string? _textPaymentAmount;
        private string? _textAdditionalText;
        private DateTime? _paymentDate;
        private string? _textInvoiceNumber;
        /// <summary>
        /// Null until first set; the getter reports it as false.
        /// </summary>
        private bool? _showValidationErrors;
        private bool? _hideOptionalFields;


        public WindowAdvancedPaymentViewModel(AdvancedPaymentDataService data, GeneralSettingsService generalSettingsService)
        {
            _advancedPaymentDataService = data;
            _generalSettingsService = generalSettingsService;
            var list = _advancedPaymentDataService._AdvancedPaymentData.AdvancedPayments;
            AdvancedPayments = new ObservableCollection<AdvancedPaymentItem>(list);
            _uiDispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
            // The collection is rebuilt on each DataLoaded event, replacing any items shown at
            // that moment.
            _advancedPaymentDataService.DataLoaded += OnDataLoaded;
            AddCommand = new RelayCommand(AddPosition);
            CancelCommand = new RelayCommand(ExecuteCancel);
            DeleteCommand = new RelayCommand(DeletePosition);

            
        }


        //Properties
        public int SelectedVATRateIndex
        {
            get { return _selectedVATRateIndex; }
            set { _selectedVATRateIndex = value;
                OnPropertyChanged(nameof(SelectedVATRateIndex));
            }
        }
        public string TextName
        {
            get => _textName ?? string.Empty;
            set
            {
                _textName = value;
                OnPropertyChanged(nameof(TextName));
            }
        }
        public string TextPaymentAmount
        {
            get => _textPaymentAmount ?? string.Empty;
            set
            {
                _textPaymentAmount = value;
                OnPropertyChanged(nameof(TextPaymentAmount));
            }
        }
        public string TextAdditionalText
        {
            get => _textAdditionalText ?? string.Empty;
            set
            {
                _textAdditionalText = value;
                OnPropertyChanged(nameof(TextAdditionalText));
            }
        }
        public DateTime? PaymentDate
        {
            get => _paymentDate;
            set
            {
                _paymentDate = value;
                OnPropertyChanged(nameof(PaymentDate));
            }
        }
        public string TextInvoiceNumber
        {
            get => _textInvoiceNumber ?? string.Empty;
            set
            {
                _textInvoiceNumber = value;
                OnPropertyChanged(nameof(TextInvoiceNumber));
            }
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


        private void OnDataLoaded()
        {
            // Invoke blocks the raising thread until the rebuild has finished on the UI thread. A
            // null service list leaves the collection empty.
            _uiDispatcher.Invoke(() =>
            {
                AdvancedPayments.Clear();
                var list = _advancedPaymentDataService._AdvancedPaymentData.AdvancedPayments;
                if (list != null)
                {
                    foreach (var item in list)
                    {
                        AdvancedPayments.Add(item);
                    }
                }
            });
        }


        //+++++++

        //Commands

        //+++++++


        private void AddPosition(object? parameter)
        {
            // Errors are switched on first, so any missing required value is flagged when this
            // returns early.
            ShowValidationErrors = true;
            // Invoice number, name and amount must not be blank. The additional text is optional
            // and may stay null.
            if (!string.IsNullOrWhiteSpace(_textInvoiceNumber) && !string.IsNullOrWhiteSpace(_textName) &&
            !string.IsNullOrWhiteSpace(_textPaymentAmount))
            {
                // A missing date ends the add silently, with the errors still shown.
                if (PaymentDate != null)
                {
                    // An amount that does not parse is emptied, so its error text shows and nothing is saved
                    if (!decimal.TryParse(_textPaymentAmount, out var paymentAmount))
                    {
                        TextPaymentAmount = string.Empty;
                        return;
                    }
                    // Errors are switched off before the fields are cleared, so the empty form
                    // does not show error texts.
                    ShowValidationErrors = false;
                    var newItem = new AdvancedPaymentItem
                    {
                        AdvancedPaymentID = GetNewAdvancedPaymentID(),
                        PaymentAmount = paymentAmount,
                        AdditionalText = _textAdditionalText,
                        PaymentDate = _paymentDate,
                        TaxCategoryCodeKey = GetVATCodeFromCategory(VATRate[_selectedVATRateIndex]),
                        Name = _textName,
                        InvoiceNumber = _textInvoiceNumber,
                        VATRate = GetVATRateFromCategory(VATRate[_selectedVATRateIndex])
                    };

                    // The item goes into the service data, then into the bound collection, and is
                    // then saved.
                    _advancedPaymentDataService._AdvancedPaymentData.AddAdvancedPayment(newItem);

                    AdvancedPayments.Add(newItem);

                    _advancedPaymentDataService.SaveAdvancedPaymentData();

                    EmptyFields();
                }
            }
        }
        private int GetNewAdvancedPaymentID()
        {
            // The next ID is one above the highest displayed ID: IDs 1 and 4 give 5, and an empty
            // list gives 1.
            if (AdvancedPayments.Count > 0)
            {
                return AdvancedPayments.Max(p => p.AdvancedPaymentID) + 1;
            }
            else
            {
                return 1;
            }
        }
        private void EmptyFields()
        {
            TextAdditionalText = string.Empty;
            TextInvoiceNumber = string.Empty;
            TextName = string.Empty;
            TextPaymentAmount = string.Empty;
            // The date is reset as well, so the next add needs a date picked again.
            PaymentDate = null;
            OnPropertyChanged(nameof(EmptyFields));
        }
        private void DeletePosition(object? parameter)
        {


            // Anything other than an advance payment item is ignored. A match is removed from the
            // collection and the service data, then saved.
            if (parameter is AdvancedPaymentItem advancedPaymentPosition)
            {
                AdvancedPayments.Remove(advancedPaymentPosition);

                _advancedPaymentDataService._AdvancedPaymentData.RemoveAdvancedPayment(advancedPaymentPosition);
                _advancedPaymentDataService.SaveAdvancedPaymentData();
            }

        }
        private void ExecuteCancel(object? parameter)
        {
            // The command parameter must be the window to close.
            if (parameter is System.Windows.Window window)
            {
                window.Close();
            }
        }
    }
}
