/*
 * Holds the seller's company data for binding. Six identifier properties check themselves on every
 * set. Each stores the input, with null turned into empty and some values uppercased, then passes
 * a normalized copy to a ValidationMethods check and sets a matching invalid flag. The flag raises
 * its own change notification before the value's notification, so a listener on the value already
 * sees the updated flag. Empty or whitespace-only input clears the flag rather than flagging it.
 * The plain string fields do not call OnPropertyChanged. ResetData empties every string property,
 * and for the validated ones this clears their flags as well.
 */
using ZugferdAddIn.UI.Core;

namespace ZugferdAddIn
{
    public class CompanyData : ObservableObject
    {
        private bool _isPaymentAccountIdentifierInvalid;
        /// <summary>
        /// Normally set by the PaymentAccountIdentifier setter, but assignable directly. It
        /// notifies on every set, even when the value has not changed.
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
        private string _paymentAccountIdentifier = string.Empty;
        /// <summary>
        /// The value is stored as typed and only the copy sent to validation is normalized. For
        /// example, " de12 34 " is stored unchanged, while "DE1234" is passed to IsIBANInvalid.
        /// </summary>
        public string PaymentAccountIdentifier
        {
            get { return _paymentAccountIdentifier; }
            set
            {
                _paymentAccountIdentifier = value ?? string.Empty;

                // Tests the raw value, not the stored field, so null, empty and whitespace-only
                // input all clear the flag.
                if (string.IsNullOrWhiteSpace(value))
                {
                    IsPaymentAccountIdentifierInvalid = false;
                }
                else
                {
                    string normalized = (value ?? string.Empty).Trim().Replace(" ", "").ToUpper();
                    IsPaymentAccountIdentifierInvalid = ValidationMethods.IsIBANInvalid(normalized);
                }
                // Raised after the flag's notification, so both are already up to date when this
                // fires.
                OnPropertyChanged(nameof(PaymentAccountIdentifier));
                
            }
        }


        private bool _isSellerTaxRegistrationIdentifierInvalid;
        /// <summary>
        /// Set to the same result as IsSellerTaxRegistrationIdentifierFormatInvalid, because the
        /// setter derives both from one IsTaxNumberInvalid call.
        /// </summary>
        public bool IsSellerTaxRegistrationIdentifierInvalid
        {
            get { return _isSellerTaxRegistrationIdentifierInvalid; }
            set 
            { 
                _isSellerTaxRegistrationIdentifierInvalid = value;
                OnPropertyChanged(nameof(IsSellerTaxRegistrationIdentifierInvalid));
            }

        }


        private bool _isSellerTaxRegistrationIdentifierFormatInvalid;
        /// <summary>
        /// Always equal to IsSellerTaxRegistrationIdentifierInvalid after a set through
        /// SellerTaxRegistrationIdentifier. Only a direct assignment can make the two differ.
        /// </summary>
        public bool IsSellerTaxRegistrationIdentifierFormatInvalid
        {
            get { return _isSellerTaxRegistrationIdentifierFormatInvalid; }
            set 
            { 
                _isSellerTaxRegistrationIdentifierFormatInvalid = value;
                OnPropertyChanged(nameof(IsSellerTaxRegistrationIdentifierFormatInvalid));
            }

        }



        private string _sellerTaxRegistrationIdentifier = string.Empty;
        /// <summary>
        /// Unlike the other validated fields, only outer whitespace is trimmed before the check.
        /// Inner spaces and letter case are kept, so " 12 345 " is checked as "12 345".
        /// </summary>
        public string SellerTaxRegistrationIdentifier
        {
            get { return _sellerTaxRegistrationIdentifier; }
            set
            {
                _sellerTaxRegistrationIdentifier = value ?? string.Empty;

                // Both tax registration flags are cleared together for empty input, so neither
                // stays set from an earlier invalid value.
                if (string.IsNullOrWhiteSpace(value))
                {
                    IsSellerTaxRegistrationIdentifierInvalid = false;
                    IsSellerTaxRegistrationIdentifierFormatInvalid = false;
                }
                else
                {
                    string normalized = (value ?? string.Empty).Trim();
                    // A single check feeds both flags, and each flag raises its own notification.
                    bool isFormatInvalid = ValidationMethods.IsTaxNumberInvalid(normalized);

                    IsSellerTaxRegistrationIdentifierInvalid = isFormatInvalid;
                    IsSellerTaxRegistrationIdentifierFormatInvalid = isFormatInvalid;
                }
                OnPropertyChanged(nameof(SellerTaxRegistrationIdentifier));
            }
        }



