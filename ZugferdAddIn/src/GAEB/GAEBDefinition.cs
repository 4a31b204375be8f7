/*
 * Picks the parser for a GAEB file by sniffing its first lines and forwards the call, with the
 * base document and progress, to the injected GAEB2000, GAEB90 or XML parser; a separate helper
 * maps the file extension to the exchange phase.
 */
#nullable enable
using System;
using System.IO;
using System.Linq;

namespace ZugferdAddIn.GAEB
{
    public class GAEBDefinition : IParserService
    {
        private readonly IGAEB2000ParserService _gaeb2000Parser;
        private readonly IGAEB90ParserService _gaeb90Parser;
        private readonly IGAEBXMLParserService _gaebXMLParser;

        public GAEBDefinition(
            IGAEB2000ParserService gaeb2000Parser,
            IGAEB90ParserService gaeb90Parser,
            IGAEBXMLParserService gaebXMLParser)
        {
            _gaeb2000Parser = gaeb2000Parser;
            _gaeb90Parser = gaeb90Parser;
            _gaebXMLParser = gaebXMLParser;
        }

        public GAEBDocument ParseGAEBFile(string filePath, GAEBDocument? baseDoc = null, IProgress<int>? progress = null)
        {
            var checkResult = CheckGAEBVersion(filePath);
            switch (checkResult)
            {
                case GAEBVersion.GAEB2000: return _gaeb2000Parser.ParseGAEBFile(filePath, baseDoc, progress);
                case GAEBVersion.GAEB90: return _gaeb90Parser.ParseGAEBFile(filePath, baseDoc, progress);
                case GAEBVersion.GAEBXML: return _gaebXMLParser.ParseGAEBFile(filePath, baseDoc, progress);
                default: throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Scans up to 20 lines in order and returns at the first line containing "#begin"
        /// (GAEB2000) or "&lt;?xml" (XML), checking "#begin" first within a line. Anything else, an
        /// empty file included, counts as GAEB90, and a missing path throws FileNotFoundException.
        /// </summary>
        public static GAEBVersion CheckGAEBVersion(string filePath)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException(filePath);
            }
            string[] lines = File.ReadLines(filePath).Take(20).ToArray();
            foreach (var line in lines)
            {
                if (line.Contains("#begin"))
                {
                    return GAEBVersion.GAEB2000;
                }

                if (line.Contains("<?xml"))
                {
                    return GAEBVersion.GAEBXML;
                }
            }

            return GAEBVersion.GAEB90;
        }

        /// <summary>
        /// Unlike CheckGAEBVersion, this returns NONE for a missing file. The lowercased extension
        /// is tested for 83, then 84, then 86, so ".x84" gives ANGEBOTSABGABE, and an extension
        /// without these digits gives NONE.
        /// </summary>
        public static GAEBTYPE CheckGAEBType(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return GAEBTYPE.NONE;
            }

            string extension = Path.GetExtension(filePath).ToLower();
            var isAngebotsaufforderung = extension.Contains("83");
            var isAngebotsabgabe = extension.Contains("84");
            var isAuftragserteilung = extension.Contains("86");
            return isAngebotsaufforderung ? GAEBTYPE.ANGEBOTSAUFFORDERUNG :
                isAngebotsabgabe ? GAEBTYPE.ANGEBOTSABGABE :
                isAuftragserteilung ? GAEBTYPE.AUFTRAGSERTEILUNG :
                GAEBTYPE.NONE;
        }
    }
}
