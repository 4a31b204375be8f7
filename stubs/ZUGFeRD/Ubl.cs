// Replaces ZUGFeRD-csharp (s2industries.ZUGFeRD), which is not served.
// UBL 2.1 invoice (XRechnung / EN 16931) writer. Payee and tax representative are written with an inner
// cac:Party, the tax representative also with cac:PartyLegalEntity; the add-in's export reshapes both.

using System.Xml.Linq;

namespace s2industries.ZUGFeRD
{
    /// <summary>
    /// Turns an InvoiceDescriptor into a UBL Invoice XDocument in a single call to Write. Write
    /// builds the root's children in document order from the descriptor's fields and hands parties,
    /// payment means, addresses, identifiers and tax categories to the private helpers below. Null
    /// content, such as an absent payee, tax representative or delivery note, is skipped by the
    /// XElement constructor, so those elements are left out. PaymentMeans yields one PaymentMeans
    /// element per creditor bank account. It adds one more carrying the mandate when there are no
    /// creditor accounts or when a mandate element was built, and yields nothing when the
    /// descriptor has no payment means and no bank accounts. Ids writes equal ID and GlobalID
    /// values once, keeping the GlobalID. Dates are written as yyyy-MM-dd.
    /// </summary>
    internal static class UblWriter
    {
        private static readonly XNamespace inv = "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2";
        private static readonly XNamespace cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
        private static readonly XNamespace cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";