        private bool _isSellerContactEmailAddressInvalid;
        public bool IsSellerContactEmailAddressInvalid
        {
            get { return _isSellerContactEmailAddressInvalid; }
            set 
            { 
                _isSellerContactEmailAddressInvalid = value;
                OnPropertyChanged(nameof(IsSellerContactEmailAddressInvalid));
            }

        }
        private string _sellerContactEmailAddress = string.Empty;
        /// <summary>
        /// Every space is removed before the check and case is kept, so "a b" is checked as "ab".
        /// The stored value keeps its spaces.
        /// </summary>
        public string SellerContactEmailAddress
        {
            get { return _sellerContactEmailAddress; }
            set
            {
                _sellerContactEmailAddress = value ?? string.Empty;

                // Empty or whitespace-only input clears the email flag.
                if (string.IsNullOrWhiteSpace(value))
                {
                    IsSellerContactEmailAddressInvalid = false;
                }
                else
                {
                    string normalized = (value ?? string.Empty).Trim().Replace(" ", "");
                    IsSellerContactEmailAddressInvalid = ValidationMethods.IsMailAdressInvalid(normalized);
                }
                OnPropertyChanged(nameof(SellerContactEmailAddress));

            }
        }

        private bool _isSellerVATIdentifierInvalid;
        public bool IsSellerVATIdentifierInvalid
        {
            get { return _isSellerVATIdentifierInvalid; }
            set
            {
                _isSellerVATIdentifierInvalid = value;
                OnPropertyChanged(nameof(IsSellerVATIdentifierInvalid));
            }

        }
        private string _sellerVATIdentifier = string.Empty;
        /// <summary>
        /// The stored value is uppercased but not trimmed, so reading it back can differ from the
        /// input. For example, "de 12" is stored as "DE 12" and checked as "DE12".
        /// </summary>
        public string SellerVATIdentifier
        {
            get { return _sellerVATIdentifier; }
            set
            {
                _sellerVATIdentifier = (value ?? string.Empty).ToUpper();

                // Empty or whitespace-only input clears the VAT flag without calling
                // IsVATIdentifierInvalid.
                if (string.IsNullOrWhiteSpace(value))
                {
                    IsSellerVATIdentifierInvalid = false;
                }
                else
                {
                    string normalized = (value ?? string.Empty).Trim().Replace(" ", "").ToUpper();
                    IsSellerVATIdentifierInvalid = ValidationMethods.IsVATIdentifierInvalid(normalized);
                }
                OnPropertyChanged(nameof(SellerVATIdentifier));
            }
        }


        private bool _isSellerTaxrepresentativeVATIdentifierInvalid;
        public bool IsSellerTaxrepresentativeVATIdentifierInvalid
        {
            get { return _isSellerTaxrepresentativeVATIdentifierInvalid; }
            set
            {
                _isSellerTaxrepresentativeVATIdentifierInvalid = value;
                OnPropertyChanged(nameof(IsSellerTaxrepresentativeVATIdentifierInvalid));
            }

        }
        private string _sellerTaxrepresentativeVATIdentifier = string.Empty;
        /// <summary>
        /// Uses the same normalization and the same IsVATIdentifierInvalid check as
        /// SellerVATIdentifier, but sets its own flag.
        /// </summary>
        public string SellerTaxrepresentativeVATIdentifier
        {
            get { return _sellerTaxrepresentativeVATIdentifier; }
            set
            {
                _sellerTaxrepresentativeVATIdentifier = (value ?? string.Empty).ToUpper();

                if (string.IsNullOrWhiteSpace(value))
                {
                    IsSellerTaxrepresentativeVATIdentifierInvalid = false;
                }
                else
                {
                    string normalized = (value ?? string.Empty).Trim().Replace(" ", "").ToUpper();
                    IsSellerTaxrepresentativeVATIdentifierInvalid = ValidationMethods.IsVATIdentifierInvalid(normalized);
                }
                OnPropertyChanged(nameof(SellerTaxrepresentativeVATIdentifier));
            }
        }


        private bool _isPaymentServiceProviderIdentifierInvalid;
        public bool IsPaymentServiceProviderIdentifierInvalid
        {
            get { return _isPaymentServiceProviderIdentifierInvalid; }
            set
            {
                _isPaymentServiceProviderIdentifierInvalid = value;
                OnPropertyChanged(nameof(IsPaymentServiceProviderIdentifierInvalid));
            }

        }
        private string _paymentServiceProviderIdentifier = string.Empty;
        /// <summary>
        /// Stored uppercased but untrimmed. The check receives the value with spaces removed and
        /// uppercased, so "ab cd" is stored as "AB CD" and checked as "ABCD".
        /// </summary>
        public string PaymentServiceProviderIdentifier
        {
            get { return _paymentServiceProviderIdentifier; }
            set
            {
                _paymentServiceProviderIdentifier = (value ?? string.Empty).ToUpper();

                if (string.IsNullOrWhiteSpace(value))
                {
                    IsPaymentServiceProviderIdentifierInvalid = false;
                }
                else
                {
                    string normalized = (value ?? string.Empty).Trim().Replace(" ", "").ToUpper();
                    // This flag is the only one set from IsBICInvalid.
                    IsPaymentServiceProviderIdentifierInvalid = ValidationMethods.IsBICInvalid(normalized);
                }
                OnPropertyChanged(nameof(PaymentServiceProviderIdentifier));
            }
        }



