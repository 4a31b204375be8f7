/*
 * Holds the state of one invoice being prepared and persists it to a sheet. InvoiceData carries
 * the invoice fields plus workflow flags. The setters for the account identifier, Leitweg-ID,
 * buyer VAT identifier and buyer e-mail validate each new value through ValidationMethods and
 * publish a matching Invalid flag that raises a change notification. InvoiceDataService owns one
 * InvoiceData, saves every property as name-value pairs starting at column 1 and loads them back.
 * It also raises StageChanged when the workflow stage moves. Only properties with explicit setters
 * notify listeners; the auto-properties change silently.
 */
using Microsoft.Extensions.DependencyInjection;
using s2industries.ZUGFeRD;
using System;
using System.Reflection;
using ZugferdAddIn.UI.Core;

namespace ZugferdAddIn
{
    /// <summary>
    /// The defaults for invoice type, currency label and payment means are repeated in
    /// ResetInvoiceData, so changing one here means changing it there too.
    /// </summary>
    public class InvoiceData : ObservableObject
    {
        /// <summary>
        /// Backing field for IsPaymentAccountIdentifierInvalid; false means the current account
        /// identifier passed validation or is blank.
        /// </summary>
        private bool _isPaymentAccountIdentifierInvalid = false;
        public bool IsInvoiceCreated { get; set; } = false;
        public bool IsCheckValid { get; set; } = false;
        public WorkflowStage CurrentStage { get; set; }
        public CurrentInvoiceStage InvoiceStage { get; set; }
        public string UsedCompanyProfile { get; set; } = string.Empty;
        public string InvoiceStageText { get; set; } = string.Empty;
        public string InvoiceStageSubText { get; set; } = string.Empty;
        // properties
        public string InvoiceNumber { get; set; } = string.Empty;
        public InvoiceTypeCode InvoiceTypeCode { get; set; } = InvoiceTypeCode.Rechnung;
        public DateTime? InvoiceDate { get; set; }
        /// <summary>
        /// Stored as a display label rather than a bare code; ResetInvoiceData restores the same
        /// text.
        /// </summary>
        public string VATAccountingCurrencyCode { get; set; } = "Euro (EUR)";
        public DateTime? InvoicePeriodEndDate { get; set; }
        public string ProjectReference { get; set; } = string.Empty;
        public string ContractReference { get; set; } = string.Empty;
        public string PurchaseOrderReference { get; set; } = string.Empty;
        public string SalesOrderReference { get; set; } = string.Empty;
        public string TenderOrLotReference { get; set; } = string.Empty;
        public string InvoicedObjectIdentifier { get; set; } = string.Empty;
        public string PaymentTerms { get; set; } = string.Empty;
        public string PaymentTermsDays { get; set; } = string.Empty;
        public string PaymentTermsPercent { get; set; } = string.Empty;
        public string DespatchAdviceReference { get; set; } = string.Empty;
        public string SellerIdentifier { get; set; } = string.Empty;
        // invoicing period
        public DateTime? InvoicingPeriodStartDate { get; set; }
        public DateTime? InvoicingPeriodEndDate { get; set; }
        // buyer data
        public string BuyerName { get; set; } = string.Empty;
        public string BuyerTradingName { get; set; } = string.Empty;
        public string BuyerIdentifier { get; set; } = string.Empty;
        public string BuyerStreetName { get; set; } = string.Empty;
        public string BuyerAlternativAdress { get; set; } = string.Empty;
        public string BuyerAdditionalStreetName { get; set; } = string.Empty;
        public string BuyerPostCode { get; set; } = string.Empty;
        public string BuyerCityName { get; set; } = string.Empty;
        public string BuyerCountrySubdivision { get; set; } = string.Empty;
        public string BuyerCountryCode { get; set; } = string.Empty;
        public string BuyerContactPoint { get; set; } = string.Empty;
        public string BuyerContactTelephoneNumber { get; set; } = string.Empty;
        // delivery data
        public string DeliverToPartyName { get; set; } = string.Empty;
        public string DeliverToPartyIdentifier { get; set; } = string.Empty;
        public DateTime? ActualDeliveryDate { get; set; }
        public string DeliverToAddressLine1 { get; set; } = string.Empty;
        public string DeliverToAddressLine2 { get; set; } = string.Empty;
        public string DeliverToCityName { get; set; } = string.Empty;
        public string DeliverToPostCode { get; set; } = string.Empty;
        public string DeliverToCountrySubdivision { get; set; } = string.Empty;
        public string DeliverToCountryCode { get; set; } = string.Empty;
        // payment
        public PaymentMeansTypeCode PaymentMeansTypeCode { get; set; } = PaymentMeansTypeCode.SEPA_Überweisung;
        public string MandateReference { get; set; } = string.Empty;
        public string PurposeOfUse { get; set; } = string.Empty;
        private string _paymentAccountIdentifier = string.Empty;
        /// <summary>
        /// Set by the PaymentAccountIdentifier setter, but public, so other code can also raise or
        /// clear the flag; each set notifies listeners.
        /// </summary>
        public bool IsPaymentAccountIdentifierInvalid
        {
            get { return _isPaymentAccountIdentifierInvalid; }
            set
            {
                _isPaymentAccountIdentifierInvalid = value;
                OnPropertyChanged(nameof(IsPaymentAccountIdentifierInvalid));
            }
        }
        public string PaymentAccountIdentifier
        {
            get { return _paymentAccountIdentifier; }
            set
            {
                // Stores the value as given, with null turned into empty, but validates a
                // normalised copy that is trimmed, has inner spaces removed and is upper-cased.
                // Example: " de12 3456 " is stored unchanged and checked as "DE123456". A blank
                // value clears the invalid flag instead of being validated.
                _paymentAccountIdentifier = value ?? string.Empty;
                if (string.IsNullOrWhiteSpace(value))
                {
                    IsPaymentAccountIdentifierInvalid = false;
                }
                else
                {
                    var cleanedValue = (value ?? string.Empty).Trim().Replace(" ", "").ToUpper();
                    IsPaymentAccountIdentifierInvalid = ValidationMethods.IsIBANInvalid(cleanedValue);
                }
                OnPropertyChanged(nameof(PaymentAccountIdentifier));
            }
        }

