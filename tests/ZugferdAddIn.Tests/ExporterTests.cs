using System.Xml.Linq;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using s2industries.ZUGFeRD;
using Xunit;

namespace ZugferdAddIn.Tests
{
    /// <summary>The exporter tool (003_part) and the ZUGFeRD replacement it runs on.</summary>
    public class ExporterTests : IDisposable
    {
        private readonly string _dir = Directory.CreateTempSubdirectory("exporter").FullName;

        public void Dispose() => Directory.Delete(_dir, true);

        private static InvoiceDescriptor SampleInvoice()
        {
            var d = InvoiceDescriptor.CreateInvoice("R-2026-042", new DateTime(2026, 3, 2), CurrencyCodes.EUR, "R-2026-042");
            d.SetSeller(name: "Baumuster AG", postcode: "80331", city: "München", street: "Entwicklerweg 42", country: CountryCodes.DE,
                id: "4000001000005", globalID: new GlobalID(GlobalIDSchemeIdentifiers.GLN, "4000001000005"),
                legalOrganisation: new LegalOrganization { ID = new GlobalID { ID = "HRB 12345" } }, description: "Geschäftsführer: E. Muster",
                countrySubdivisionName: "Bayern");
            d.AddSellerTaxRegistration("DE123456789", TaxRegistrationSchemeID.VA);
            d.SetBuyer(name: "Stadt Musterhausen", postcode: "12345", city: "Musterhausen", street: "Rathausplatz 1", country: CountryCodes.DE,
                id: null, globalID: null, contact: null, legalOrganisation: new LegalOrganization(GlobalIDSchemeIdentifiers.Leitweg_ID, "991-33333TEST-33", "Stadt Musterhausen"),
                countrySubdivisionName: null, lineOne: "Bauamt");
            d.ReferenceOrderNo = "991-33333TEST-33";
            d.SetBuyerElectronicAddress("991-33333TEST-33", ElectronicAddressSchemeIdentifiers.Leitweg_ID);
            d.AdditionalReferencedDocuments.Add(new AdditionalReferencedDocument { ID = "Los 3", TypeCode = AdditionalReferencedDocumentTypeCode.ExterneAuftragsreferenz });
            d.Payee = new Party { Name = "Factoring GmbH", SpecifiedLegalOrganization = new LegalOrganization { ID = new GlobalID { ID = "HRB 999" } } };
            d.SellerTaxRepresentative = new Party { Name = "Steuervertreter SE", City = "Wien", Country = CountryCodes.AT };
            d.AddSellerTaxRepresentativeTaxRegistration("ATU12345678", TaxRegistrationSchemeID.VA);
            d.SetPaymentMeans((PaymentMeansTypeCodes)58, "Zahlung per Überweisung");
            d.CreditorBankAccounts.Add(new BankAccount { IBAN = "DE89370400440532013000", BIC = "COBADEFFXXX", Name = "Baumuster AG" });
            d.AddTradeLineItem("1", "Mauerwerk", 50m, QuantityCodes.MTK, "Kalksandstein", 1m, 50m, 10m, 500m, TaxTypes.VAT, (TaxCategoryCodes)19, 19m,
                null, null, null, null, null, null, null, null, null, null, null);
            d.AddTradeCharge(500m, CurrencyCodes.EUR, 100m, 20m, "Anfahrt", TaxTypes.VAT, (TaxCategoryCodes)19, 19m, (ChargeReasonCodes)122);
            d.AddTradeAllowance(500m, CurrencyCodes.EUR, 20m, 4m, "Baustellenrabatt", TaxTypes.VAT, (TaxCategoryCodes)19, 19m, (AllowanceReasonCodes)13);
            d.AddApplicableTradeTax(580m, 19m, 110.20m, TaxTypes.VAT, (TaxCategoryCodes)19, null, null, null);
            d.SetTotals(lineTotalAmount: 500m, chargeTotalAmount: 100m, allowanceTotalAmount: 20m, taxBasisAmount: 580m, taxTotalAmount: 110.20m,
                grandTotalAmount: 690.20m, totalPrepaidAmount: 0m, duePayableAmount: 690.20m, roundingAmount: 0m);
            d.AddTradePaymentTerms("Zahlbar bis 01.04.2026", dueDate: new DateTime(2026, 4, 1), type: null, days: null,
                discountBasisAmount: null, discountPercent: null, discountAmount: null, discountMaturity: null);
            return d;
        }

        private string MakeBasisPdf()
        {
            string path = Path.Combine(_dir, "basis.pdf");
            using var doc = new PdfDocument();
            using (var gfx = XGraphics.FromPdfPage(doc.AddPage()))
                gfx.DrawRectangle(XBrushes.SteelBlue, 50, 50, 200, 80);
            doc.Save(path);
            return path;
        }

        private static string Run(string basis, string xml, string target)
        {
            var error = new StringWriter();
            TextWriter old = Console.Error;
            Console.SetError(error);
            try { new ZugferdExporter.Exporter().Export(basis, xml, target); }
            finally { Console.SetError(old); }
            return error.ToString();
        }