        public static XDocument Write(InvoiceDescriptor d)
        {
            string cur = d.Currency.ToString();
            XElement Money(string name, decimal? v) => X.T(cbc + name, X.Amount(v), new XAttribute("currencyID", cur));
            var pm = d.PaymentMeans;

            var root = new XElement(inv + "Invoice",
                new XAttribute(XNamespace.Xmlns + "cac", cac), new XAttribute(XNamespace.Xmlns + "cbc", cbc),
                new XElement(cbc + "CustomizationID", InvoiceDescriptor.GuidelineID(d.Profile)),
                new XElement(cbc + "ProfileID", string.IsNullOrEmpty(d.BusinessProcess) ? "urn:fdc:peppol.eu:2017:poacc:billing:01:1.0" : d.BusinessProcess),
                X.T(cbc + "ID", d.InvoiceNo),
                X.T(cbc + "IssueDate", Date(d.InvoiceDate)),
                X.T(cbc + "DueDate", Date(d.PaymentTermsList.FirstOrDefault(t => t.DueDate != null)?.DueDate)),
                new XElement(cbc + "InvoiceTypeCode", Codes.Code(d.Type)),
                d.Notes.Select(n => X.T(cbc + "Note", n.SubjectCode == null ? n.Content : $"#{n.SubjectCode}#{n.Content}")),
                new XElement(cbc + "DocumentCurrencyCode", cur),
                X.T(cbc + "BuyerReference", d.ReferenceOrderNo),
                X.E(cac + "InvoicePeriod", X.T(cbc + "StartDate", Date(d.BillingPeriodStart)), X.T(cbc + "EndDate", Date(d.BillingPeriodEnd))),
                string.IsNullOrEmpty(d.OrderNo) && string.IsNullOrEmpty(d.SellerOrderReferencedDocument?.ID) ? null
                    : new XElement(cac + "OrderReference", new XElement(cbc + "ID", string.IsNullOrEmpty(d.OrderNo) ? "NA" : d.OrderNo),
                        X.T(cbc + "SalesOrderID", d.SellerOrderReferencedDocument?.ID)),
                X.E(cac + "DespatchDocumentReference", X.T(cbc + "ID", d.DespatchAdviceReferencedDocument?.ID)),
                X.E(cac + "ContractDocumentReference", X.T(cbc + "ID", d.ContractReferencedDocument?.ID)),
                d.AdditionalReferencedDocuments.Select(a => X.E(cac + "AdditionalDocumentReference",
                    // BT-18 (130) carries an identifier scheme; "ZZZ" = mutually defined (UNTDID 1153)
                    X.T(cbc + "ID", a.ID, a.TypeCode == AdditionalReferencedDocumentTypeCode.ReferenzZumVorgang ? new XAttribute("schemeID", "ZZZ") : null),
                    X.T(cbc + "DocumentTypeCode", Codes.Code(a.TypeCode)))),
                X.E(cac + "ProjectReference", X.T(cbc + "ID", d.SpecifiedProcuringProject?.ID)),
                new XElement(cac + "AccountingSupplierParty", Party(d.Seller, d.SellerContact, d.SellerElectronicAddress, d.SellerTaxRegistration, pm?.SEPACreditorIdentifier)),
                new XElement(cac + "AccountingCustomerParty", Party(d.Buyer, d.BuyerContact, d.BuyerElectronicAddress, d.BuyerTaxRegistration, null)),
                d.Payee == null ? null : new XElement(cac + "PayeeParty", new XElement(cac + "Party",
                    Ids(d.Payee), X.E(cac + "PartyName", X.T(cbc + "Name", d.Payee.Name)),
                    X.E(cac + "PartyLegalEntity", X.T(cbc + "CompanyID", d.Payee.SpecifiedLegalOrganization?.ID?.ID,
                        X.A("schemeID", Codes.Code(d.Payee.SpecifiedLegalOrganization?.ID?.SchemeID)))))),
                d.SellerTaxRepresentative == null ? null : new XElement(cac + "TaxRepresentativeParty", new XElement(cac + "Party",
                    X.E(cac + "PartyName", X.T(cbc + "Name", d.SellerTaxRepresentative.Name)), Address(cac + "PostalAddress", d.SellerTaxRepresentative),
                    X.E(cac + "PartyLegalEntity", X.T(cbc + "RegistrationName", d.SellerTaxRepresentative.Name)))),
                X.E(cac + "Delivery", X.T(cbc + "ActualDeliveryDate", Date(d.ActualDeliveryDate)),
                    d.ShipTo == null ? null : X.E(cac + "DeliveryLocation", Id(cbc + "ID", d.ShipTo.ID ?? d.ShipTo.GlobalID), Address(cac + "Address", d.ShipTo)),
                    X.E(cac + "DeliveryParty", X.E(cac + "PartyName", X.T(cbc + "Name", d.ShipTo?.Name)))),
                PaymentMeans(d),
                X.E(cac + "PaymentTerms", X.T(cbc + "Note", string.Join("\n", d.PaymentTermsList.Select(t => t.Description).Where(s => !string.IsNullOrEmpty(s))))),
                d.TradeAllowanceCharges.Select(c => new XElement(cac + "AllowanceCharge",
                    new XElement(cbc + "ChargeIndicator", c.ChargeIndicator ? "true" : "false"),
                    X.T(cbc + "AllowanceChargeReasonCode", c.ChargeIndicator ? Codes.Code(c.ChargeReasonCode) : Codes.Code(c.AllowanceReasonCode)),
                    X.T(cbc + "AllowanceChargeReason", c.Reason), X.T(cbc + "MultiplierFactorNumeric", X.Number(c.ChargePercentage)),
                    Money("Amount", c.ActualAmount), Money("BaseAmount", c.BasisAmount),
                    TaxCategory("TaxCategory", c.TaxCategoryCode, c.TaxPercent, null, null))),
                new XElement(cac + "TaxTotal", Money("TaxAmount", d.TaxTotalAmount ?? d.Taxes.Sum(t => t.TaxAmount)),
                    d.Taxes.Select(t => new XElement(cac + "TaxSubtotal", Money("TaxableAmount", t.BasisAmount), Money("TaxAmount", t.TaxAmount),
                        TaxCategory("TaxCategory", t.CategoryCode ?? TaxCategoryCodes.S, t.Percent, Codes.Code(t.ExemptionReasonCode), t.ExemptionReason)))),
                new XElement(cac + "LegalMonetaryTotal", Money("LineExtensionAmount", d.LineTotalAmount), Money("TaxExclusiveAmount", d.TaxBasisAmount),
                    Money("TaxInclusiveAmount", d.GrandTotalAmount), Money("AllowanceTotalAmount", d.AllowanceTotalAmount),
                    Money("ChargeTotalAmount", d.ChargeTotalAmount), Money("PrepaidAmount", d.TotalPrepaidAmount),
                    Money("PayableRoundingAmount", d.RoundingAmount), Money("PayableAmount", d.DuePayableAmount)),
                d.TradeLineItems.Select(i => new XElement(cac + "InvoiceLine",
                    new XElement(cbc + "ID", i.LineID ?? ""), X.T(cbc + "Note", i.Comment),
                    new XElement(cbc + "InvoicedQuantity", new XAttribute("unitCode", Codes.Code(i.UnitCode)), X.Number(i.BilledQuantity)),
                    Money("LineExtensionAmount", i.LineTotalAmount ?? 0),
                    X.E(cac + "InvoicePeriod", X.T(cbc + "StartDate", Date(i.BillingPeriodStart)), X.T(cbc + "EndDate", Date(i.BillingPeriodEnd))),
                    X.E(cac + "OrderLineReference", X.T(cbc + "LineID", i.BuyerOrderLineID)),
                    i.DeliveryNoteID == null ? null : new XElement(cac + "DespatchLineReference", new XElement(cbc + "LineID", "NA"),
                        new XElement(cac + "DocumentReference", new XElement(cbc + "ID", i.DeliveryNoteID), X.T(cbc + "IssueDate", Date(i.DeliveryNoteDate)))),
                    new XElement(cac + "Item", X.T(cbc + "Description", i.Description), new XElement(cbc + "Name", i.Name ?? ""),
                        X.E(cac + "BuyersItemIdentification", X.T(cbc + "ID", i.BuyerAssignedID)),
                        X.E(cac + "SellersItemIdentification", X.T(cbc + "ID", i.SellerAssignedID)),
                        X.E(cac + "StandardItemIdentification", Id(cbc + "ID", i.GlobalID)),
                        TaxCategory("ClassifiedTaxCategory", i.TaxCategoryCode, i.TaxPercent, null, null)),
                    new XElement(cac + "Price", new XElement(cbc + "PriceAmount", new XAttribute("currencyID", cur), X.Number(i.NetUnitPrice ?? 0)),
                        X.T(cbc + "BaseQuantity", X.Number(i.UnitQuantity), new XAttribute("unitCode", Codes.Code(i.UnitCode))),
                        i.GrossUnitPrice == null ? null : new XElement(cac + "AllowanceCharge", new XElement(cbc + "ChargeIndicator", "false"),
                            new XElement(cbc + "Amount", new XAttribute("currencyID", cur), X.Number(i.GrossUnitPrice - (i.NetUnitPrice ?? 0))),
                            new XElement(cbc + "BaseAmount", new XAttribute("currencyID", cur), X.Number(i.GrossUnitPrice)))))));
            return new XDocument(new XDeclaration("1.0", "UTF-8", null), root);
        }

