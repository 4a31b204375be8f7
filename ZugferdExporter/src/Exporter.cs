using System;
using System.IO;
using s2industries.ZUGFeRD;
using s2industries.ZUGFeRD.PDF;

namespace ZugferdExporter {
    public class Exporter {
        /// <summary>
        /// Strips surrounding double quotes from all three paths, checks that both inputs exist,
        /// then loads the invoice XML and saves it with the base PDF into the target PDF as ZUGFeRD
        /// 2.3 CII, using the profile read from the XML.
        /// </summary>
        public void Export(string basisPdfPath, string xmlPath, string targetPdfPath) {
            // Pfade bereinigen
            basisPdfPath = basisPdfPath.Trim('"');
            xmlPath = xmlPath.Trim('"');
            targetPdfPath = targetPdfPath.Trim('"');

            // A missing input is only reported on stderr, and the method returns normally without
            // writing the target.
            if (!File.Exists(basisPdfPath)) {
                Console.Error.WriteLine($"FEHLER: Basis-PDF nicht gefunden! Gesuchter Pfad: [{basisPdfPath}]");
                return;
            }
            if (!File.Exists(xmlPath)) {
                Console.Error.WriteLine($"FEHLER: XML nicht gefunden! Gesuchter Pfad: [{xmlPath}]");
                return;
            }

            // Exceptions from loading or saving, such as unreadable XML, are caught and printed
            // with their stack trace rather than passed to the caller.
            try {
                // Profil und Inhalt direkt aus Datei extrahieren
                var descriptor = InvoiceDescriptor.Load(xmlPath);
                
                // Zuerst ZUGFeRD-Version, dann das Profil aus der XML
                InvoicePdfProcessor.SaveToPdf(
                    targetPdfPath,
                    ZUGFeRDVersion.Version23, // 2.3
                    descriptor.Profile,
                    ZUGFeRDFormats.CII,
                    basisPdfPath,
                    descriptor,
                    null
                );
                // Reached only when SaveToPdf returned without throwing.
                Console.WriteLine("Erfolg!");
            } catch (Exception ex) {
                Console.Error.WriteLine("Absturz in ZUGFeRD: " + ex.ToString());
            }
        }
    }
}
