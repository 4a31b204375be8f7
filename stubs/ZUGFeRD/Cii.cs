// Replaces ZUGFeRD-csharp (s2industries.ZUGFeRD), which is not served.
// CII (UN/CEFACT CrossIndustryInvoice D16B) as used by ZUGFeRD 2.3 / Factur-X: writer and reader.

using System.Globalization;
using System.Xml.Linq;

namespace s2industries.ZUGFeRD
{
    /// <summary>Small helpers: elements and attributes that vanish when their value is empty.</summary>
    internal static class X
    {
        public static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        /// <summary>Element with the text, or null when the text is empty.</summary>
        public static XElement T(XName name, string value, params object[] attrs) =>
            string.IsNullOrEmpty(value) ? null : new XElement(name, attrs, value);

        /// <summary>Element with the content, or null when nothing of it is left.</summary>
        public static XElement E(XName name, params object[] content)
        {
            var e = new XElement(name, content);
            return e.HasElements || !string.IsNullOrEmpty(e.Value) ? e : null;
        }

        public static XAttribute A(XName name, string value) => string.IsNullOrEmpty(value) ? null : new XAttribute(name, value);

        public static string Amount(decimal? v) => v?.ToString("0.00", Inv);
        public static string Amount(decimal v) => v.ToString("0.00", Inv);
        public static string Number(decimal? v) => v?.ToString("0.00##", Inv);

        public static decimal? Dec(string s) => decimal.TryParse(s, NumberStyles.Number, Inv, out decimal d) ? d : null;

        public static DateTime? Date(string s, string format) =>
            DateTime.TryParseExact(s, format, Inv, DateTimeStyles.None, out DateTime d) ? d : null;

        public static string V(this XElement e, params XName[] path)
        {
            foreach (XName n in path) { if (e == null) return null; e = e.Element(n); }
            return e?.Value;
        }

        public static string At(this XElement e, XName attr) => e?.Attribute(attr)?.Value;

        public static IEnumerable<XElement> All(this XElement e, XName name) => e?.Elements(name) ?? Enumerable.Empty<XElement>();
    }

    internal static class CiiWriter
    {
        internal static readonly XNamespace Rsm = "urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100";
        internal static readonly XNamespace Ram = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100";
        internal static readonly XNamespace Udt = "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100";
        internal static readonly XNamespace Qdt = "urn:un:unece:uncefact:data:standard:QualifiedDataType:100";
        private static readonly XNamespace ram = Ram;

        public static XDocument Write(InvoiceDescriptor d)
        {
            bool lines = d.Profile != Profile.Minimum && d.Profile != Profile.BasicWL;
            var root = new XElement(Rsm + "CrossIndustryInvoice",
                new XAttribute(XNamespace.Xmlns + "rsm", Rsm), new XAttribute(XNamespace.Xmlns + "qdt", Qdt),
                new XAttribute(XNamespace.Xmlns + "ram", Ram), new XAttribute(XNamespace.Xmlns + "udt", Udt),
                new XElement(Rsm + "ExchangedDocumentContext",
                    X.E(ram + "BusinessProcessSpecifiedDocumentContextParameter", X.T(ram + "ID", d.BusinessProcess)),
                    new XElement(ram + "GuidelineSpecifiedDocumentContextParameter", new XElement(ram + "ID", InvoiceDescriptor.GuidelineID(d.Profile)))),
                new XElement(Rsm + "ExchangedDocument",
                    X.T(ram + "ID", d.InvoiceNo), X.T(ram + "Name", d.Name), new XElement(ram + "TypeCode", Codes.Code(d.Type)),
                    Date(ram + "IssueDateTime", d.InvoiceDate),
                    d.Notes.Select(n => X.E(ram + "IncludedNote", X.T(ram + "Content", n.Content), X.T(ram + "SubjectCode", Codes.Code(n.SubjectCode))))),
                new XElement(Rsm + "SupplyChainTradeTransaction",
                    lines ? d.TradeLineItems.Select(Line) : null,
                    new XElement(ram + "ApplicableHeaderTradeAgreement",
                        X.T(ram + "BuyerReference", d.ReferenceOrderNo),
                        TradeParty("SellerTradeParty", d.Seller, d.SellerContact, d.SellerElectronicAddress, d.SellerTaxRegistration),
                        TradeParty("BuyerTradeParty", d.Buyer, d.BuyerContact, d.BuyerElectronicAddress, d.BuyerTaxRegistration),
                        TradeParty("SellerTaxRepresentativeTradeParty", d.SellerTaxRepresentative, null, null, d.SellerTaxRepresentativeTaxRegistration),
                        Doc("SellerOrderReferencedDocument", d.SellerOrderReferencedDocument?.ID),
                        Doc("BuyerOrderReferencedDocument", d.OrderNo),
                        Doc("ContractReferencedDocument", d.ContractReferencedDocument?.ID),
                        d.AdditionalReferencedDocuments.Select(a => X.E(ram + "AdditionalReferencedDocument",
                            X.T(ram + "IssuerAssignedID", a.ID), X.T(ram + "TypeCode", Codes.Code(a.TypeCode)))),
                        d.SpecifiedProcuringProject == null ? null : new XElement(ram + "SpecifiedProcuringProject",
                            new XElement(ram + "ID", d.SpecifiedProcuringProject.ID ?? ""), new XElement(ram + "Name", d.SpecifiedProcuringProject.Name ?? ""))),
                    new XElement(ram + "ApplicableHeaderTradeDelivery",
                        TradeParty("ShipToTradeParty", d.ShipTo, null, null, null),
                        X.E(ram + "ActualDeliverySupplyChainEvent", Date(ram + "OccurrenceDateTime", d.ActualDeliveryDate)),
                        Doc("DespatchAdviceReferencedDocument", d.DespatchAdviceReferencedDocument?.ID)),
                    Settlement(d)));
            return new XDocument(new XDeclaration("1.0", "UTF-8", null), root);
        }