        /// <summary>
        /// Only stores the value and notifies; nothing in this class links it to the LeitwegID
        /// check, so an empty required ID is not flagged here.
        /// </summary>
        private bool _isLeitwegIDRequired = false;
        public bool IsLeitwegIDRequired
        {
            get { return _isLeitwegIDRequired; }
            set
            {
                _isLeitwegIDRequired = value;
                OnPropertyChanged(nameof(IsLeitwegIDRequired));
            }
        }
        private bool _isLeitwegIDInvalid = false;
        public bool IsLeitwegIDInvalid
        {
            get { return _isLeitwegIDInvalid; }
            set
            {
                _isLeitwegIDInvalid = value;
                OnPropertyChanged(nameof(IsLeitwegIDInvalid));
            }
        }
        private string? _leitwegID;
        public string LeitwegID
        {
            get { return _leitwegID ?? string.Empty; }
            set
            {
                // Keeps the raw value, possibly null, while the getter returns empty for null;
                // validation uses the normalised copy, so spaces and letter case do not affect the
                // result.
                _leitwegID = value;
                var cleanedValue = (value ?? string.Empty).Trim().Replace(" ", "").ToUpper();
                // Whitespace-only input counts as empty and clears the flag rather than being
                // reported invalid.
                if (string.IsNullOrWhiteSpace(cleanedValue))
                {
                    IsLeitwegIDInvalid = false;
                }
                else
                {
                    IsLeitwegIDInvalid = ValidationMethods.IsLeitwegIDInvalid(cleanedValue);
                }
                OnPropertyChanged(nameof(LeitwegID));
            }
        }

