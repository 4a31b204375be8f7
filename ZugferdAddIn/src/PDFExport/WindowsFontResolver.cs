/*
 * Lets PdfSharpCore load fonts from the Windows fonts folder. ResolveTypeface turns a family name
 * and bold/italic flags into a TrueType file name, which PdfSharpCore then passes back to GetFont
 * as the face name to read the bytes. Unknown families map to the matching Arial file, and GetFont
 * falls back to arial.ttf when the named file is absent.
 */
using PdfSharpCore.Fonts;
using System;
using System.IO;

namespace ZugferdAddIn.PDFExport.services
{
    public class WindowsFontResolver : IFontResolver
    {
        public string DefaultFontName => "Arial";

        /// <summary>
        /// Reads the whole file on every call; if arial.ttf is also absent, File.ReadAllBytes
        /// throws FileNotFoundException.
        /// </summary>
        public byte[] GetFont(string faceName)
        {
            var fontsDir = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
            var path = Path.Combine(fontsDir, faceName);
            return File.Exists(path)
                ? File.ReadAllBytes(path)
                : File.ReadAllBytes(Path.Combine(fontsDir, "arial.ttf"));
        }

        /// <summary>
        /// Matching ignores case via ToLowerInvariant, e.g. "Times New Roman" with bold and italic
        /// gives "timesbi.ttf". Tahoma has no italic entry, so italic requests get the upright
        /// file.
        /// </summary>
        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            string key = familyName.ToLowerInvariant() switch
            {
                "arial" => isBold ? (isItalic ? "arialbi.ttf" : "arialbd.ttf")
                                  : (isItalic ? "ariali.ttf" : "arial.ttf"),
                "times new roman" => isBold ? (isItalic ? "timesbi.ttf" : "timesbd.ttf")
                                             : (isItalic ? "timesi.ttf" : "times.ttf"),
                "courier new" => isBold ? (isItalic ? "courbi.ttf" : "courbd.ttf")
                                        : (isItalic ? "couri.ttf" : "cour.ttf"),
                "calibri" => isBold ? (isItalic ? "calibriz.ttf" : "calibrib.ttf")
                                    : (isItalic ? "calibrii.ttf" : "calibri.ttf"),
                "segoe ui" => isBold ? (isItalic ? "segoeuiz.ttf" : "segoeuib.ttf")
                                     : (isItalic ? "segoeuii.ttf" : "segoeui.ttf"),
                "consolas" => isBold ? (isItalic ? "consolaz.ttf" : "consolab.ttf")
                                     : (isItalic ? "consolai.ttf" : "consola.ttf"),
                "verdana" => isBold ? (isItalic ? "verdanaz.ttf" : "verdanab.ttf")
                                    : (isItalic ? "verdanai.ttf" : "verdana.ttf"),
                "georgia" => isBold ? (isItalic ? "georgiaz.ttf" : "georgiab.ttf")
                                    : (isItalic ? "georgiai.ttf" : "georgia.ttf"),
                "trebuchet ms" => isBold ? (isItalic ? "trebucbi.ttf" : "trebucbd.ttf")
                                         : (isItalic ? "trebucit.ttf" : "trebuc.ttf"),
                "palatino linotype" => isBold ? (isItalic ? "palabi.ttf" : "palab.ttf")
                                              : (isItalic ? "palai.ttf" : "pala.ttf"),
                "constantia" => isBold ? (isItalic ? "constanz.ttf" : "constanb.ttf")
                                       : (isItalic ? "constani.ttf" : "constan.ttf"),
                "century gothic" => isBold ? (isItalic ? "gothicbi.ttf" : "gothicb.ttf")
                                           : (isItalic ? "gothici.ttf" : "gothic.ttf"),
                "corbel" => isBold ? (isItalic ? "corbelz.ttf" : "corbelb.ttf")
                                   : (isItalic ? "corbeli.ttf" : "corbel.ttf"),
                "candara" => isBold ? (isItalic ? "candaraz.ttf" : "candarab.ttf")
                                    : (isItalic ? "candarai.ttf" : "candara.ttf"),
                "tahoma" => isBold ? "tahomabd.ttf" : "tahoma.ttf",
                _ => isBold ? (isItalic ? "arialbi.ttf" : "arialbd.ttf")
                            : (isItalic ? "ariali.ttf" : "arial.ttf")
            };
            // The file name serves as the face key, which is the faceName GetFont later receives.
            return new FontResolverInfo(key);
        }
    }
}