        private static XElement Settlement(InvoiceDescriptor d)
        {
            var pm = d.PaymentMeans;
            var means = new List<XElement>();
            if (pm != null || d.CreditorBankAccounts.Count > 0 || d.DebitorBankAccounts.Count > 0)
            {
                XElement Means(object account) => new XElement(ram + "SpecifiedTradeSettlementPaymentMeans",
                    new XElement(ram + "TypeCode", Codes.Code(pm?.TypeCode ?? PaymentMeansTypeCodes.NotDefined)), X.T(ram + "Information", pm?.Information), account);
                foreach (var a in d.DebitorBankAccounts)
                    means.Add(Means(X.E(ram + "PayerPartyDebtorFinancialAccount", X.T(ram + "IBANID", a.IBAN))));
                foreach (var a in d.CreditorBankAccounts)
                    means.Add(Means(new object[] { X.E(ram + "PayeePartyCreditorFinancialAccount", X.T(ram + "IBANID", a.IBAN), X.T(ram + "AccountName", a.Name)),
                        X.E(ram + "PayeeSpecifiedCreditorFinancialInstitution", X.T(ram + "BICID", a.BIC)) }));
                if (means.Count == 0) means.Add(Means(null));
            }

            var terms = d.PaymentTermsList.Select(t => X.E(ram + "SpecifiedTradePaymentTerms",
                X.T(ram + "Description", t.Description), Date(ram + "DueDateDateTime", t.DueDate),
                X.E(ram + "ApplicableTradePaymentDiscountTerms", Date(ram + "BasisDateTime", t.DiscountMaturity),
                    X.T(ram + "BasisPeriodMeasure", t.Days?.ToString(X.Inv), t.Days.HasValue ? new XAttribute("unitCode", "DAY") : null),
                    X.T(ram + "BasisAmount", X.Amount(t.DiscountBasisAmount)), X.T(ram + "CalculationPercent", X.Number(t.DiscountPercent)),
                    X.T(ram + "ActualDiscountAmount", X.Amount(t.DiscountAmount))))).Where(t => t != null).ToList();
            if (!string.IsNullOrEmpty(pm?.SEPAMandateReference))
            {
                if (terms.Count == 0) terms.Add(new XElement(ram + "SpecifiedTradePaymentTerms"));
                var mandate = new XElement(ram + "DirectDebitMandateID", pm.SEPAMandateReference);
                var due = terms[0].Element(ram + "DueDateDateTime") ?? terms[0].Element(ram + "Description");
                if (due != null) due.AddAfterSelf(mandate); else terms[0].AddFirst(mandate);
            }

            return new XElement(ram + "ApplicableHeaderTradeSettlement",
                X.T(ram + "CreditorReferenceID", pm?.SEPACreditorIdentifier),
                X.T(ram + "PaymentReference", d.PaymentReference),
                new XElement(ram + "InvoiceCurrencyCode", d.Currency.ToString()),
                TradeParty("PayeeTradeParty", d.Payee, null, null, null),
                means,
                d.Taxes.Select(t => new XElement(ram + "ApplicableTradeTax",
                    new XElement(ram + "CalculatedAmount", X.Amount(t.TaxAmount)), new XElement(ram + "TypeCode", t.TypeCode.ToString()),
                    X.T(ram + "ExemptionReason", t.ExemptionReason), new XElement(ram + "BasisAmount", X.Amount(t.BasisAmount)),
                    X.T(ram + "AllowanceChargeBasisAmount", X.Amount(t.AllowanceChargeBasisAmount)),
                    X.T(ram + "CategoryCode", Codes.Code(t.CategoryCode)), X.T(ram + "ExemptionReasonCode", Codes.Code(t.ExemptionReasonCode)),
                    new XElement(ram + "RateApplicablePercent", X.Number(t.Percent)))),
                Period(ram + "BillingSpecifiedPeriod", d.BillingPeriodStart, d.BillingPeriodEnd),
                d.TradeAllowanceCharges.Select(c => new XElement(ram + "SpecifiedTradeAllowanceCharge",
                    new XElement(ram + "ChargeIndicator", new XElement(Udt + "Indicator", c.ChargeIndicator ? "true" : "false")),
                    X.T(ram + "CalculationPercent", X.Number(c.ChargePercentage)), X.T(ram + "BasisAmount", X.Amount(c.BasisAmount)),
                    new XElement(ram + "ActualAmount", X.Amount(c.ActualAmount)),
                    X.T(ram + "ReasonCode", c.ChargeIndicator ? Codes.Code(c.ChargeReasonCode) : Codes.Code(c.AllowanceReasonCode)),
                    X.T(ram + "Reason", c.Reason),
                    new XElement(ram + "CategoryTradeTax", new XElement(ram + "TypeCode", c.TaxType.ToString()),
                        new XElement(ram + "CategoryCode", Codes.Code(c.TaxCategoryCode)), new XElement(ram + "RateApplicablePercent", X.Number(c.TaxPercent))))),
                terms,
                new XElement(ram + "SpecifiedTradeSettlementHeaderMonetarySummation",
                    X.T(ram + "LineTotalAmount", X.Amount(d.LineTotalAmount)), X.T(ram + "ChargeTotalAmount", X.Amount(d.ChargeTotalAmount)),
                    X.T(ram + "AllowanceTotalAmount", X.Amount(d.AllowanceTotalAmount)), X.T(ram + "TaxBasisTotalAmount", X.Amount(d.TaxBasisAmount)),
                    X.T(ram + "TaxTotalAmount", X.Amount(d.TaxTotalAmount), new XAttribute("currencyID", d.Currency.ToString())),
                    X.T(ram + "RoundingAmount", X.Amount(d.RoundingAmount)), X.T(ram + "GrandTotalAmount", X.Amount(d.GrandTotalAmount)),
                    X.T(ram + "TotalPrepaidAmount", X.Amount(d.TotalPrepaidAmount)), X.T(ram + "DuePayableAmount", X.Amount(d.DuePayableAmount))));
        }

