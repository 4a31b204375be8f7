/*
 * Tests the exporter that combines a basis PDF and a ZUGFeRD invoice XML into a target PDF. Each
 * test works in its own temporary directory. SampleInvoice builds an invoice that is saved as CII
 * XML, MakeBasisPdf draws a one-page PDF, and Run calls Export while capturing standard error, so
 * a test can read both the written file and any reported text. The success test follows the
 * embedded-file name tree, the associated-file array and the XMP metadata of the result. The
 * theory checks that a missing input gives an error message and leaves no target file.
 */
using System.Xml.Linq;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using s2industries.ZUGFeRD;
using Xunit;

namespace ZugferdAddIn.Tests
{
    /// <summary>The exporter tool (ZugferdExporter) and the ZUGFeRD replacement it runs on.</summary>
    public class ExporterTests : IDisposable
    {
        /// <summary>
        /// xUnit creates one instance per test, so each test gets a fresh directory; Dispose
        /// deletes it recursively together with everything written into it.
        /// </summary>
        private readonly string _dir = Directory.CreateTempSubdirectory("exporter").FullName;

        public void Dispose() => Directory.Delete(_dir, true);

        /// <summary>
        /// The amounts agree with each other: 50 units at 10 give 500 net, 19 % of 500 gives 95
        /// tax, and 500 + 95 gives the 595 grand total and amount due.
        /// </summary>
        private static InvoiceDescriptor SampleInvoice()
        {
            var d = InvoiceDescriptor.CreateInvoice("R-2026-042", new DateTime(2026, 3, 2), CurrencyCodes.EUR, "R-2026-042");
            d.SetSeller(name: "Baumuster AG", postcode: "80331", city: "München", street: "Entwicklerweg 42", country: CountryCodes.DE,
                id: null, globalID: null, legalOrganisation: null, description: null, countrySubdivisionName: null);
            d.SetBuyer(name: "Stadt Musterhausen", postcode: "12345", city: "Musterhausen", street: "Rathausplatz 1", country: CountryCodes.DE,
                id: null, globalID: null, contact: null, legalOrganisation: null, countrySubdivisionName: null, lineOne: null);
            d.AddTradeLineItem("1", "Mauerwerk", 50m, QuantityCodes.MTK, "Kalksandstein", 1m, 50m, 10m, 500m, TaxTypes.VAT, TaxCategoryCodes.S, 19m,
                null, null, null, null, null, null, null, null, null, null, null);
            // The single tax entry repeats the line's basis of 500 and rate of 19, so the tax
            // entries add up to taxBasisAmount and taxTotalAmount in SetTotals.
            d.AddApplicableTradeTax(500m, 19m, 95m, TaxTypes.VAT, TaxCategoryCodes.S, null, null, null);
            d.SetTotals(lineTotalAmount: 500m, chargeTotalAmount: 0m, allowanceTotalAmount: 0m, taxBasisAmount: 500m, taxTotalAmount: 95m,
                grandTotalAmount: 595m, totalPrepaidAmount: 0m, duePayableAmount: 595m, roundingAmount: 0m);
            return d;
        }

        /// <summary>
        /// The file name is fixed, so a second call in the same test overwrites the same basis.pdf;
        /// the rectangle only gives the page some content.
        /// </summary>
        private string MakeBasisPdf()
        {
            string path = Path.Combine(_dir, "basis.pdf");
            using var doc = new PdfDocument();
            using (var gfx = XGraphics.FromPdfPage(doc.AddPage()))
                gfx.DrawRectangle(XBrushes.SteelBlue, 50, 50, 200, 80);
            doc.Save(path);
            return path;
        }

        /// <summary>
        /// Console.Error is swapped for a StringWriter and restored in finally, even when Export
        /// throws; the returned text is whatever the exporter wrote to standard error, and it is
        /// empty when nothing was written.
        /// </summary>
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

            // An empty error text is the success condition; the basis PDF is created inside the
            // call.
            Assert.Equal("", Run(MakeBasisPdf(), xml, target));

            using PdfDocument pdf = PdfReader.Open(target, PdfDocumentOpenMode.Import);
            // The catalog holds both the embedded-files name tree and the /AF array, and the XML
            // must be reachable through each of them.
            PdfDictionary catalog = pdf.Internals.Catalog;
            // A name tree's /Names array alternates key and value, so index 0 is the file name and
            // index 1 its file specification.
            PdfArray names = catalog.Elements.GetDictionary("/Names").Elements.GetDictionary("/EmbeddedFiles").Elements.GetArray("/Names");
            Assert.Equal("factur-x.xml", ((PdfString)names.Elements[0]).Value);
            PdfDictionary spec = names.Elements.GetDictionary(1);
            Assert.Equal("/Alternative", spec.Elements.GetName("/AFRelationship"));
            // Assert.Same requires /AF to point at the same file specification object as the name
            // tree, not at a second one.
            Assert.Same(spec, catalog.Elements.GetArray("/AF").Elements.GetDictionary(0));
            PdfDictionary file = spec.Elements.GetDictionary("/EF").Elements.GetDictionary("/F");
            Assert.Equal("/text/xml", file.Elements.GetName("/Subtype"));
            // UnfilteredValue gives the decoded stream bytes, so the comparison holds whatever
            // filter the stream was written with.
            Assert.Equal(File.ReadAllBytes(xml), file.Stream.UnfilteredValue);

            // The metadata stream is read as UTF-8 text; EN 16931 is the conformance level that
            // matches the Comfort profile the XML was saved with.
            string xmp = System.Text.Encoding.UTF8.GetString(catalog.Elements.GetDictionary("/Metadata").Stream.Value);
            Assert.Contains("<pdfaid:part>3</pdfaid:part>", xmp);
            Assert.Contains("<fx:ConformanceLevel>EN 16931</fx:ConformanceLevel>", xmp);
        }

        [Theory]
        [InlineData(false, true, "FEHLER: Basis-PDF nicht gefunden!")]
        [InlineData(true, false, "FEHLER: XML nicht gefunden!")]
        public void ExportWithMissingInputReportsErrorAndWritesNoFile(bool withPdf, bool withXml, string message)
        {
            // When withPdf is false, the basis path names a file that is never written into the
            // directory.
            string basis = withPdf ? MakeBasisPdf() : Path.Combine(_dir, "fehlt.pdf");
            string xml = Path.Combine(_dir, "rechnung.xml"), target = Path.Combine(_dir, "rechnung.pdf");
            if (withXml) SampleInvoice().Save(xml, ZUGFeRDVersion.Version23, Profile.Comfort, ZUGFeRDFormats.CII);

            // Contains rather than Equal, since the captured text may hold more than the message.
            Assert.Contains(message, Run(basis, xml, target));
            Assert.False(File.Exists(target));
        }
    }
}