        private bool _isBuyerVATIdentifierInvalid = false;
        public bool IsBuyerVATIdentifierInvalid
        {
            get { return _isBuyerVATIdentifierInvalid; }
            set
            {
                _isBuyerVATIdentifierInvalid = value;
                OnPropertyChanged(nameof(IsBuyerVATIdentifierInvalid));
            }
        }
        private string? _buyerVATIdentifier;
        public string BuyerVATIdentifier
        {
            get { return _buyerVATIdentifier ?? string.Empty; }
            set
            {
                _buyerVATIdentifier = value;
                // Same normalise-then-validate steps as LeitwegID: "de 123" is checked as "DE123".
                var cleanedValue = (value ?? string.Empty).Trim().Replace(" ", "").ToUpper();
                if (string.IsNullOrWhiteSpace(cleanedValue))
                {
                    IsBuyerVATIdentifierInvalid = false;
                }
                else
                {
                    IsBuyerVATIdentifierInvalid = ValidationMethods.IsVATIdentifierInvalid(cleanedValue);
                }
                OnPropertyChanged(nameof(BuyerVATIdentifier));
            }
        }

        private bool _isBuyerContactEmailAddressInvalid = false;
        public bool IsBuyerContactEmailAddressInvalid
        {
            get { return _isBuyerContactEmailAddressInvalid; }
            set
            {
                _isBuyerContactEmailAddressInvalid = value;
                OnPropertyChanged(nameof(IsBuyerContactEmailAddressInvalid));
            }
        }
        private string? _buyerContactEmailAddress = string.Empty;
        public string BuyerContactEmailAddress
        {
            // Returns the field directly, so assigning null makes this read back null, unlike
            // LeitwegID and BuyerVATIdentifier.
            get { return _buyerContactEmailAddress; }
            set
            {
                _buyerContactEmailAddress = value;
                // Unlike the other validated fields, the e-mail is not upper-cased before the
                // check; it is only trimmed and stripped of spaces.
                var cleanedValue = (value ?? string.Empty).Trim().Replace(" ", "");
                if (string.IsNullOrWhiteSpace(cleanedValue))
                {
                    IsBuyerContactEmailAddressInvalid = false;
                }
                else
                {
                    IsBuyerContactEmailAddressInvalid = ValidationMethods.IsMailAdressInvalid(cleanedValue);
                }
                OnPropertyChanged(nameof(BuyerContactEmailAddress));
            }
        }