        private static IEnumerable<XElement> PaymentMeans(InvoiceDescriptor d)
        {
            var pm = d.PaymentMeans;
            if (pm == null && d.CreditorBankAccounts.Count == 0 && d.DebitorBankAccounts.Count == 0) yield break;
            XElement Means(params object[] content) => new XElement(cac + "PaymentMeans",
                new XElement(cbc + "PaymentMeansCode", X.A("name", pm?.Information), Codes.Code(pm?.TypeCode ?? PaymentMeansTypeCodes.NotDefined)),
                X.T(cbc + "PaymentID", d.PaymentReference), content);
            foreach (var a in d.CreditorBankAccounts)
                yield return Means(new XElement(cac + "PayeeFinancialAccount", X.T(cbc + "ID", a.IBAN), X.T(cbc + "Name", a.Name),
                    X.E(cac + "FinancialInstitutionBranch", X.T(cbc + "ID", a.BIC))));
            var mandate = X.E(cac + "PaymentMandate", X.T(cbc + "ID", pm?.SEPAMandateReference),
                d.DebitorBankAccounts.Select(a => X.E(cac + "PayerFinancialAccount", X.T(cbc + "ID", a.IBAN))).FirstOrDefault());
            if (d.CreditorBankAccounts.Count == 0 || mandate != null) yield return Means(mandate);
        }

