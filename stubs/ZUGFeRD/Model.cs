// Replaces ZUGFeRD-csharp (s2industries.ZUGFeRD), which is not served.
// Data classes held by InvoiceDescriptor.

namespace s2industries.ZUGFeRD
{
    /// <summary>
    /// Plain data holders for invoice parties, contacts, references, payment, tax, charges and line
    /// items; each property only stores the value it is given, and nothing here checks, derives or
    /// links values, so any agreement between fields rests with the code that fills them.
    /// </summary>
    public class GlobalID
    {
        public GlobalID() { }
        public GlobalID(GlobalIDSchemeIdentifiers schemeID, string id) { SchemeID = schemeID; ID = id; }
        public GlobalIDSchemeIdentifiers? SchemeID { get; set; }
        public string ID { get; set; }
    }

    public class LegalOrganization
    {
        public LegalOrganization() { }
        public LegalOrganization(GlobalIDSchemeIdentifiers schemeID, string id, string tradingBusinessName)
        {
            ID = new GlobalID(schemeID, id);
            TradingBusinessName = tradingBusinessName;
        }
        public GlobalID ID { get; set; }
        public string TradingBusinessName { get; set; }
    }

    public class Party
    {
        public GlobalID ID { get; set; }
        public GlobalID GlobalID { get; set; }
        public string Name { get; set; }
        /// <summary>Further legal information (seller: BT-33).</summary>
        public string Description { get; set; }
        public string Street { get; set; }
        /// <summary>Second address line (additional street name).</summary>
        public string AddressLine2 { get; set; }
        public string AddressLine3 { get; set; }
        public string City { get; set; }
        public string Postcode { get; set; }
        public string CountrySubdivisionName { get; set; }
        public CountryCodes? Country { get; set; }
        public LegalOrganization SpecifiedLegalOrganization { get; set; }
    }

    public class Contact
    {
        public string Name { get; set; }
        public string OrgUnit { get; set; }
        public string EmailAddress { get; set; }
        public string PhoneNo { get; set; }
        public string FaxNo { get; set; }
    }

    public class ElectronicAddress
    {
        public string Address { get; set; }
        public ElectronicAddressSchemeIdentifiers ElectronicAddressSchemeID { get; set; }
    }

    public class TaxRegistration
    {
        public string No { get; set; }
        public TaxRegistrationSchemeID SchemeID { get; set; }
    }

    public class Note
    {
        public string Content { get; set; }
        public SubjectCodes? SubjectCode { get; set; }
    }

    public class BankAccount
    {
        public string IBAN { get; set; }
        public string BIC { get; set; }
        public string Name { get; set; }
    }

    public class PaymentMeans
    {
        public PaymentMeansTypeCodes TypeCode { get; set; }
        public string Information { get; set; }
        public string SEPACreditorIdentifier { get; set; }
        public string SEPAMandateReference { get; set; }
    }

    public class PaymentTerms
    {
        public string Description { get; set; }
        public DateTime? DueDate { get; set; }
        public int? Days { get; set; }
        public decimal? DiscountBasisAmount { get; set; }
        public decimal? DiscountPercent { get; set; }
        public decimal? DiscountAmount { get; set; }
        public DateTime? DiscountMaturity { get; set; }
    }

    public class ReferencedDocument { public string ID { get; set; } }
    public class ContractReferencedDocument : ReferencedDocument { }
    public class DespatchAdviceReferencedDocument : ReferencedDocument { }
    public class SellerOrderReferencedDocument : ReferencedDocument { }

    public class AdditionalReferencedDocument : ReferencedDocument
    {
        public AdditionalReferencedDocumentTypeCode? TypeCode { get; set; }
    }

    public class SpecifiedProcuringProject
    {
        public string ID { get; set; }
        public string Name { get; set; }
    }

    public class Tax
    {
        public decimal BasisAmount { get; set; }
        public decimal Percent { get; set; }
        public decimal TaxAmount { get; set; }
        public TaxTypes TypeCode { get; set; }
        public TaxCategoryCodes? CategoryCode { get; set; }
        public decimal? AllowanceChargeBasisAmount { get; set; }
        public TaxExemptionReasonCodes? ExemptionReasonCode { get; set; }
        public string ExemptionReason { get; set; }
    }

    /// <summary>A document level charge (ChargeIndicator true) or allowance.</summary>
    public class TradeAllowanceCharge
    {
        public bool ChargeIndicator { get; set; }
        public decimal? BasisAmount { get; set; }
        public CurrencyCodes Currency { get; set; }
        public decimal ActualAmount { get; set; }
        public decimal? ChargePercentage { get; set; }
        public string Reason { get; set; }
        public TaxTypes TaxType { get; set; }
        public TaxCategoryCodes TaxCategoryCode { get; set; }
        public decimal TaxPercent { get; set; }
        public ChargeReasonCodes? ChargeReasonCode { get; set; }
        public AllowanceReasonCodes? AllowanceReasonCode { get; set; }
    }

    public class TradeLineItem
    {
        public string LineID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public decimal? NetUnitPrice { get; set; }
        public QuantityCodes UnitCode { get; set; }
        public decimal? UnitQuantity { get; set; }
        public decimal? GrossUnitPrice { get; set; }
        public decimal BilledQuantity { get; set; }
        public decimal? LineTotalAmount { get; set; }
        public TaxTypes TaxType { get; set; }
        public TaxCategoryCodes TaxCategoryCode { get; set; }
        public decimal TaxPercent { get; set; }
        public string Comment { get; set; }
        public GlobalID GlobalID { get; set; }
        public string SellerAssignedID { get; set; }
        public string BuyerAssignedID { get; set; }
        public string DeliveryNoteID { get; set; }
        public DateTime? DeliveryNoteDate { get; set; }
        public string BuyerOrderLineID { get; set; }
        public string BuyerOrderID { get; set; }
        public DateTime? BuyerOrderDate { get; set; }
        public DateTime? BillingPeriodStart { get; set; }
        public DateTime? BillingPeriodEnd { get; set; }
    }
}