        /// <summary>
        /// Assigns through the property setters, so the four validated fields clear their Invalid
        /// flags and raise change notifications as they are emptied; CurrentStage and InvoiceStage
        /// are not touched here.
        /// </summary>
        public void ResetInvoiceData()
        {
            IsInvoiceCreated = false;
            IsCheckValid = false;

            InvoiceStageText = String.Empty;
            InvoiceStageSubText = String.Empty;

            UsedCompanyProfile = String.Empty;
            InvoiceNumber = String.Empty;
            InvoiceDate = null;
            InvoiceTypeCode = InvoiceTypeCode.Rechnung;
            VATAccountingCurrencyCode = "Euro (EUR)";
            InvoicePeriodEndDate = null;
            ProjectReference = String.Empty;
            ContractReference = String.Empty;
            PurchaseOrderReference = String.Empty;
            SalesOrderReference = String.Empty;
            TenderOrLotReference = String.Empty;
            InvoicedObjectIdentifier = String.Empty;
            PaymentTerms = String.Empty;
            PaymentTermsDays = String.Empty;
            PaymentTermsPercent = String.Empty;
            DespatchAdviceReference = String.Empty;
            SellerIdentifier = String.Empty;
            InvoicingPeriodStartDate = null;
            InvoicingPeriodEndDate = null;
            BuyerName = String.Empty;
            BuyerTradingName = String.Empty;
            BuyerIdentifier = String.Empty;
            BuyerStreetName = String.Empty;
            BuyerAlternativAdress = String.Empty;
            BuyerAdditionalStreetName = String.Empty;
            BuyerPostCode = String.Empty;
            BuyerCityName = String.Empty;
            BuyerCountrySubdivision = String.Empty;
            BuyerCountryCode = String.Empty;
            BuyerContactPoint = String.Empty;
            BuyerContactTelephoneNumber = String.Empty;
            DeliverToPartyName = String.Empty;
            DeliverToPartyIdentifier = String.Empty;
            ActualDeliveryDate = null;
            DeliverToAddressLine1 = String.Empty;
            DeliverToAddressLine2 = String.Empty;
            DeliverToCityName = String.Empty;
            DeliverToPostCode = String.Empty;
            DeliverToCountrySubdivision = String.Empty;
            DeliverToCountryCode = String.Empty;
            PaymentMeansTypeCode = PaymentMeansTypeCode.SEPA_Überweisung;
            MandateReference = String.Empty;
            PurposeOfUse = String.Empty;
            PaymentAccountIdentifier = String.Empty;
            IsLeitwegIDRequired = false;
            LeitwegID = String.Empty;
            BuyerContactEmailAddress = String.Empty;
            BuyerVATIdentifier = String.Empty;
        }
    }

    /// <summary>
    /// Owns one InvoiceData and connects it to the sheet and to stage-change listeners.
    /// </summary>
    public class InvoiceDataService : IDisposable
    {
        /// <summary>
        /// Invoice data is written from column 1, while ImportManagerService passes column 4 to the
        /// same sheet helper.
        /// </summary>
        private const int startColumn = 1;

        public InvoiceData _InvoiceData { get; private set; }

        private readonly Guid _instanceId;

        public InvoiceDataService()
        {
            _instanceId = Guid.NewGuid();
            _InvoiceData ??= new InvoiceData();
        }

        public void SaveInvoiceData()
        {
            // Unlike ImportManagerService, this applies no type filter: dates, enums and workflow
            // flags are all saved, and a null value such as an unset date is written as an empty
            // string.
            PropertyInfo[] invoiceDataProperties = typeof(InvoiceData).GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

            object[,] propertyValues = new object[invoiceDataProperties.Length, 2];
            for (int i = 0; i < invoiceDataProperties.Length; i++)
            {
                propertyValues[i, 0] = invoiceDataProperties[i].Name;
                propertyValues[i, 1] = invoiceDataProperties[i].GetValue(_InvoiceData) ?? "";
            }

            InvoiceDataSheet.FillInvoiceDataToSheet(propertyValues, invoiceDataProperties, startColumn);
        }

        public void LoadInvoiceData()
        {
            // Fills the existing _InvoiceData instance from the sheet, so the object reference
            // held by callers stays the same.
            InvoiceDataSheet.PopulateObjectFromSheet(_InvoiceData, startColumn);
        }

        public event EventHandler StageChanged;
        public void UpdateStage(WorkflowStage newStage, CurrentInvoiceStage newInvoiceStage)
        {
            // Each of the two stages is compared and set separately and raises StageChanged on its
            // own, so changing both fires the event twice and changing neither fires nothing;
            // handlers must read the new values from _InvoiceData because EventArgs.Empty carries
            // none.
            if (_InvoiceData.CurrentStage != newStage)
            {
                _InvoiceData.CurrentStage = newStage;
                // Raised after the field is updated, so handlers see the new stage.
                StageChanged?.Invoke(this, EventArgs.Empty);
            }

            if (_InvoiceData.InvoiceStage != newInvoiceStage)
            {
                _InvoiceData.InvoiceStage = newInvoiceStage;
                StageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Dispose()
        {
        }
    }
}
