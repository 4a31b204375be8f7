/*
 * Checks the invoice export end to end. SampleInvoice builds one ExportData with a seller, a
 * public buyer, one charge, one allowance and an advance payment, and Xml saves its descriptor as
 * XRechnung in CII or UBL and parses it back. The theories run the same assertions on both
 * syntaxes by passing in each syntax's element names. The helpers match elements by local name, so
 * namespaces play no part. A separate test renders the standard PDF template from generated sample
 * data.
 */
using System.Xml.Linq;
using MigraDocCore.Rendering;
using s2industries.ZUGFeRD;
using ZugferdAddIn.PDFExport;
using Xunit;

namespace ZugferdAddIn.Tests
{
    public class ExportTests
    {
        /// <summary>
        /// The change runs after the default invoice is filled in and before ExportData is created,
        /// so a theory can overwrite or clear any invoice field, as the electronic-address test
        /// does with the Leitweg-ID.
        /// </summary>
        private static ExportData SampleInvoice(Action<InvoiceData> change = null)
        {
            var company = new CompanyData
            {
                SellerName = "Baumuster AG", SellerStreetName = "Entwicklerweg 42", SellerPostalCode = "80331", SellerCityName = "München",
                SellerCountryCode = "Deutschland (DE)", SellerVATIdentifier = "DE123456789", PaymentAccountIdentifier = "DE89370400440532013000"
            };
            var invoice = new InvoiceData
            {
                InvoiceNumber = "R-2026-010", InvoiceDate = new DateTime(2026, 3, 1), BuyerName = "Stadt Musterhausen",
                BuyerStreetName = "Rathausplatz 1", BuyerPostCode = "12345", BuyerCityName = "Musterhausen", LeitwegID = "991-33333TEST-33"
            };
            change?.Invoke(invoice);
            var settings = new GeneralSettings { SelectedExportProfil = ExportProfileType.XRechnung };
            var charges = new AdditionalChargesData();
            charges.AddAdditionalCharge(new AdditionalChargeItem { ChargeType = "Zuschlag", ChargeAmount = 100m, ChargeReason = "Eilzuschlag" });
            charges.AddAdditionalCharge(new AdditionalChargeItem { ChargeType = "Abschlag", ChargeAmount = 20m, ChargeReason = "Nachlass" });
            var advancedPayments = new AdvancedPaymentData();
            advancedPayments.AddAdvancedPayment(new AdvancedPaymentItem { Name = "AR-1", PaymentAmount = 40m, VATRate = 19 });
            return new ExportData(company, invoice, settings, charges, advancedPayments);
        }

        // Charge 100 and allowance 20 at 19 %: net 80, VAT 15.20, total 95.20; the advance payment of 40 net is deducted gross (47.60)
        [Theory]
        [InlineData(ZUGFeRDFormats.CII, "SellerTradeParty", "BuyerTradeParty", "SpecifiedTradeAllowanceCharge", "GrandTotalAmount", "DuePayableAmount")]
        [InlineData(ZUGFeRDFormats.UBL, "AccountingSupplierParty", "AccountingCustomerParty", "AllowanceCharge", "TaxInclusiveAmount", "PayableAmount")]
        public void InvoiceXmlCarriesPartiesLeitwegIdChargesAndTotals(ZUGFeRDFormats format, string seller, string buyer, string charge, string total, string due)
        {
            XDocument doc = Xml(SampleInvoice(), format);

            Assert.Contains("Baumuster AG", Leaves(doc, seller));
            Assert.Contains("Stadt Musterhausen", Leaves(doc, buyer));
            Assert.Equal("991-33333TEST-33", Single(doc, "BuyerReference"));
            // Counted by local name across the whole document, so any other element of that name
            // would also raise the count above the two entries added in SampleInvoice.
            Assert.Equal(2, doc.Descendants().Count(e => e.Name.LocalName == charge));
            // Amounts in the XML use a dot as the decimal separator, so the invariant culture is
            // needed to parse them on machines with a German locale.
            Assert.Equal(95.20m, decimal.Parse(Single(doc, total), System.Globalization.CultureInfo.InvariantCulture));
            // 95.20 minus the gross advance of 47.60 leaves 47.60, so the payable amount happens
            // to equal the deducted advance with these sample values.
            Assert.Equal(47.60m, decimal.Parse(Single(doc, due), System.Globalization.CultureInfo.InvariantCulture));
        }