        private static XElement Line(TradeLineItem i) => new XElement(ram + "IncludedSupplyChainTradeLineItem",
            new XElement(ram + "AssociatedDocumentLineDocument", new XElement(ram + "LineID", i.LineID ?? ""),
                X.E(ram + "IncludedNote", X.T(ram + "Content", i.Comment))),
            new XElement(ram + "SpecifiedTradeProduct", GlobalId(i.GlobalID), X.T(ram + "SellerAssignedID", i.SellerAssignedID),
                X.T(ram + "BuyerAssignedID", i.BuyerAssignedID), new XElement(ram + "Name", i.Name ?? ""), X.T(ram + "Description", i.Description)),
            new XElement(ram + "SpecifiedLineTradeAgreement",
                X.E(ram + "BuyerOrderReferencedDocument", X.T(ram + "IssuerAssignedID", i.BuyerOrderID), X.T(ram + "LineID", i.BuyerOrderLineID),
                    Date(ram + "FormattedIssueDateTime", i.BuyerOrderDate, Qdt)),
                X.E(ram + "GrossPriceProductTradePrice", X.T(ram + "ChargeAmount", X.Number(i.GrossUnitPrice))),
                new XElement(ram + "NetPriceProductTradePrice", new XElement(ram + "ChargeAmount", X.Number(i.NetUnitPrice ?? 0)),
                    X.T(ram + "BasisQuantity", X.Number(i.UnitQuantity), new XAttribute("unitCode", Codes.Code(i.UnitCode))))),
            new XElement(ram + "SpecifiedLineTradeDelivery",
                new XElement(ram + "BilledQuantity", new XAttribute("unitCode", Codes.Code(i.UnitCode)), X.Number(i.BilledQuantity)),
                X.E(ram + "DeliveryNoteReferencedDocument", X.T(ram + "IssuerAssignedID", i.DeliveryNoteID), Date(ram + "FormattedIssueDateTime", i.DeliveryNoteDate, Qdt))),
            new XElement(ram + "SpecifiedLineTradeSettlement",
                new XElement(ram + "ApplicableTradeTax", new XElement(ram + "TypeCode", i.TaxType.ToString()),
                    new XElement(ram + "CategoryCode", Codes.Code(i.TaxCategoryCode)), new XElement(ram + "RateApplicablePercent", X.Number(i.TaxPercent))),
                Period(ram + "BillingSpecifiedPeriod", i.BillingPeriodStart, i.BillingPeriodEnd),
                new XElement(ram + "SpecifiedTradeSettlementLineMonetarySummation", new XElement(ram + "LineTotalAmount", X.Amount(i.LineTotalAmount ?? 0)))));

