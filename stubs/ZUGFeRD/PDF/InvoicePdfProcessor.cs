// Replaces ZUGFeRD-csharp (s2industries.ZUGFeRD.PDF), which is not served.
// Embeds the CII of an invoice into a copy of a PDF as PDF/A-3 attachment "factur-x.xml"
// (/AF, /AFRelationship, MIME subtype, output intent, Factur-X XMP metadata). Uses PDFsharp 6.2.4 (MIT).

using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace s2industries.ZUGFeRD.PDF
{
    public static class InvoicePdfProcessor
    {
        public const string AttachmentName = "factur-x.xml";
        private const string FxNamespace = "urn:factur-x:pdfa:CrossIndustryDocument:invoice:1p0#";

        /// <summary>Writes <paramref name="pdfSourcePath"/> with the descriptor's XML attached to <paramref name="targetPath"/>.</summary>
        public static void SaveToPdf(string targetPath, ZUGFeRDVersion version, Profile profile, ZUGFeRDFormats format,
            string pdfSourcePath, InvoiceDescriptor descriptor, string password = null)
        {
            if (format != ZUGFeRDFormats.CII)
                throw new NotSupportedException("In ein ZUGFeRD-/Factur-X-PDF kann nur CII eingebettet werden.");
            byte[] xml;
            using (var ms = new MemoryStream())
            {
                descriptor.Save(ms, version, profile, format);
                xml = ms.ToArray();
            }
            byte[] pdf;
            using (var source = File.OpenRead(pdfSourcePath))
                pdf = Attach(source, xml, profile, password);
            File.WriteAllBytes(targetPath, pdf);
        }

        private static byte[] Attach(Stream source, byte[] xml, Profile profile, string password)
        {
            using PdfDocument doc = password == null
                ? PdfReader.Open(source, PdfDocumentOpenMode.Modify)
                : PdfReader.Open(source, password, PdfDocumentOpenMode.Modify);
            if (doc.Version < 17) doc.Version = 17; // PDF/A-3 is based on PDF 1.7
            var catalog = doc.Internals.Catalog;
            string now = DateTime.Now.ToString("'D:'yyyyMMddHHmmss");

            var file = Stream(doc, xml);
            file.Elements.SetName("/Type", "/EmbeddedFile");
            file.Elements["/Subtype"] = new PdfName("/text/xml");
            var param = new PdfDictionary(doc);
            param.Elements["/Size"] = new PdfInteger(xml.Length);
            param.Elements["/ModDate"] = new PdfString(now);
            file.Elements["/Params"] = param;

            var spec = new PdfDictionary(doc);
            doc.Internals.AddObject(spec);
            spec.Elements.SetName("/Type", "/Filespec");
            spec.Elements["/F"] = new PdfString(AttachmentName);
            spec.Elements["/UF"] = new PdfString(AttachmentName);
            spec.Elements["/Desc"] = new PdfString("Factur-X Invoice");
            // Factur-X: MINIMUM and BASIC WL carry data only, the other profiles an alternative of the visible invoice
            spec.Elements.SetName("/AFRelationship", profile is Profile.Minimum or Profile.BasicWL ? "/Data" : "/Alternative");
            var ef = new PdfDictionary(doc);
            ef.Elements.SetReference("/F", file);
            ef.Elements.SetReference("/UF", file);
            spec.Elements["/EF"] = ef;

            // catalog /Names /EmbeddedFiles: keep other attachments, replace an older factur-x.xml
            var names = catalog.Elements.GetDictionary("/Names");
            if (names == null) { names = new PdfDictionary(doc); catalog.Elements["/Names"] = names; }
            var pairs = new List<(string Name, PdfItem Spec)>();
            var old = names.Elements.GetDictionary("/EmbeddedFiles")?.Elements.GetArray("/Names");
            for (int i = 0; old != null && i + 1 < old.Elements.Count; i += 2)
            {
                string name = (old.Elements[i] as PdfString)?.Value;
                if (name != AttachmentName) pairs.Add((name, old.Elements[i + 1]));
            }
            pairs.Add((AttachmentName, spec.Reference));
            var tree = new PdfArray(doc);
            foreach (var p in pairs.OrderBy(p => p.Name, StringComparer.Ordinal))
            {
                tree.Elements.Add(new PdfString(p.Name ?? ""));
                tree.Elements.Add(p.Spec);
            }
            var embedded = new PdfDictionary(doc);
            embedded.Elements["/Names"] = tree;
            names.Elements["/EmbeddedFiles"] = embedded;

            var af = new PdfArray(doc);
            var oldAf = catalog.Elements.GetArray("/AF");
            for (int i = 0; oldAf != null && i < oldAf.Elements.Count; i++)
                if (oldAf.Elements.GetDictionary(i)?.Elements.GetString("/F") != AttachmentName) af.Elements.Add(oldAf.Elements[i]);
            af.Elements.Add(spec.Reference);
            catalog.Elements["/AF"] = af;

            AddOutputIntent(doc);

            using var ms = new MemoryStream();
            doc.Save(ms, false);
            return ReplaceXmp(ms.ToArray(), xmp => FacturXXmp(xmp, profile));
        }

        private static PdfDictionary Stream(PdfDocument doc, byte[] data)
        {
            using var zipped = new MemoryStream();
            using (var z = new ZLibStream(zipped, CompressionLevel.Optimal, true)) z.Write(data);
            var dict = new PdfDictionary(doc);
            dict.CreateStream(zipped.ToArray());
            dict.Elements.SetName("/Filter", "/FlateDecode");
            doc.Internals.AddObject(dict);
            return dict;
        }

        /// <summary>sRGB output intent (PDF/A), from the ICC profile PDFsharp ships.</summary>
        private static void AddOutputIntent(PdfDocument doc)
        {
            var catalog = doc.Internals.Catalog;
            if (catalog.Elements["/OutputIntents"] != null) return;
            using var icc = typeof(PdfDocument).Assembly.GetManifestResourceStream("PdfSharp.Resources.sRGB2014.icc");
            if (icc == null) return;
            using var buffer = new MemoryStream();
            icc.CopyTo(buffer);
            var profile = Stream(doc, buffer.ToArray());
            profile.Elements["/N"] = new PdfInteger(3);
            var intent = new PdfDictionary(doc);
            intent.Elements.SetName("/Type", "/OutputIntent");
            intent.Elements.SetName("/S", "/GTS_PDFA1");
            intent.Elements["/OutputConditionIdentifier"] = new PdfString("sRGB IEC61966-2.1");
            intent.Elements["/Info"] = new PdfString("sRGB IEC61966-2.1");
            intent.Elements.SetReference("/DestOutputProfile", profile);
            var intents = new PdfArray(doc);
            intents.Elements.Add(intent);
            catalog.Elements["/OutputIntents"] = intents;
        }

        /// <summary>Adds PDF/A-3 identification and the Factur-X extension schema to the XMP PDFsharp wrote.</summary>
        private static string FacturXXmp(string xmp, Profile profile)
        {
            XNamespace rdf = "http://www.w3.org/1999/02/22-rdf-syntax-ns#", pdfaid = "http://www.aiim.org/pdfa/ns/id/", fx = FxNamespace;
            XNamespace ext = "http://www.aiim.org/pdfa/ns/extension/", schema = "http://www.aiim.org/pdfa/ns/schema#", prop = "http://www.aiim.org/pdfa/ns/property#";
            var meta = XDocument.Parse(xmp).Root;
            var rdfRoot = meta.Name.LocalName == "RDF" ? meta : meta.Element(rdf + "RDF");
            rdfRoot.Elements(rdf + "Description").Where(d => d.Elements().Any(e => e.Name.Namespace == pdfaid || e.Name.Namespace == fx)).Remove();
            string level = profile switch
            {
                Profile.Minimum => "MINIMUM", Profile.BasicWL => "BASIC WL", Profile.Basic => "BASIC",
                Profile.Extended => "EXTENDED", Profile.XRechnung => "XRECHNUNG", _ => "EN 16931"
            };
            XElement Property(string name, string description) => new XElement(rdf + "li", new XAttribute(rdf + "parseType", "Resource"),
                new XElement(prop + "name", name), new XElement(prop + "valueType", "Text"),
                new XElement(prop + "category", "external"), new XElement(prop + "description", description));
            rdfRoot.Add(
                new XElement(rdf + "Description", new XAttribute(rdf + "about", ""), new XAttribute(XNamespace.Xmlns + "pdfaid", pdfaid),
                    new XElement(pdfaid + "part", "3"), new XElement(pdfaid + "conformance", "B")),
                new XElement(rdf + "Description", new XAttribute(rdf + "about", ""), new XAttribute(XNamespace.Xmlns + "fx", fx),
                    new XElement(fx + "DocumentType", "INVOICE"), new XElement(fx + "DocumentFileName", AttachmentName),
                    new XElement(fx + "Version", "1.0"), new XElement(fx + "ConformanceLevel", level)),
                new XElement(rdf + "Description", new XAttribute(rdf + "about", ""), new XAttribute(XNamespace.Xmlns + "pdfaExtension", ext),
                    new XAttribute(XNamespace.Xmlns + "pdfaSchema", schema), new XAttribute(XNamespace.Xmlns + "pdfaProperty", prop),
                    new XElement(ext + "schemas", new XElement(rdf + "Bag", new XElement(rdf + "li", new XAttribute(rdf + "parseType", "Resource"),
                        new XElement(schema + "schema", "Factur-X PDFA Extension Schema"),
                        new XElement(schema + "namespaceURI", FxNamespace), new XElement(schema + "prefix", "fx"),
                        new XElement(schema + "property", new XElement(rdf + "Seq",
                            Property("DocumentFileName", "The name of the embedded XML document"),
                            Property("DocumentType", "The type of the hybrid document in capital letters, e.g. INVOICE or ORDER"),
                            Property("Version", "The actual version of the standard applying to the embedded XML document"),
                            Property("ConformanceLevel", "The conformance level of the embedded XML document"))))))));
            return "<?xpacket begin=\"\uFEFF\" id=\"W5M0MpCehiHzreSzNTczkc9d\"?>\n" + meta.ToString() + "\n<?xpacket end=\"w\"?>";
        }

        /// <summary>
        /// PDFsharp writes its own XMP on every save. This replaces that metadata stream in the saved file and
        /// moves the cross-reference offsets behind it accordingly.
        /// </summary>
        private static byte[] ReplaceXmp(byte[] pdf, Func<string, string> change)
        {
            var latin = Encoding.Latin1;
            string s = latin.GetString(pdf);
            int startxref = s.LastIndexOf("startxref", StringComparison.Ordinal);
            int xref = int.Parse(Regex.Match(s.Substring(startxref + 9), @"\d+").Value);
            if (string.CompareOrdinal(s, xref, "xref", 0, 4) != 0)
                throw new InvalidDataException("Unerwarteter Aufbau der PDF-Querverweistabelle.");

            // entries of the classic cross-reference table: object number -> (position of the entry, offset)
            var entries = new Dictionary<int, (int Pos, int Offset)>();
            int trailer = s.IndexOf("trailer", xref, StringComparison.Ordinal);
            int first = 0, index = 0;
            foreach (Match m in Regex.Matches(s.Substring(xref + 4, trailer - xref - 4), @"(\d+) (\d+)( [nf])?"))
            {
                if (!m.Groups[3].Success) { first = int.Parse(m.Groups[1].Value); index = 0; continue; }
                if (m.Groups[3].Value == " n") entries[first + index] = (xref + 4 + m.Index, int.Parse(m.Groups[1].Value));
                index++;
            }
            int root = int.Parse(Regex.Match(s.Substring(trailer), @"/Root\s+(\d+)").Groups[1].Value);
            int rootEnd = s.IndexOf("endobj", entries[root].Offset, StringComparison.Ordinal);
            int meta = int.Parse(Regex.Match(s.Substring(entries[root].Offset, rootEnd - entries[root].Offset), @"/Metadata\s+(\d+)").Groups[1].Value);

            int objStart = entries[meta].Offset;
            int objEnd = s.IndexOf("endobj", objStart, StringComparison.Ordinal) + "endobj".Length;
            int dataStart = s.IndexOf("stream", objStart, StringComparison.Ordinal) + "stream".Length;
            dataStart += s[dataStart] == '\r' ? 2 : 1;
            int dataEnd = s.LastIndexOf("endstream", objEnd, StringComparison.Ordinal);
            string xmp = Encoding.UTF8.GetString(pdf, dataStart, dataEnd - dataStart).Trim();

            byte[] data = Encoding.UTF8.GetBytes(change(xmp));
            byte[] obj = Concat(latin.GetBytes($"{meta} 0 obj\n<</Type/Metadata/Subtype/XML/Length {data.Length}>>\nstream\n"),
                data, latin.GetBytes("\nendstream\nendobj"));
            int delta = obj.Length - (objEnd - objStart);

            var tail = new StringBuilder(s.Substring(xref));
            foreach (var e in entries.Values.Where(e => e.Offset > objStart))
                tail.Remove(e.Pos - xref, 10).Insert(e.Pos - xref, (e.Offset + delta).ToString("D10"));
            string t = tail.ToString();
            int sx = t.LastIndexOf("startxref", StringComparison.Ordinal);
            t = t.Substring(0, sx) + Regex.Replace(t.Substring(sx), @"\d+", (xref + delta).ToString(), RegexOptions.None, TimeSpan.FromSeconds(1));
            return Concat(pdf[..objStart], obj, pdf[objEnd..xref], latin.GetBytes(t));
        }

        private static byte[] Concat(params byte[][] parts)
        {
            var result = new byte[parts.Sum(p => p.Length)];
            int pos = 0;
            foreach (var p in parts) { p.CopyTo(result, pos); pos += p.Length; }
            return result;
        }
    }
}