        private static XElement Party(Party p, Contact c, ElectronicAddress ea, List<TaxRegistration> regs, string creditorId)
        {
            if (p == null) return new XElement(cac + "Party");
            var lo = p.SpecifiedLegalOrganization;
            return new XElement(cac + "Party",
                ea == null ? null : X.T(cbc + "EndpointID", ea.Address, new XAttribute("schemeID", Codes.Code(ea.ElectronicAddressSchemeID))),
                Ids(p),
                X.E(cac + "PartyIdentification", X.T(cbc + "ID", creditorId, new XAttribute("schemeID", "SEPA"))),
                X.E(cac + "PartyName", X.T(cbc + "Name", lo?.TradingBusinessName)),
                Address(cac + "PostalAddress", p),
                regs.Select(r => X.E(cac + "PartyTaxScheme", X.T(cbc + "CompanyID", r.No),
                    new XElement(cac + "TaxScheme", new XElement(cbc + "ID", r.SchemeID == TaxRegistrationSchemeID.VA ? "VAT" : r.SchemeID.ToString())))),
                new XElement(cac + "PartyLegalEntity", new XElement(cbc + "RegistrationName", p.Name ?? ""),
                    X.T(cbc + "CompanyID", lo?.ID?.ID, X.A("schemeID", Codes.Code(lo?.ID?.SchemeID))), X.T(cbc + "CompanyLegalForm", p.Description)),
                c == null ? null : X.E(cac + "Contact", X.T(cbc + "Name", c.Name), X.T(cbc + "Telephone", c.PhoneNo), X.T(cbc + "ElectronicMail", c.EmailAddress)));
        }

        private static IEnumerable<XElement> Ids(Party p) => new[] { p.ID, p.GlobalID }.Where(g => g != null && !string.IsNullOrEmpty(g.ID))
            .GroupBy(g => g.ID).Select(g => new XElement(cac + "PartyIdentification", Id(cbc + "ID", g.Last())));

        private static XElement Id(XName name, GlobalID g) => g == null ? null : X.T(name, g.ID, X.A("schemeID", Codes.Code(g.SchemeID)));

        private static XElement Address(XName name, Party p) => X.E(name,
            X.T(cbc + "StreetName", p.Street), X.T(cbc + "AdditionalStreetName", p.AddressLine2), X.T(cbc + "CityName", p.City),
            X.T(cbc + "PostalZone", p.Postcode), X.T(cbc + "CountrySubentity", p.CountrySubdivisionName),
            X.E(cac + "AddressLine", X.T(cbc + "Line", p.AddressLine3)),
            X.E(cac + "Country", X.T(cbc + "IdentificationCode", Codes.Code(p.Country))));

        private static XElement TaxCategory(string name, TaxCategoryCodes code, decimal percent, string exemptionCode, string exemption) =>
            new XElement(cac + name, new XElement(cbc + "ID", Codes.Code(code)),
                code == TaxCategoryCodes.O ? null : new XElement(cbc + "Percent", X.Number(percent)),
                X.T(cbc + "TaxExemptionReasonCode", exemptionCode), X.T(cbc + "TaxExemptionReason", exemption),
                new XElement(cac + "TaxScheme", new XElement(cbc + "ID", "VAT")));

        private static string Date(DateTime? d) => d?.ToString("yyyy-MM-dd", X.Inv);
    }
}