        private static XElement TradeParty(string name, Party p, Contact c, ElectronicAddress ea, List<TaxRegistration> regs)
        {
            if (p == null) return null;
            bool scoped = p.ID?.SchemeID != null;
            return new XElement(ram + name,
                scoped ? null : X.T(ram + "ID", p.ID?.ID),
                scoped ? GlobalId(p.ID) : null, GlobalId(p.GlobalID),
                X.T(ram + "Name", p.Name), X.T(ram + "Description", p.Description),
                p.SpecifiedLegalOrganization == null ? null : new XElement(ram + "SpecifiedLegalOrganization",
                    X.T(ram + "ID", p.SpecifiedLegalOrganization.ID?.ID, X.A("schemeID", Codes.Code(p.SpecifiedLegalOrganization.ID?.SchemeID))),
                    X.T(ram + "TradingBusinessName", p.SpecifiedLegalOrganization.TradingBusinessName)),
                c == null ? null : X.E(ram + "DefinedTradeContact", X.T(ram + "PersonName", c.Name), X.T(ram + "DepartmentName", c.OrgUnit),
                    X.E(ram + "TelephoneUniversalCommunication", X.T(ram + "CompleteNumber", c.PhoneNo)),
                    X.E(ram + "FaxUniversalCommunication", X.T(ram + "CompleteNumber", c.FaxNo)),
                    X.E(ram + "EmailURIUniversalCommunication", X.T(ram + "URIID", c.EmailAddress))),
                X.E(ram + "PostalTradeAddress", X.T(ram + "PostcodeCode", p.Postcode), X.T(ram + "LineOne", p.Street),
                    X.T(ram + "LineTwo", p.AddressLine2), X.T(ram + "LineThree", p.AddressLine3), X.T(ram + "CityName", p.City),
                    X.T(ram + "CountryID", Codes.Code(p.Country)), X.T(ram + "CountrySubDivisionName", p.CountrySubdivisionName)),
                ea == null ? null : X.E(ram + "URIUniversalCommunication",
                    X.T(ram + "URIID", ea.Address, new XAttribute("schemeID", Codes.Code(ea.ElectronicAddressSchemeID)))),
                regs?.Select(r => X.E(ram + "SpecifiedTaxRegistration", X.T(ram + "ID", r.No, new XAttribute("schemeID", r.SchemeID.ToString())))));
        }

