using System.IO;
using System.Text;

namespace ZugferdAddIn.GAEB
{
    // Platform-independent encoding detection for GAEB files
    public class GAEBEncodingDetection
    {
        /// <summary>
        /// Detects the likely encoding of a GAEB file by examining the first 4KB and checking for
        /// German special characters (ä, ö, ü, Ä, Ö, Ü, ß) in common encodings.
        /// </summary>
        public static Encoding DetectEncoding(string filePath)
        {
            // Check for UTF-8 BOM first
            using (var fs = File.OpenRead(filePath))
            {
                // Files shorter than three bytes skip the BOM check and go straight to content
                // analysis.
                if (fs.Length >= 3)
                {
                    byte[] bom = new byte[3];
                    fs.Read(bom, 0, 3);
                    if (bom[0] == 0xEF && bom[1] == 0xBB && bom[2] == 0xBF)
                    {
                        return Encoding.UTF8;  // UTF-8 BOM detected
                    }
                }
            }

            // No BOM - analyze content for German characters
            byte[] buffer = new byte[4096];
            int bytesRead;
            // The file is reopened and read from offset 0, so the scan starts at the first byte;
            // at most 4096 bytes are examined.
            using (var fs = File.OpenRead(filePath))
            {
                bytesRead = fs.Read(buffer, 0, buffer.Length);
            }

            // Count occurrences of German chars in each encoding interpretation
            int utf8Chars = 0;
            int win1252Chars = 0;
            int cp850Chars = 0;

            // One byte can count toward more than one tally, e.g. 0x84 is both a CP850 ä and a
            // UTF-8 continuation byte after 0xC3.
            for (int i = 0; i < bytesRead; i++)
            {
                byte b = buffer[i];

                // Check for CP850 German chars (ä=0x84, ö=0x94, ü=0x81, ß=0xE1)
                if (b == 0x84 || b == 0x94 || b == 0x81 || b == 0xE1)
                {
                    cp850Chars++;
                }

                // Check for Windows-1252 / Latin-1 German chars (ä=228, ö=246, ü=252, ß=223)
                if (b == 0xE4 || b == 0xF6 || b == 0xFC || b == 0xDF)
                {
                    win1252Chars++;
                }

                // Check for UTF-8 multi-byte patterns of German chars (ä = C3 A4, ö = C3 B6, etc.)
                if (i < bytesRead - 1 && (buffer[i] == 0xC3 && buffer[i + 1] >= 0x80 && buffer[i + 1] <= 0xBF))
                {
                    utf8Chars++;
                }
            }

            // Prefer UTF-8 if we found valid multi-byte patterns (unlikely to appear randomly in other encodings)
            if (utf8Chars > win1252Chars && utf8Chars > cp850Chars)
            {
                // UTF-8 must strictly outnumber both other tallies; any tie falls through to the
                // code-page branches.
                return Encoding.UTF8;
            }
            // Prefer Windows-1252 over CP850 if Western chars are dominant
            else if (win1252Chars > cp850Chars)
            {
                // Code pages 1252 and 850 are not built into .NET Core; GetEncoding needs this
                // provider registered first.
                Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
                return Encoding.GetEncoding(1252);
            }
            // Default to CP850
            else
            {
                Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
                // Also reached for an empty file or one with no matching bytes, since all tallies
                // are then zero.
                return Encoding.GetEncoding(850);
            }
        }
    }
}
