// Replaces ZUGFeRD-csharp (s2industries.ZUGFeRD), which is not served.
// The invoice as the add-in fills it; Save writes CII (ZUGFeRD 2.3 / Factur-X) or UBL 2.1 (XRechnung),
// Load reads back CII written by Save.

using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace s2industries.ZUGFeRD
{
    /// <summary>
    /// The Set and Add methods build the matching objects from their arguments and store them in
    /// the properties and lists, with no arithmetic, so the totals are exactly what SetTotals
    /// receives. Save passes the whole descriptor to UblWriter or CiiWriter and writes the
    /// resulting XDocument as indented UTF-8 without a byte-order mark.
    /// </summary>
    public class InvoiceDescriptor
    {
        public string InvoiceNo { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public CurrencyCodes Currency { get; set; } = CurrencyCodes.EUR;
        /// <summary>Remittance information (BT-83).</summary>
        public string PaymentReference { get; set; }
        public InvoiceType Type { get; set; } = InvoiceType.Invoice;
        public string Name { get; set; }
        public string BusinessProcess { get; set; }
        public Profile Profile { get; set; } = Profile.Comfort;
        public List<Note> Notes { get; } = new();

        /// <summary>Buyer's order number (BT-13).</summary>
        public string OrderNo { get; set; }
        /// <summary>Buyer reference (BT-10), e.g. the Leitweg-ID.</summary>
        public string ReferenceOrderNo { get; set; }
        public ContractReferencedDocument ContractReferencedDocument { get; set; }
        public SpecifiedProcuringProject SpecifiedProcuringProject { get; set; }
        public DespatchAdviceReferencedDocument DespatchAdviceReferencedDocument { get; set; } = new();
        public SellerOrderReferencedDocument SellerOrderReferencedDocument { get; set; } = new();
        public List<AdditionalReferencedDocument> AdditionalReferencedDocuments { get; } = new();

        public Party Seller { get; set; }
        public Contact SellerContact { get; set; }
        public List<TaxRegistration> SellerTaxRegistration { get; } = new();
        public ElectronicAddress SellerElectronicAddress { get; set; }
        public Party Buyer { get; set; }
        public Contact BuyerContact { get; set; }
        public List<TaxRegistration> BuyerTaxRegistration { get; } = new();
        public ElectronicAddress BuyerElectronicAddress { get; set; }
        public Party SellerTaxRepresentative { get; set; }
        public List<TaxRegistration> SellerTaxRepresentativeTaxRegistration { get; } = new();
        public Party ShipTo { get; set; }
        public Party Payee { get; set; }
        public DateTime? ActualDeliveryDate { get; set; }

        public PaymentMeans PaymentMeans { get; set; }
        public List<BankAccount> CreditorBankAccounts { get; } = new();
        public List<BankAccount> DebitorBankAccounts { get; } = new();
        public DateTime? BillingPeriodStart { get; set; }
        public DateTime? BillingPeriodEnd { get; set; }
        public List<PaymentTerms> PaymentTermsList { get; } = new();

        public List<TradeLineItem> TradeLineItems { get; } = new();
        public List<TradeAllowanceCharge> TradeAllowanceCharges { get; } = new();
        public List<Tax> Taxes { get; } = new();

        public decimal? LineTotalAmount { get; set; }
        public decimal? ChargeTotalAmount { get; set; }
        public decimal? AllowanceTotalAmount { get; set; }
        public decimal? TaxBasisAmount { get; set; }
        public decimal? TaxTotalAmount { get; set; }
        public decimal? GrandTotalAmount { get; set; }
        public decimal? TotalPrepaidAmount { get; set; }
        public decimal? DuePayableAmount { get; set; }
        public decimal? RoundingAmount { get; set; }

        public static InvoiceDescriptor CreateInvoice(string invoiceNo, DateTime invoiceDate, CurrencyCodes currency, string invoiceNoAsReference = null)
        {
            return new InvoiceDescriptor { InvoiceNo = invoiceNo, InvoiceDate = invoiceDate, Currency = currency, PaymentReference = invoiceNoAsReference };
        }

        public void AddNote(string note, SubjectCodes? subjectCode = null)
        {
            Notes.Add(new Note { Content = note, SubjectCode = subjectCode });
        }

        public void SetSeller(string name, string postcode, string city, string street, CountryCodes country, string id = null,
            GlobalID globalID = null, LegalOrganization legalOrganisation = null, string description = null,
            string countrySubdivisionName = null, string lineOne = null)
        {
            Seller = NewParty(name, postcode, city, street, country, id, globalID, legalOrganisation, description, countrySubdivisionName, lineOne);
        }

        public void SetBuyer(string name, string postcode, string city, string street, CountryCodes country, string id = null,
            GlobalID globalID = null, Contact contact = null, LegalOrganization legalOrganisation = null,
            string countrySubdivisionName = null, string lineOne = null, string description = null)
        {
            Buyer = NewParty(name, postcode, city, street, country, id, globalID, legalOrganisation, description, countrySubdivisionName, lineOne);
            if (contact != null) BuyerContact = contact;
        }

        private static Party NewParty(string name, string postcode, string city, string street, CountryCodes country, string id,
            GlobalID globalID, LegalOrganization legalOrganisation, string description, string countrySubdivisionName, string lineOne)
        {
            return new Party
            {
                Name = name, Postcode = postcode, City = city, Street = street, Country = country,
                ID = string.IsNullOrWhiteSpace(id) ? null : new GlobalID { ID = id }, GlobalID = globalID,
                SpecifiedLegalOrganization = legalOrganisation, Description = description,
                CountrySubdivisionName = countrySubdivisionName, AddressLine2 = lineOne
            };
        }

        public void SetSellerContact(string personName = null, string departmentName = null, string emailAddress = null, string telephoneNo = null, string faxNo = null)
        {
            SellerContact = new Contact { Name = personName, OrgUnit = departmentName, EmailAddress = emailAddress, PhoneNo = telephoneNo, FaxNo = faxNo };
        }

        public void SetBuyerContact(string personName = null, string departmentName = null, string emailAddress = null, string telephoneNo = null, string faxNo = null)
        {
            BuyerContact = new Contact { Name = personName, OrgUnit = departmentName, EmailAddress = emailAddress, PhoneNo = telephoneNo, FaxNo = faxNo };
        }

        public void SetSellerElectronicAddress(string address, ElectronicAddressSchemeIdentifiers scheme)
        {
            SellerElectronicAddress = new ElectronicAddress { Address = address, ElectronicAddressSchemeID = scheme };
        }

        public void SetBuyerElectronicAddress(string address, ElectronicAddressSchemeIdentifiers scheme)
        {
            BuyerElectronicAddress = new ElectronicAddress { Address = address, ElectronicAddressSchemeID = scheme };
        }

        public void AddSellerTaxRegistration(string no, TaxRegistrationSchemeID schemeID) =>
            SellerTaxRegistration.Add(new TaxRegistration { No = no, SchemeID = schemeID });

        public void AddBuyerTaxRegistration(string no, TaxRegistrationSchemeID schemeID) =>
            BuyerTaxRegistration.Add(new TaxRegistration { No = no, SchemeID = schemeID });

        public void AddSellerTaxRepresentativeTaxRegistration(string no, TaxRegistrationSchemeID schemeID) =>
            SellerTaxRepresentativeTaxRegistration.Add(new TaxRegistration { No = no, SchemeID = schemeID });

        public void SetPaymentMeans(PaymentMeansTypeCodes paymentCode, string information = "", string identifikationsnummer = null, string mandatsnummer = null)
        {
            PaymentMeans = new PaymentMeans { TypeCode = paymentCode, Information = information, SEPACreditorIdentifier = identifikationsnummer, SEPAMandateReference = mandatsnummer };
        }

        public void SetBillingPeriod(DateTime? billingPeriodStart, DateTime? billingPeriodEnd)
        {
            BillingPeriodStart = billingPeriodStart;
            BillingPeriodEnd = billingPeriodEnd;
        }

        public TradeLineItem AddTradeLineItem(string lineID, string name, decimal? netUnitPrice, QuantityCodes unitCode, string description = null,
            decimal? unitQuantity = null, decimal? grossUnitPrice = null, decimal billedQuantity = 0, decimal? lineTotalAmount = null,
            TaxTypes taxType = TaxTypes.VAT, TaxCategoryCodes categoryCode = TaxCategoryCodes.S, decimal taxPercent = 0,
            string comment = null, GlobalID id = null, string sellerAssignedID = null, string buyerAssignedID = null,
            string deliveryNoteID = null, DateTime? deliveryNoteDate = null, string buyerOrderLineID = null, string buyerOrderID = null,
            DateTime? buyerOrderDate = null, DateTime? billingPeriodStart = null, DateTime? billingPeriodEnd = null)
        {
            var item = new TradeLineItem
            {
                LineID = lineID, Name = name, NetUnitPrice = netUnitPrice, UnitCode = unitCode, Description = description,
                UnitQuantity = unitQuantity, GrossUnitPrice = grossUnitPrice, BilledQuantity = billedQuantity, LineTotalAmount = lineTotalAmount,
                TaxType = taxType, TaxCategoryCode = categoryCode, TaxPercent = taxPercent, Comment = comment, GlobalID = id,
                SellerAssignedID = sellerAssignedID, BuyerAssignedID = buyerAssignedID, DeliveryNoteID = deliveryNoteID,
                DeliveryNoteDate = deliveryNoteDate, BuyerOrderLineID = buyerOrderLineID, BuyerOrderID = buyerOrderID,
                BuyerOrderDate = buyerOrderDate, BillingPeriodStart = billingPeriodStart, BillingPeriodEnd = billingPeriodEnd
            };
            TradeLineItems.Add(item);
            return item;
        }

        public void AddTradeCharge(decimal? basisAmount, CurrencyCodes currency, decimal actualAmount, decimal? chargePercentage, string reason,
            TaxTypes taxTypeCode, TaxCategoryCodes taxCategoryCode, decimal taxPercent, ChargeReasonCodes? reasonCode = null)
        {
            TradeAllowanceCharges.Add(new TradeAllowanceCharge
            {
                ChargeIndicator = true, BasisAmount = basisAmount, Currency = currency, ActualAmount = actualAmount, ChargePercentage = chargePercentage,
                Reason = reason, TaxType = taxTypeCode, TaxCategoryCode = taxCategoryCode, TaxPercent = taxPercent, ChargeReasonCode = reasonCode
            });
        }

        public void AddTradeAllowance(decimal? basisAmount, CurrencyCodes currency, decimal actualAmount, decimal? allowancePercentage, string reason,
            TaxTypes taxTypeCode, TaxCategoryCodes taxCategoryCode, decimal taxPercent, AllowanceReasonCodes? reasonCode = null)
        {
            TradeAllowanceCharges.Add(new TradeAllowanceCharge
            {
                ChargeIndicator = false, BasisAmount = basisAmount, Currency = currency, ActualAmount = actualAmount, ChargePercentage = allowancePercentage,
                Reason = reason, TaxType = taxTypeCode, TaxCategoryCode = taxCategoryCode, TaxPercent = taxPercent, AllowanceReasonCode = reasonCode
            });
        }

        public void AddApplicableTradeTax(decimal basisAmount, decimal percent, decimal taxAmount, TaxTypes typeCode,
            TaxCategoryCodes? categoryCode = null, decimal? allowanceChargeBasisAmount = null,
            TaxExemptionReasonCodes? exemptionReasonCode = null, string exemptionReason = null)
        {
            Taxes.Add(new Tax
            {
                BasisAmount = basisAmount, Percent = percent, TaxAmount = taxAmount, TypeCode = typeCode, CategoryCode = categoryCode,
                AllowanceChargeBasisAmount = allowanceChargeBasisAmount, ExemptionReasonCode = exemptionReasonCode, ExemptionReason = exemptionReason
            });
        }

        public void SetTotals(decimal? lineTotalAmount = null, decimal? chargeTotalAmount = null, decimal? allowanceTotalAmount = null,
            decimal? taxBasisAmount = null, decimal? taxTotalAmount = null, decimal? grandTotalAmount = null,
            decimal? totalPrepaidAmount = null, decimal? duePayableAmount = null, decimal? roundingAmount = null)
        {
            LineTotalAmount = lineTotalAmount; ChargeTotalAmount = chargeTotalAmount; AllowanceTotalAmount = allowanceTotalAmount;
            TaxBasisAmount = taxBasisAmount; TaxTotalAmount = taxTotalAmount; GrandTotalAmount = grandTotalAmount;
            TotalPrepaidAmount = totalPrepaidAmount; DuePayableAmount = duePayableAmount; RoundingAmount = roundingAmount;
        }

        /// <param name="type">Kind of terms; kept for the call shape, CII and UBL have no element for it.</param>
        public void AddTradePaymentTerms(string description, DateTime? dueDate = null, string type = null, int? days = null,
            decimal? discountBasisAmount = null, decimal? discountPercent = null, decimal? discountAmount = null, DateTime? discountMaturity = null)
        {
            PaymentTermsList.Add(new PaymentTerms
            {
                Description = description, DueDate = dueDate, Days = days, DiscountBasisAmount = discountBasisAmount,
                DiscountPercent = discountPercent, DiscountAmount = discountAmount, DiscountMaturity = discountMaturity
            });
        }

        /// <summary>Writes the invoice for the given profile as CII or UBL. The stream stays open.</summary>
        public void Save(Stream stream, ZUGFeRDVersion version, Profile profile, ZUGFeRDFormats format = ZUGFeRDFormats.CII)
        {
            Profile = profile;
            // The version argument is never read, and the writer is chosen by format alone.
            // ZUGFeRD-csharp also chooses a different writer for each ZUGFeRD version.
            XDocument doc = format == ZUGFeRDFormats.UBL ? UblWriter.Write(this) : CiiWriter.Write(this);
            var settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true, CloseOutput = false };
            using var writer = XmlWriter.Create(stream, settings);
            doc.Save(writer);
        }

        public void Save(string filename, ZUGFeRDVersion version, Profile profile, ZUGFeRDFormats format = ZUGFeRDFormats.CII)
        {
            using var fs = new FileStream(filename, FileMode.Create, FileAccess.Write);
            Save(fs, version, profile, format);
        }

        /// <summary>Reads a CII invoice (as written by Save).</summary>
        public static InvoiceDescriptor Load(Stream stream) => CiiReader.Read(XDocument.Load(stream));

        public static InvoiceDescriptor Load(string filename)
        {
            using var fs = File.OpenRead(filename);
            return Load(fs);
        }

        /// <summary>Guideline (CII) or customization (UBL) id of a profile.</summary>
        internal static string GuidelineID(Profile profile) => profile switch
        {
            Profile.Minimum => "urn:factur-x.eu:1p0:minimum",
            Profile.BasicWL => "urn:factur-x.eu:1p0:basicwl",
            Profile.Basic => "urn:cen.eu:en16931:2017#compliant#urn:factur-x.eu:1p0:basic",
            Profile.Extended => "urn:cen.eu:en16931:2017#conformant#urn:factur-x.eu:1p0:extended",
            Profile.XRechnung => "urn:cen.eu:en16931:2017#compliant#urn:xeinkauf.de:kosit:xrechnung_3.0",
            _ => "urn:cen.eu:en16931:2017"
        };

        internal static Profile ProfileFromGuideline(string id)
        {
            foreach (Profile p in Enum.GetValues<Profile>())
                if (GuidelineID(p) == id) return p;
            return id != null && id.Contains("xrechnung") ? Profile.XRechnung : Profile.Comfort;
        }
    }
}