        private static XElement GlobalId(GlobalID g) =>
            g == null ? null : X.T(ram + "GlobalID", g.ID, X.A("schemeID", Codes.Code(g.SchemeID)));

        private static XElement Doc(string name, string id) => X.E(ram + name, X.T(ram + "IssuerAssignedID", id));

        private static XElement Date(XName name, DateTime? date, XNamespace ns = null) => date == null ? null :
            new XElement(name, new XElement((ns ?? Udt) + "DateTimeString", new XAttribute("format", "102"), date.Value.ToString("yyyyMMdd", X.Inv)));

        private static XElement Period(XName name, DateTime? start, DateTime? end) =>
            X.E(name, Date(ram + "StartDateTime", start), Date(ram + "EndDateTime", end));
    }

    internal static class CiiReader
    {
        private static readonly XNamespace ram = CiiWriter.Ram, rsm = CiiWriter.Rsm, udt = CiiWriter.Udt;

        public static InvoiceDescriptor Read(XDocument doc)
        {
            var root = doc.Root;
            // Only a CrossIndustryInvoice root is accepted here, and any other root throws
            // InvalidDataException. ZUGFeRD-csharp itself can also load the older ZUGFeRD 1.0
            // CrossIndustryDocument format, so such files fail with this stub.
            if (root?.Name != rsm + "CrossIndustryInvoice")
                throw new InvalidDataException("Keine CII-Rechnung (CrossIndustryInvoice) gefunden.");
            var ctx = root.Element(rsm + "ExchangedDocumentContext");
            var ed = root.Element(rsm + "ExchangedDocument");
            var tx = root.Element(rsm + "SupplyChainTradeTransaction");
            var ag = tx?.Element(ram + "ApplicableHeaderTradeAgreement");
            var dl = tx?.Element(ram + "ApplicableHeaderTradeDelivery");
            var st = tx?.Element(ram + "ApplicableHeaderTradeSettlement");

            var d = new InvoiceDescriptor
            {
                BusinessProcess = ctx.V(ram + "BusinessProcessSpecifiedDocumentContextParameter", ram + "ID"),
                Profile = InvoiceDescriptor.ProfileFromGuideline(ctx.V(ram + "GuidelineSpecifiedDocumentContextParameter", ram + "ID")),
                InvoiceNo = ed.V(ram + "ID"),
                Name = ed.V(ram + "Name"),
                Type = Codes.Parse<InvoiceType>(ed.V(ram + "TypeCode")) ?? InvoiceType.Unknown,
                InvoiceDate = Date(ed?.Element(ram + "IssueDateTime")),
                ReferenceOrderNo = ag.V(ram + "BuyerReference"),
                OrderNo = ag.V(ram + "BuyerOrderReferencedDocument", ram + "IssuerAssignedID"),
                ActualDeliveryDate = Date(dl?.Element(ram + "ActualDeliverySupplyChainEvent")?.Element(ram + "OccurrenceDateTime")),
                PaymentReference = st.V(ram + "PaymentReference"),
                Currency = Codes.Parse<CurrencyCodes>(st.V(ram + "InvoiceCurrencyCode")) ?? CurrencyCodes.EUR,
            };
            foreach (var n in ed.All(ram + "IncludedNote"))
                d.AddNote(n.V(ram + "Content"), Codes.Parse<SubjectCodes>(n.V(ram + "SubjectCode")));

            d.Seller = Party(ag?.Element(ram + "SellerTradeParty"), out var c, out var ea, d.SellerTaxRegistration);
            d.SellerContact = c; d.SellerElectronicAddress = ea;
            d.Buyer = Party(ag?.Element(ram + "BuyerTradeParty"), out c, out ea, d.BuyerTaxRegistration);
            d.BuyerContact = c; d.BuyerElectronicAddress = ea;
            d.SellerTaxRepresentative = Party(ag?.Element(ram + "SellerTaxRepresentativeTradeParty"), out _, out _, d.SellerTaxRepresentativeTaxRegistration);
            d.ShipTo = Party(dl?.Element(ram + "ShipToTradeParty"), out _, out _, null);
            d.Payee = Party(st?.Element(ram + "PayeeTradeParty"), out _, out _, null);

            d.SellerOrderReferencedDocument.ID = ag.V(ram + "SellerOrderReferencedDocument", ram + "IssuerAssignedID");
            d.DespatchAdviceReferencedDocument.ID = dl.V(ram + "DespatchAdviceReferencedDocument", ram + "IssuerAssignedID");
            string contract = ag.V(ram + "ContractReferencedDocument", ram + "IssuerAssignedID");
            if (contract != null) d.ContractReferencedDocument = new ContractReferencedDocument { ID = contract };
            foreach (var a in ag.All(ram + "AdditionalReferencedDocument"))
                d.AdditionalReferencedDocuments.Add(new AdditionalReferencedDocument
                { ID = a.V(ram + "IssuerAssignedID"), TypeCode = Codes.Parse<AdditionalReferencedDocumentTypeCode>(a.V(ram + "TypeCode")) });
            var proj = ag?.Element(ram + "SpecifiedProcuringProject");
            if (proj != null) d.SpecifiedProcuringProject = new SpecifiedProcuringProject { ID = proj.V(ram + "ID"), Name = proj.V(ram + "Name") };

            foreach (var li in tx.All(ram + "IncludedSupplyChainTradeLineItem"))
                d.TradeLineItems.Add(Line(li));

            var means = st.All(ram + "SpecifiedTradeSettlementPaymentMeans").ToList();
            string creditor = st.V(ram + "CreditorReferenceID");
            string mandate = st.All(ram + "SpecifiedTradePaymentTerms").Select(t => t.V(ram + "DirectDebitMandateID")).FirstOrDefault(m => m != null);
            if (means.Count > 0 || creditor != null || mandate != null)
                d.PaymentMeans = new PaymentMeans
                {
                    TypeCode = Codes.Parse<PaymentMeansTypeCodes>(means.FirstOrDefault().V(ram + "TypeCode")) ?? PaymentMeansTypeCodes.NotDefined,
                    Information = means.FirstOrDefault().V(ram + "Information"),
                    SEPACreditorIdentifier = creditor, SEPAMandateReference = mandate
                };
            foreach (var m in means)
            {
                var payer = m.Element(ram + "PayerPartyDebtorFinancialAccount");
                var payee = m.Element(ram + "PayeePartyCreditorFinancialAccount");
                if (payer != null) d.DebitorBankAccounts.Add(new BankAccount { IBAN = payer.V(ram + "IBANID") });
                if (payee != null) d.CreditorBankAccounts.Add(new BankAccount
                { IBAN = payee.V(ram + "IBANID"), Name = payee.V(ram + "AccountName"), BIC = m.V(ram + "PayeeSpecifiedCreditorFinancialInstitution", ram + "BICID") });
            }

            // The tax type is fixed to VAT here, and again for allowance charges and trade lines,
            // whatever TypeCode the XML holds. The writer does output each tax's own TypeCode, so
            // a non-VAT type is lost when a document is written and read back. ZUGFeRD-csharp
            // parses TypeCode when it reads.
            foreach (var t in st.All(ram + "ApplicableTradeTax"))
                d.AddApplicableTradeTax(Dec(t, "BasisAmount") ?? 0, Dec(t, "RateApplicablePercent") ?? 0, Dec(t, "CalculatedAmount") ?? 0,
                    TaxTypes.VAT, Codes.Parse<TaxCategoryCodes>(t.V(ram + "CategoryCode")), Dec(t, "AllowanceChargeBasisAmount"),
                    Codes.Parse<TaxExemptionReasonCodes>(t.V(ram + "ExemptionReasonCode")), t.V(ram + "ExemptionReason"));

            var period = st?.Element(ram + "BillingSpecifiedPeriod");
            d.SetBillingPeriod(Date(period?.Element(ram + "StartDateTime")), Date(period?.Element(ram + "EndDateTime")));

            foreach (var ac in st.All(ram + "SpecifiedTradeAllowanceCharge"))
            {
                bool charge = ac.V(ram + "ChargeIndicator", udt + "Indicator") == "true";
                var tax = ac.Element(ram + "CategoryTradeTax");
                string code = ac.V(ram + "ReasonCode");
                d.TradeAllowanceCharges.Add(new TradeAllowanceCharge
                {
                    ChargeIndicator = charge, Currency = d.Currency, BasisAmount = Dec(ac, "BasisAmount"), ActualAmount = Dec(ac, "ActualAmount") ?? 0,
                    ChargePercentage = Dec(ac, "CalculationPercent"), Reason = ac.V(ram + "Reason"), TaxType = TaxTypes.VAT,
                    TaxCategoryCode = Codes.Parse<TaxCategoryCodes>(tax.V(ram + "CategoryCode")) ?? TaxCategoryCodes.S,
                    TaxPercent = Dec(tax, "RateApplicablePercent") ?? 0,
                    ChargeReasonCode = charge ? Codes.Parse<ChargeReasonCodes>(code) ?? ChargeReasonCodes.AB : null,
                    AllowanceReasonCode = charge ? null : Codes.Parse<AllowanceReasonCodes>(code) ?? AllowanceReasonCodes.FC
                });
            }

            foreach (var t in st.All(ram + "SpecifiedTradePaymentTerms"))
            {
                var disc = t.Element(ram + "ApplicableTradePaymentDiscountTerms");
                if (t.Elements().All(e => e.Name == ram + "DirectDebitMandateID")) continue;
                d.PaymentTermsList.Add(new PaymentTerms
                {
                    Description = t.V(ram + "Description"), DueDate = Date(t.Element(ram + "DueDateDateTime")),
                    Days = int.TryParse(disc.V(ram + "BasisPeriodMeasure"), out int days) ? days : null,
                    DiscountBasisAmount = Dec(disc, "BasisAmount"), DiscountPercent = Dec(disc, "CalculationPercent"),
                    DiscountAmount = Dec(disc, "ActualDiscountAmount"), DiscountMaturity = Date(disc?.Element(ram + "BasisDateTime"))
                });
            }

            var sum = st?.Element(ram + "SpecifiedTradeSettlementHeaderMonetarySummation");
            d.SetTotals(Dec(sum, "LineTotalAmount"), Dec(sum, "ChargeTotalAmount"), Dec(sum, "AllowanceTotalAmount"), Dec(sum, "TaxBasisTotalAmount"),
                Dec(sum, "TaxTotalAmount"), Dec(sum, "GrandTotalAmount"), Dec(sum, "TotalPrepaidAmount"), Dec(sum, "DuePayableAmount"), Dec(sum, "RoundingAmount"));
            return d;
        }