        [Fact]
        public void ExportAttachesTheInvoiceXmlAsFacturXAttachment()
        {
            string xml = Path.Combine(_dir, "rechnung.xml"), target = Path.Combine(_dir, "rechnung.pdf");
            SampleInvoice().Save(xml, ZUGFeRDVersion.Version23, Profile.Comfort, ZUGFeRDFormats.CII);

            Assert.Equal("", Run(MakeBasisPdf(), xml, target));

            using PdfDocument pdf = PdfReader.Open(target, PdfDocumentOpenMode.Import);
            PdfDictionary catalog = pdf.Internals.Catalog;
            PdfArray names = catalog.Elements.GetDictionary("/Names").Elements.GetDictionary("/EmbeddedFiles").Elements.GetArray("/Names");
            Assert.Equal("factur-x.xml", ((PdfString)names.Elements[0]).Value);
            PdfDictionary spec = names.Elements.GetDictionary(1);
            Assert.Equal("/Alternative", spec.Elements.GetName("/AFRelationship"));
            Assert.Same(spec, catalog.Elements.GetArray("/AF").Elements.GetDictionary(0));
            PdfDictionary file = spec.Elements.GetDictionary("/EF").Elements.GetDictionary("/F");
            Assert.Equal("/text/xml", file.Elements.GetName("/Subtype"));
            Assert.Equal(File.ReadAllBytes(xml), file.Stream.UnfilteredValue);

            string xmp = System.Text.Encoding.UTF8.GetString(catalog.Elements.GetDictionary("/Metadata").Stream.Value);
            Assert.Contains("<pdfaid:part>3</pdfaid:part>", xmp);
            Assert.Contains("<fx:ConformanceLevel>EN 16931</fx:ConformanceLevel>", xmp);
        }

        [Theory]
        [InlineData(false, true, "FEHLER: Basis-PDF nicht gefunden!")]
        [InlineData(true, false, "FEHLER: XML nicht gefunden!")]
        public void ExportWithMissingInputReportsErrorAndWritesNoFile(bool withPdf, bool withXml, string message)
        {
            string basis = withPdf ? MakeBasisPdf() : Path.Combine(_dir, "fehlt.pdf");
            string xml = Path.Combine(_dir, "rechnung.xml"), target = Path.Combine(_dir, "rechnung.pdf");
            if (withXml) SampleInvoice().Save(xml, ZUGFeRDVersion.Version23, Profile.Comfort, ZUGFeRDFormats.CII);

            Assert.Contains(message, Run(basis, xml, target));
            Assert.False(File.Exists(target));
        }

        [Fact]
        public void CiiRoundTripsAndCastCodesLandOnTheirOfficialCodes()
        {
            var stream = new MemoryStream();
            SampleInvoice().Save(stream, ZUGFeRDVersion.Version23, Profile.XRechnung, ZUGFeRDFormats.CII);
            stream.Position = 0;
            InvoiceDescriptor d = InvoiceDescriptor.Load(stream);

            Assert.Equal(Profile.XRechnung, d.Profile);
            Assert.Equal(("R-2026-042", new DateTime(2026, 3, 2), InvoiceType.Invoice), (d.InvoiceNo, d.InvoiceDate, d.Type));
            Assert.Equal("Baumuster AG", d.Seller.Name);
            Assert.Equal("991-33333TEST-33", d.Buyer.SpecifiedLegalOrganization.ID.ID);
            TradeLineItem line = Assert.Single(d.TradeLineItems);
            Assert.Equal((10m, 50m, 500m, QuantityCodes.MTK, TaxCategoryCodes.S), (line.BilledQuantity, line.NetUnitPrice, line.LineTotalAmount, line.UnitCode, line.TaxCategoryCode));
            Assert.Equal(ChargeReasonCodes.FC, d.TradeAllowanceCharges[0].ChargeReasonCode);
            Assert.Equal(AllowanceReasonCodes.Discount, d.TradeAllowanceCharges[1].AllowanceReasonCode);
            Assert.Equal((PaymentMeansTypeCodes.SEPACreditTransfer, "DE89370400440532013000"), (d.PaymentMeans.TypeCode, d.CreditorBankAccounts[0].IBAN));
            Assert.Equal(690.20m, d.DuePayableAmount);

            XDocument cii = XDocument.Parse(System.Text.Encoding.UTF8.GetString(stream.ToArray()));
            string[] codes = cii.Descendants().Where(e => e.Name.LocalName == "ReasonCode").Select(e => e.Value).ToArray();
            Assert.Equal(new[] { "FC", "95" }, codes);
        }

        [Fact]
        public void UblCarriesTheElementsTheAddInReshapes()
        {
            var stream = new MemoryStream();
            SampleInvoice().Save(stream, ZUGFeRDVersion.Version23, Profile.XRechnung, ZUGFeRDFormats.UBL);
            Assert.True(stream.CanRead); // the stream stays open
            XNamespace cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
            XNamespace cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
            stream.Position = 0;
            XElement ubl = XDocument.Load(stream).Root;

            Assert.Equal("Invoice", ubl.Name.LocalName);
            Assert.Equal("Factoring GmbH", ubl.Element(cac + "PayeeParty").Element(cac + "Party").Element(cac + "PartyName").Element(cbc + "Name").Value);
            XElement rep = ubl.Element(cac + "TaxRepresentativeParty").Element(cac + "Party");
            Assert.Equal("Steuervertreter SE", rep.Element(cac + "PartyLegalEntity").Element(cbc + "RegistrationName").Value);
            XElement reference = ubl.Element(cac + "AdditionalDocumentReference");
            Assert.Equal(("Los 3", "50"), (reference.Element(cbc + "ID").Value, reference.Element(cbc + "DocumentTypeCode").Value));
            Assert.Equal("58", ubl.Element(cac + "PaymentMeans").Element(cbc + "PaymentMeansCode").Value);
            Assert.Equal("0204", ubl.Element(cac + "AccountingCustomerParty").Element(cac + "Party").Element(cbc + "EndpointID").Attribute("schemeID").Value);
            Assert.Single(ubl.Elements(cac + "InvoiceLine"));
        }
    }
}
