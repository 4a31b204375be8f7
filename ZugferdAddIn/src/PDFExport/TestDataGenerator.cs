/*
 * TagData bundles six data sections, each created non-null, and GetSampleTemplateData fills every
 * section with a sample invoice. The sample's line items, allowance, VAT, advance payment and due
 * amount are chosen so that the totals agree with each other, as traced in the comments below.
 * Dates are relative to DateTime.Today.
 */
using System;
using System.Collections.Generic;
using ZugferdAddIn.PDFExport;

namespace ZugferdAddIn.PDFExport;

/// <summary>
/// Every section starts initialised, so callers can set nested properties without null checks.
/// </summary>
public class TemplateData
{
    public GeneralSettings GeneralSettings { get; set; } = new GeneralSettings();
    public InvoiceData InvoiceData { get; set; } = new InvoiceData();
    public CompanyData CompanyData { get; set; } = new CompanyData();
    public ExportInvoiceData ExportInvoiceData { get; set; } = new ExportInvoiceData();
    public AdvancedPaymentData AdvancedPaymentData { get; set; } = new AdvancedPaymentData();
    public AdditionalChargesData AdditionalChargesData { get; set; } = new AdditionalChargesData();
}

public static class TestDataGenerator
{
    /// <summary>
    /// Builds a new instance on each call, so callers may change the result freely.
    /// </summary>
    public static TemplateData GetSampleTemplateData()
    {
        var templateData = new TemplateData();

        //InvoiceData
        templateData.InvoiceData.InvoiceTypeCode = InvoiceTypeCode.Rechnung;
        templateData.InvoiceData.InvoiceNumber = "RE-2026-1042";
        templateData.InvoiceData.InvoiceDate = DateTime.Today;
        templateData.InvoiceData.SellerIdentifier = "LIE-1234";

        templateData.InvoiceData.BuyerTradingName = "Musterfirma GmbH";
        templateData.InvoiceData.BuyerName = "Max Mustermann"; //attention to person
        templateData.InvoiceData.BuyerStreetName = "Kundenstraße 12";
        templateData.InvoiceData.BuyerPostCode = string.Empty;
        templateData.InvoiceData.BuyerCityName = "Berlin";
        templateData.InvoiceData.BuyerCountryCode = "DE";
        templateData.InvoiceData.BuyerIdentifier = "KD-98765";
        templateData.InvoiceData.BuyerVATIdentifier = "DE999888777";
        templateData.InvoiceData.BuyerContactPoint = "Max Mustermann";

        templateData.InvoiceData.SalesOrderReference = "AUF-2026-001";
        templateData.InvoiceData.PurchaseOrderReference = "BEST-4711";
        templateData.InvoiceData.ProjectReference = "Baustelle 3";
        templateData.InvoiceData.ActualDeliveryDate = DateTime.Today.AddDays(-2);
        templateData.InvoiceData.TenderOrLotReference = "LOS-2026-B";
        templateData.InvoiceData.ContractReference = "VRTG-0815";
        templateData.InvoiceData.InvoicedObjectIdentifier = "Gebäude C / Serverraum";
        templateData.InvoiceData.DespatchAdviceReference = "Bitte pünktlich liefern!";

        templateData.InvoiceData.ActualDeliveryDate = DateTime.Today.AddDays(-2);
        templateData.InvoiceData.PaymentTermsDays = "14";
        templateData.InvoiceData.PaymentTermsPercent = "2";
        templateData.InvoiceData.InvoicePeriodEndDate = DateTime.Today.AddDays(30);

        templateData.InvoiceData.DeliverToPartyName = "Lagerhalle Musterfirma GmbH";
        templateData.InvoiceData.DeliverToPartyIdentifier = "LGR-001";
        templateData.InvoiceData.DeliverToAddressLine1 = "Industriegebiet Nord 4";
        templateData.InvoiceData.DeliverToAddressLine2 = "Tor 3";
        templateData.InvoiceData.DeliverToPostCode = "10245";
        templateData.InvoiceData.DeliverToCityName = "Berlin";
        templateData.InvoiceData.DeliverToCountrySubdivision = "Berlin";
        templateData.InvoiceData.DeliverToCountryCode = "DE";

        //CompanyData
        templateData.CompanyData.SellerName = "Baumuster AG";
        templateData.CompanyData.SellerStreetName = "Entwicklerweg 42";
        templateData.CompanyData.SellerPostalCode = "80331";
        templateData.CompanyData.SellerCityName = "München";
        templateData.CompanyData.SellerVATIdentifier = "DE123456789";
        templateData.CompanyData.SellerContactPoint = "Anna Schmidt";
        templateData.CompanyData.SellerContactTelephoneNumber = "+49 89 123456-0";
        templateData.CompanyData.SellerContactEmailAddress = "buchhaltung@baumuster.example";
        templateData.CompanyData.SellerTaxRegistrationIdentifier = "143/123/45678";
        templateData.CompanyData.PaymentAccountName = "Baumuster AG";
        templateData.CompanyData.PaymentAccountIdentifier = "DE89 1234 5678 9012 3456 78";
        templateData.CompanyData.PaymentServiceProviderIdentifier = "GENODEF1MUC";

        templateData.CompanyData.SellerCEOName = "Dr. Bob Baumeister"; //additional company data
        templateData.CompanyData.SellerCommercialRegistrationNumber = "HRB 123456";
        templateData.CompanyData.SellerRegistrationOffice = "München";
        templateData.CompanyData.SellerBaseCapital = "50.000";

        templateData.CompanyData.SellerTaxRepresentativeName = "Steuerkanzlei Hans & Meier";
        templateData.CompanyData.SellerTaxrepresentativeVATIdentifier = "DE555444333";
        templateData.CompanyData.SellerTaxRepresentativeAddressLine1 = "Kanzleistraße 1";
        templateData.CompanyData.SellerTaxRepresentativeAddressLine2 = "3. Stock";
        templateData.CompanyData.SellerTaxRepresentativePostCode = "80333";
        templateData.CompanyData.SellerTaxRepresentativeCity = "München";
        templateData.CompanyData.SellerTaxRepresentativeCountrySubdivision = "Bayern";
        templateData.CompanyData.SellerTaxRepresentativeCountryCode = "DE";

        //ExportInvoiceData
        templateData.ExportInvoiceData.LineItems ??= new List<InvoiceLineItem>();

        // Line items carry VATRate as a fraction (0.19), while the VAT dictionaries, advance
        // payments and charges below use whole percent (19). Here 20 × 95.00 = 1900.00.
        templateData.ExportInvoiceData.LineItems.Add(new InvoiceLineItem
        {
            SubCategory = "Dienstleistungen",
            POS = "1",
            Name = "Fuesse platt stehen (Stunden)",
            Quantity = 20m,
            QuantityCodes = "Std",
            UnitPrice = 95.00m,
            VATRate = 0.19m,
            BasisTotalPrice = 1900.00m
        });

        // Same net total as position 1 from a different split: 40 × 47.50 = 1900.00.
        templateData.ExportInvoiceData.LineItems.Add(new InvoiceLineItem
        {
            SubCategory = "Dienstleistungen",
            POS = "2",
            Name = "Fuesse platt stehen (Stunden)",
            Quantity = 40m,
            QuantityCodes = "Std",
            UnitPrice = 47.50m,
            VATRate = 0.19m,
            BasisTotalPrice = 1900.00m
        });

        templateData.ExportInvoiceData.LineItems.Add(new InvoiceLineItem
        {
            SubCategory = "Dienstleistungen",
            POS = "3",
            Name = "Transportkosten",
            Quantity = 1m,
            QuantityCodes = "psch",
            UnitPrice = 100.00m,
            VATRate = 0.19m,
            BasisTotalPrice = 100.00m
        });

        // 595.00 is the 500 advance payment below plus 19 percent VAT: 500 × 1.19 = 595.
        templateData.ExportInvoiceData.TotalAdvancedPaymentAmount = 595.00m;
        // Sum of the three line totals: 1900 + 1900 + 100 = 3900.00.
        templateData.ExportInvoiceData.LineTotalAmount = 3900.00m;
        templateData.ExportInvoiceData.ChargeTotalAmount = 0m; //no charges
        // Equals the single charge item below: 50 percent of a 500 base is 250.
        templateData.ExportInvoiceData.AllowanceTotalAmount = 250m;
        // 3900 minus the 250 allowance is 3650 net; adding 19 percent VAT of 693.50 gives 4343.50.
        templateData.ExportInvoiceData.GrandTotalAmount = 4343.50m;
        // Grand total minus advance payments: 4343.50 − 595.00 = 3748.50.
        templateData.ExportInvoiceData.DuePayableAmount = 3748.50m;

        // Keyed by VAT rate in whole percent; DocumentVATReasonText is only ensured to exist and
        // stays empty here.
        templateData.ExportInvoiceData.TotalVATBaseAmounts ??= new Dictionary<int, decimal>();
        templateData.ExportInvoiceData.TotalVATAmounts ??= new Dictionary<int, decimal>();
        templateData.ExportInvoiceData.DocumentVATReasonText ??= new Dictionary<int, string>();

        // The 19 percent bucket holds the net after the allowance, 3650.00, and its VAT, 3650 ×
        // 0.19 = 693.50.
        templateData.ExportInvoiceData.TotalVATBaseAmounts[19] = 3650.00m;
        templateData.ExportInvoiceData.TotalVATAmounts[19] = 693.50m;

        //AdvancedPayments
        templateData.AdvancedPaymentData.AdvancedPayments ??= new List<AdvancedPaymentItem>();

        // Advance payments are identified by AdvancedPaymentID and refer to an earlier invoice by
        // number.
        templateData.AdvancedPaymentData.AdvancedPayments.Add(new AdvancedPaymentItem
        {
            Name = "Abschlagszahlung 1",
            InvoiceNumber = "R3523-1",
            AdvancedPaymentID = 1,
            VATRate = 19,
            PaymentDate = DateTime.Today.AddDays(-5),
            PaymentAmount = 500m
        });

        //AdditionalCharges
        templateData.AdditionalChargesData.AdditionalCharges ??= new List<AdditionalChargeItem>();

        // ChargeAmount follows from ChargeBasePrice and ChargePercentage, 500 × 50 % = 250, the
        // value used for AllowanceTotalAmount above.
        templateData.AdditionalChargesData.AdditionalCharges.Add(new AdditionalChargeItem
        {
            ChargeID = 1,
            ChargeType = "Nachlass",
            ChargeVAT = 19,
            ChargeVATCategoryCode = 19,
            ChargeAmount = 250m,
            ChargeBasePrice = 500,
            ChargePercentage = 50,
            ChargeReason = "Materialpreisnachlass",
            ReasonCode = string.Empty,
        });

        return templateData;
    }
}