        private static TradeLineItem Line(XElement li)
        {
            var doc = li.Element(ram + "AssociatedDocumentLineDocument");
            var prod = li.Element(ram + "SpecifiedTradeProduct");
            var agr = li.Element(ram + "SpecifiedLineTradeAgreement");
            var net = agr?.Element(ram + "NetPriceProductTradePrice");
            var order = agr?.Element(ram + "BuyerOrderReferencedDocument");
            var del = li.Element(ram + "SpecifiedLineTradeDelivery");
            var note = del?.Element(ram + "DeliveryNoteReferencedDocument");
            var set = li.Element(ram + "SpecifiedLineTradeSettlement");
            var tax = set?.Element(ram + "ApplicableTradeTax");
            var period = set?.Element(ram + "BillingSpecifiedPeriod");
            return new TradeLineItem
            {
                LineID = doc.V(ram + "LineID"), Comment = doc.V(ram + "IncludedNote", ram + "Content"),
                GlobalID = Global(prod?.Element(ram + "GlobalID")), SellerAssignedID = prod.V(ram + "SellerAssignedID"),
                BuyerAssignedID = prod.V(ram + "BuyerAssignedID"), Name = prod.V(ram + "Name"), Description = prod.V(ram + "Description"),
                BuyerOrderID = order.V(ram + "IssuerAssignedID"), BuyerOrderLineID = order.V(ram + "LineID"),
                BuyerOrderDate = Date(order?.Element(ram + "FormattedIssueDateTime")),
                GrossUnitPrice = Dec(agr?.Element(ram + "GrossPriceProductTradePrice"), "ChargeAmount"),
                NetUnitPrice = Dec(net, "ChargeAmount"), UnitQuantity = Dec(net, "BasisQuantity"),
                UnitCode = Codes.Parse<QuantityCodes>(del?.Element(ram + "BilledQuantity").At("unitCode")) ?? QuantityCodes.H87,
                BilledQuantity = Dec(del, "BilledQuantity") ?? 0,
                DeliveryNoteID = note.V(ram + "IssuerAssignedID"), DeliveryNoteDate = Date(note?.Element(ram + "FormattedIssueDateTime")),
                TaxType = TaxTypes.VAT, TaxCategoryCode = Codes.Parse<TaxCategoryCodes>(tax.V(ram + "CategoryCode")) ?? TaxCategoryCodes.S,
                TaxPercent = Dec(tax, "RateApplicablePercent") ?? 0,
                BillingPeriodStart = Date(period?.Element(ram + "StartDateTime")), BillingPeriodEnd = Date(period?.Element(ram + "EndDateTime")),
                LineTotalAmount = Dec(set?.Element(ram + "SpecifiedTradeSettlementLineMonetarySummation"), "LineTotalAmount")
            };
        }