        // Seller Data
        public string SellerName { get; set; } = string.Empty;
        /// <summary>
        /// These seller fields, like the payee, representative and other groups below, are plain
        /// auto-properties. Changing them in code does not call OnPropertyChanged.
        /// </summary>
        public string SellerTradingName { get; set; } = string.Empty;
        public string SellerAdditionallegalinformation { get; set; } = string.Empty;
        public string SellerStreetName { get; set; } = string.Empty;
        public string SellerAdditionalStreetname { get; set; } = string.Empty;
        public string SellerCityName { get; set; } = string.Empty;
        public string SellerPostalCode { get; set; } = string.Empty;
        public string SellerCountrySubdivision { get; set; } = string.Empty;
        public string SellerCountryCode { get; set; } = string.Empty;
        public string SellerContactPoint { get; set; } = string.Empty;
        public string SellerContactTelephoneNumber { get; set; } = string.Empty;

        // Payee Data
        public string PayeeName { get; set; } = string.Empty;
        public string PayeeIdentifier { get; set; } = string.Empty;
        public string PayeeLegalRegistrationIdentifier { get; set; } = string.Empty;

        // Representative Data
        public string SellerTaxRepresentativeName { get; set; } = string.Empty;
        public string SellerTaxRepresentativeAddressLine1 { get; set; } = string.Empty;
        public string SellerTaxRepresentativeAddressLine2 { get; set; } = string.Empty;
        public string SellerTaxRepresentativeCity { get; set; } = string.Empty;
        public string SellerTaxRepresentativePostCode { get; set; } = string.Empty;
        public string SellerTaxRepresentativeCountrySubdivision { get; set; } = string.Empty;
        public string SellerTaxRepresentativeCountryCode { get; set; } = string.Empty;


        // Other Data
        public string PaymentAccountName { get; set; } = string.Empty;
        public string CreditorIdentifier { get; set; } = string.Empty;
        public string SellerCEOName { get; set; } = string.Empty;
        public string SellerCommercialRegistrationNumber { get; set; } = string.Empty;
        public string SellerRegistrationOffice { get; set; } = string.Empty;
        public string SellerBaseCapital { get; set; } = string.Empty;


        /// <summary>
        /// Empties every string property in place. The plain fields are cleared without change
        /// notifications.
        /// </summary>
        public void ResetData()
        {
            SellerName = string.Empty;
            SellerTradingName = string.Empty;
            SellerAdditionallegalinformation = string.Empty;
            SellerStreetName = string.Empty;
            SellerAdditionalStreetname = string.Empty;
            SellerCityName = string.Empty;
            SellerPostalCode = string.Empty;
            SellerCountrySubdivision = string.Empty;
            SellerCountryCode = string.Empty;
            SellerContactPoint = string.Empty;
            SellerContactTelephoneNumber = string.Empty;

            PayeeName = string.Empty;
            PayeeIdentifier = string.Empty;
            PayeeLegalRegistrationIdentifier = string.Empty;

            SellerTaxRepresentativeName = string.Empty;
            SellerTaxRepresentativeAddressLine1 = string.Empty;
            SellerTaxRepresentativeAddressLine2 = string.Empty;
            SellerTaxRepresentativeCity = string.Empty;
            SellerTaxRepresentativePostCode = string.Empty;
            SellerTaxRepresentativeCountrySubdivision = string.Empty;
            SellerTaxRepresentativeCountryCode = string.Empty;

            PaymentAccountName = string.Empty;
            CreditorIdentifier = string.Empty;
            SellerCEOName = string.Empty;
            SellerCommercialRegistrationNumber = string.Empty;
            SellerRegistrationOffice = string.Empty;
            SellerBaseCapital = string.Empty;
            // The validated properties are reset through their setters. The empty input takes the
            // whitespace branch, which sets each flag to false and raises the notifications for
            // both the flag and the value.
            PaymentAccountIdentifier = string.Empty;
            SellerTaxRegistrationIdentifier = string.Empty;
            SellerContactEmailAddress = string.Empty;
            SellerVATIdentifier = string.Empty;
            SellerTaxrepresentativeVATIdentifier = string.Empty;
            PaymentServiceProviderIdentifier = string.Empty;
        }
    }
}