        // Without a Leitweg-ID the buyer's e-mail address is the buyer's electronic address, also beside a VAT identifier
        [Theory]
        [InlineData(ZUGFeRDFormats.CII, "BuyerTradeParty", "URIID")]
        [InlineData(ZUGFeRDFormats.UBL, "AccountingCustomerParty", "EndpointID")]
        public void BuyerEmailStaysTheElectronicAddressBesideAVatIdentifier(ZUGFeRDFormats format, string buyer, string address)
        {
            XDocument doc = Xml(SampleInvoice(i =>
            {
                // The Leitweg-ID is cleared so that BuyerReference no longer identifies the buyer,
                // and a buyer identifier and a VAT identifier are set beside the e-mail address.
                i.LeitwegID = null; i.BuyerIdentifier = "4000001000005";
                i.BuyerContactEmailAddress = "rechnung@stadt-musterhausen.de"; i.BuyerVATIdentifier = "DE987654321";
            }), format);

            // Only address elements with a schemeID under the buyer are considered, and Single
            // throws on none or several, so the e-mail must be the buyer's only such address.
            XElement endpoint = doc.Descendants().First(e => e.Name.LocalName == buyer).Descendants()
                .Single(e => e.Name.LocalName == address && e.Attribute("schemeID") != null);
            Assert.Equal(("rechnung@stadt-musterhausen.de", "EM"), (endpoint.Value, endpoint.Attribute("schemeID").Value));
        }

        private static XDocument Xml(ExportData data, ZUGFeRDFormats format)
        {
            var xml = new MemoryStream();
            data.ExportDataDescriptor().Save(xml, ZUGFeRDVersion.Version23, Profile.XRechnung, format);
            // Save leaves the stream at its end; without rewinding, XDocument.Load would read
            // nothing and fail.
            xml.Position = 0;
            return XDocument.Load(xml);
        }

        /// <summary>
        /// First throws when the parent is missing; only elements without children are kept, so
        /// container elements add no concatenated text.
        /// </summary>
        private static IEnumerable<string> Leaves(XDocument doc, string parent) =>
            doc.Descendants().First(e => e.Name.LocalName == parent).Descendants().Where(e => !e.HasElements).Select(e => e.Value);

        /// <summary>
        /// Throws when the name occurs zero times or more than once, which makes each call an
        /// assertion of uniqueness too.
        /// </summary>
        private static string Single(XDocument doc, string name) =>
            doc.Descendants().Single(e => e.Name.LocalName == name).Value;

        [Fact]
        public void StandardTemplateRendersTheSampleInvoiceAsPdf()
        {
            TemplateData data = TestDataGenerator.GetSampleTemplateData();
            string path = Path.Combine(Directory.CreateTempSubdirectory("pdf").FullName, "rechnung.pdf");

            // The true argument makes MigraDoc's renderer encode text as Unicode.
            var renderer = new PdfDocumentRenderer(true)
            {
                Document = StandardInvoiceTemplate.BuildDocument(data.GeneralSettings, data.InvoiceData, data.CompanyData,
                    data.ExportInvoiceData, data.AdvancedPaymentData, data.AdditionalChargesData)
            };
            // RenderDocument lays the MigraDoc document out into PdfDocument; saving or counting
            // pages before this would find no rendered pages.
            renderer.RenderDocument();
            renderer.PdfDocument.Save(path);

            Assert.True(renderer.PdfDocument.PageCount >= 1);
            // Every PDF file begins with the %PDF header, so the first four characters show the
            // saved file is a PDF.
            Assert.Equal("%PDF", File.ReadAllText(path)[..4]);
        }
    }
}