        private static Party Party(XElement e, out Contact contact, out ElectronicAddress address, List<TaxRegistration> regs)
        {
            contact = null; address = null;
            if (e == null) return null;
            var globals = e.Elements(ram + "GlobalID").Select(Global).ToList();
            string id = e.V(ram + "ID");
            var lo = e.Element(ram + "SpecifiedLegalOrganization");
            var adr = e.Element(ram + "PostalTradeAddress");
            var p = new Party
            {
                ID = id != null ? new GlobalID { ID = id } : globals.Count > 1 ? globals[0] : null,
                GlobalID = globals.Count > 0 ? globals[^1] : null,
                Name = e.V(ram + "Name"), Description = e.V(ram + "Description"),
                SpecifiedLegalOrganization = lo == null ? null : new LegalOrganization
                {
                    ID = Global(lo.Element(ram + "ID")), TradingBusinessName = lo.V(ram + "TradingBusinessName")
                },
                Postcode = adr.V(ram + "PostcodeCode"), Street = adr.V(ram + "LineOne"), AddressLine2 = adr.V(ram + "LineTwo"),
                AddressLine3 = adr.V(ram + "LineThree"), City = adr.V(ram + "CityName"),
                Country = Codes.Parse<CountryCodes>(adr.V(ram + "CountryID")), CountrySubdivisionName = adr.V(ram + "CountrySubDivisionName")
            };
            var c = e.Element(ram + "DefinedTradeContact");
            if (c != null)
                contact = new Contact
                {
                    Name = c.V(ram + "PersonName"), OrgUnit = c.V(ram + "DepartmentName"),
                    PhoneNo = c.V(ram + "TelephoneUniversalCommunication", ram + "CompleteNumber"),
                    FaxNo = c.V(ram + "FaxUniversalCommunication", ram + "CompleteNumber"),
                    EmailAddress = c.V(ram + "EmailURIUniversalCommunication", ram + "URIID")
                };
            var uri = e.Element(ram + "URIUniversalCommunication")?.Element(ram + "URIID");
            if (uri != null)
                address = new ElectronicAddress
                {
                    Address = uri.Value,
                    ElectronicAddressSchemeID = Codes.Parse<ElectronicAddressSchemeIdentifiers>(uri.At("schemeID")) ?? ElectronicAddressSchemeIdentifiers.EmailAddress
                };
            foreach (var r in e.Elements(ram + "SpecifiedTaxRegistration").Select(r => r.Element(ram + "ID")).Where(r => r != null))
                regs?.Add(new TaxRegistration { No = r.Value, SchemeID = Codes.Parse<TaxRegistrationSchemeID>(r.At("schemeID")) ?? TaxRegistrationSchemeID.VA });
            return p;
        }

        private static GlobalID Global(XElement e) =>
            e == null ? null : new GlobalID { ID = e.Value, SchemeID = Codes.Parse<GlobalIDSchemeIdentifiers>(e.At("schemeID")) };

        private static decimal? Dec(XElement parent, string name) => X.Dec(parent.V(ram + name));

        private static DateTime? Date(XElement e) => X.Date(e?.Elements().FirstOrDefault(x => x.Name.LocalName == "DateTimeString")?.Value, "yyyyMMdd");
    }
}
