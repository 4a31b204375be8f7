/*
 * Reads a GAEB XML file and either merges its prices into an existing document or builds a new
 * GAEBDocument from it. Merging happens only when CheckGAEBType reports ANGEBOTSABGABE or
 * AUFTRAGSERTEILUNG and a baseDoc is passed. In that case each Item is matched to a base item by
 * OZ, its UP/IT values are copied over, and the mutated baseDoc is returned. Otherwise
 * ProcessBoQBody walks the BoQBody tree recursively under a synthetic root group. A counter is
 * shared by ref across that recursion for progress percentages. OZ strings come from the RNoPart
 * chain, with ExtractPosFallback when the chain is empty, and all numbers go through
 * ParseDecimalFlexible.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime;
using System.Xml.Linq;

namespace ZugferdAddIn.GAEB
{
    // GAEB X81 and X83 file parser based on the official XSD schema
    public class GAEBXMLParser : IGAEBXMLParserService, IParserService
    {
        /// <summary>
        /// Parses a GAEB file. For bid or award files with a given baseDoc, the prices are merged into baseDoc.
        /// </summary>
        public GAEBDocument ParseGAEBFile(string filePath, GAEBDocument? baseDoc = null, IProgress<int>? progress = null)
        {
            GAEBDocument doc = new GAEBDocument();
            // The whole file is loaded into memory, and load or XML errors are not caught here, so
            // they reach the caller.
            XDocument xmlDoc = XDocument.Load(filePath);

            // The type decides the branch below; a bid or award file without a baseDoc is parsed
            // as a standalone document.
            var type = GAEBDefinition.CheckGAEBType(filePath);
            doc.GAEBFileType = type;

            // Check Type
            if ((type == GAEBTYPE.ANGEBOTSABGABE || type == GAEBTYPE.AUFTRAGSERTEILUNG) && baseDoc != null)
            {
                // Matching is by local name only, so Items are found whatever XML namespace the
                // file uses, and at any depth.
                var itemElements = xmlDoc.Descendants()
                    .Where(e => e.Name.LocalName == "Item")
                    .ToList();

                // The base tree is flattened once; each lookup below is then a linear search
                // through this list.
                var baseItems = baseDoc.GetAllItems();
                int count = 0;

                foreach (var itemEl in itemElements)
                {
                    // OZ via RNoPart chain (fallback: ExtractPosFallback)
                    string rawOz = BuildPosFromRNoPartChain(itemEl);
                    if (string.IsNullOrWhiteSpace(rawOz))
                        rawOz = ExtractPosFallback(itemEl);

                    // Both the masked and the raw form are compared. The RNoPart chain is already
                    // dotted, while base OZs may follow the mask; for example, raw "0102003" with
                    // lengths [2,2,3] formats to "01.02.003".
                    string oz = baseDoc.FormatOZ(rawOz);

                    // Only the first base item with a matching OZ is updated; duplicates later in
                    // the list are never touched.
                    var targetItem = baseItems.FirstOrDefault(i => i.Ordnungszahl == oz || i.Ordnungszahl == rawOz);
                    if (targetItem != null)
                    {
                        var upElement = itemEl.Elements().FirstOrDefault(e => e.Name.LocalName == "UP");
                        var itElement = itemEl.Elements().FirstOrDefault(e => e.Name.LocalName == "IT");

                        decimal? up = upElement != null ? ParseDecimalFlexible(upElement.Value) : null;
                        decimal? itCalc = itElement != null ? ParseDecimalFlexible(itElement.Value) : null;

                        // A missing or zero UP or IT leaves the base value unchanged, so an empty
                        // bid cannot wipe an existing price.
                        if (up.HasValue && up.Value != 0) targetItem.Preis = up;
                        if (itCalc.HasValue && itCalc.Value != 0) targetItem.Gesamtpreis = itCalc;

                        // Missing values are derived in this order, each only if still null. With
                        // IT 250 and UP 12.5, Menge becomes 20.000, rounded to 3 places. Preis =
                        // IT/Menge is not rounded. With Menge 4 and Preis 2.5, Gesamtpreis becomes
                        // 10.
                        if (!targetItem.Menge.HasValue && targetItem.Preis.HasValue && targetItem.Preis.Value != 0 && targetItem.Gesamtpreis.HasValue)
                            targetItem.Menge = Math.Round(targetItem.Gesamtpreis.Value / targetItem.Preis.Value, 3);
                        if (!targetItem.Preis.HasValue && targetItem.Menge.HasValue && targetItem.Menge.Value != 0 && targetItem.Gesamtpreis.HasValue)
                            targetItem.Preis = targetItem.Gesamtpreis.Value / targetItem.Menge.Value;
                        if (!targetItem.Gesamtpreis.HasValue && targetItem.Menge.HasValue && targetItem.Preis.HasValue)
                            targetItem.Gesamtpreis = targetItem.Menge.Value * targetItem.Preis.Value;
                    }

                    // Every Item counts, matched or not, so the last report is 100. The count is
                    // never zero inside the loop, so the division is always defined. For example,
                    // 3 of 8 reports 37.
                    count++;
                    if (progress != null)
                        progress.Report((count * 100) / itemElements.Count);
                }

                // The base document is changed in place; the same instance is returned.
                return baseDoc;
            }

            // Every category and item of the file hangs below this synthetic root, which is the
            // only top-level group.
            GAEBDocument.GAEBGroup rootGroup = new GAEBDocument.GAEBGroup
            {
                Titel = "Leistungsverzeichnis",
                OZ = "LV",
                ElementType = "root"
            };
            doc.TopLevelGroups.Add(rootGroup);

            // Find Outline / BoQ body
            var boqBody = xmlDoc.Descendants().FirstOrDefault(e => e.Name.LocalName == "BoQBody");

            // Count total items approximately
            int totalItems = xmlDoc.Descendants().Count(e => e.Name.LocalName == "Item" && e.Ancestors().Any(a => a.Name.LocalName == "Itemlist"));
            // totalItems counts only Items under an Itemlist, the same kind ProcessBoQBody visits.
            // The counter is passed by ref so that nested calls keep one running total.
            int counter = 0;

            // Without a BoQBody the result holds just the empty root group.
            if (boqBody != null)
            {
                ProcessBoQBody(boqBody, rootGroup, doc, ref counter, totalItems, progress);
            }

            return doc;
        }

        /// <summary>
        /// Recursive walk over the direct children of one BoQBody: each BoQCtgy becomes a subgroup,
        /// and each Itemlist contributes GAEBItems to parentGroup, in document order.
        /// </summary>
        private void ProcessBoQBody(XElement boqBody, GAEBDocument.GAEBGroup parentGroup, GAEBDocument doc, ref int counter, int totalItems, IProgress<int>? progress)
        {
            if (boqBody == null) return;

            foreach (XElement child in boqBody.Elements())
            {
                if (child.Name.LocalName == "BoQCtgy")
                {
                    // The title is the full text of the first direct LblTx child, or "" when there
                    // is none.
                    var lblTx = child.Elements().FirstOrDefault(e => e.Name.LocalName == "LblTx");
                    string title = lblTx?.Value ?? "";
                    string rNoPart = GetAttr(child, "RNoPart");

                    // The group OZ joins the RNoParts of all enclosing categories, for example
                    // "01.02".
                    var group = new GAEBDocument.GAEBGroup
                    {
                        Titel = title,
                        OZ = BuildPosFromRNoPartChain(child), // Nutzt RNoPart-Kette statt PosNo
                        ElementType = "group",
                    };
                    parentGroup.SubGroups.Add(group);

                    // Only a direct BoQBody child is followed, and the same counter and progress
                    // are passed down.
                    var subBody = child.Elements().FirstOrDefault(e => e.Name.LocalName == "BoQBody");
                    if (subBody != null)
                    {
                        ProcessBoQBody(subBody, group, doc, ref counter, totalItems, progress);
                    }
                }
                else if (child.Name.LocalName == "Itemlist")
                {
                    // Only Items that are direct children of the Itemlist are read.
                    foreach (var itemElement in child.Elements().Where(e => e.Name.LocalName == "Item"))
                    {
                        var qty = itemElement.Elements().FirstOrDefault(e => e.Name.LocalName == "Qty");
                        var qu = itemElement.Elements().FirstOrDefault(e => e.Name.LocalName == "QU");

                        // A missing Qty gives null, but an empty Qty gives 0, because
                        // ParseDecimalFlexible returns 0 for blank input; UP and IT below stay
                        // null when blank.
                        decimal? mVal = qty != null ? ParseDecimalFlexible(qty.Value.Trim()) : null;
                        string unit = (qu?.Value ?? "").Trim();
                        // For example, category RNoParts "01" and "02" with Item RNoPart "0010"
                        // give "01.02.0010".
                        string oz = BuildPosFromRNoPartChain(itemElement);
                        if (string.IsNullOrWhiteSpace(oz))
                            oz = ExtractPosFallback(itemElement);

                        // Texte
                        string shortTxt = ExtractShortText(itemElement);
                        // Texts are searched among all descendants, and the first match anywhere
                        // inside the item is used.
                        string longTxt = ExtractLongText(itemElement);

                        // Preise: UP und IT
                        var upEl = itemElement.Elements().FirstOrDefault(e => e.Name.LocalName == "UP");
                        var itEl = itemElement.Elements().FirstOrDefault(e => e.Name.LocalName == "IT");

                        string upRaw = (upEl?.Value ?? "").Trim();
                        string itRaw = (itEl?.Value ?? "").Trim();

                        decimal? up = null, it = null;

                        if (!string.IsNullOrWhiteSpace(upRaw))
                            up = ParseDecimalFlexible(upRaw);

                        if (!string.IsNullOrWhiteSpace(itRaw))
                            it = ParseDecimalFlexible(itRaw);

                        GAEBItem item = new GAEBItem
                        {
                            Ordnungszahl = oz,
                            Kurztext = shortTxt,
                            Langtext = longTxt,
                            Menge = mVal,
                            Preis = up,
                            Gesamtpreis = it,
                            Einheit = unit
                        };

                        parentGroup.Items.Add(item);
                        counter++;

                        // The totalItems check avoids a division by zero when the file has no
                        // Itemlist items.
                        if (totalItems > 0 && progress != null)
                            progress.Report((counter * 100) / totalItems);
                    }
                }
            }
        }

        // --- Helpers ---
        /// <summary>
        /// Bildet eine konsolidierte Position-Nummer (POS) für ein Item basierend auf der
        /// XML-Struktur (hauptsächlich 'RNoPart' Attribute in Hierarchie).
        /// </summary>
        private static string BuildPosFromRNoPartChain(XElement item)
        {
            // AncestorsAndSelf yields the nearest node first, so the later Reverse puts the
            // outermost category first. Levels with a blank RNoPart are skipped rather than left
            // as empty segments.
            if (item == null) return "";

            // Sammeln relevanten RNoParts von oben nach unten entlang des Ancestor-Axis
            List<string> parts = item.AncestorsAndSelf()
                .Where(n => n.Name.LocalName == "BoQCtgy" || n.Name.LocalName == "Item")
                .Reverse() // Von Root zum Item
                .Select(n => GetAttr(n, "RNoPart"))
                .Where(v => !string.IsNullOrWhiteSpace(v))
                .Select(v => v.Trim())
                .ToList();

            // An empty result tells callers to try ExtractPosFallback.
            if (parts.Count == 0) return "";
            return string.Join(".", parts);
        }
        /// <summary>
        /// Standard-Fallback: sucht OZ/Ordnungszahl/PosNo/Nr etc. ODER prüft, ob Text wie "01" oder "1.2.3" aussieht.
        /// </summary>
        private static string ExtractPosFallback(XElement item)
        {
            if (item == null) return "";

            // Names are compared case-insensitively against elements and attributes in document
            // order. An element's text is checked before its attributes, and the first value that
            // passes LooksLikePos wins.
            string[] keys = { "OZ", "Ordnungszahl", "PosNo", "PositionNo", "PositionNumber", "ItemNo", "ItemNumber", "Nr", "No", "Number" };

            foreach (var el in item.DescendantsAndSelf())
            {
                if (keys.Any(n => string.Equals(n, el.Name.LocalName, StringComparison.OrdinalIgnoreCase)))
                {
                    var v1 = (el.Value ?? "").Trim();
                    // An element's Value includes the text of all its descendants, so a nested
                    // element can make this fail.
                    if (LooksLikePos(v1)) return CleanOZ(v1);
                }
                foreach (var a in el.Attributes())
                {
                    if (keys.Any(n => string.Equals(n, a.Name.LocalName, StringComparison.OrdinalIgnoreCase)))
                    {
                        var v2 = (a.Value ?? "").Trim();
                        if (LooksLikePos(v2)) return CleanOZ(v2);
                    }
                }
            }

            return "";
        }
        /// <summary>
        /// Accepts digit groups separated by single dots, with one optional trailing dot: "1.2.3"
        /// and "01." pass, while "1..2" and "A1" fail.
        /// </summary>
        private static bool LooksLikePos(string v)
        {
            if (string.IsNullOrWhiteSpace(v)) return false;
            v = v.Trim();

            // akzeptiert auch Enden mit Punkt (Altbestände)
            return System.Text.RegularExpressions.Regex.IsMatch(v, @"^\d+(\.\d+)*\.?$");
        }
        /// <summary>
        /// Removes every trailing dot, so "1.2." and "1.2.." both become "1.2".
        /// </summary>
        private static string CleanOZ(string s)
        {
            if (string.IsNullOrWhiteSpace(s)) return "";
            s = s.Trim();

            // trailing dot weg
            while (s.EndsWith(".", StringComparison.Ordinal))
                s = s.Substring(0, s.Length - 1);

            return s.Trim();
        }

        /// <summary>
        /// Extracts short text from <see cref="XElement"/> containing element name "OutlTxt" or "TextOutlTxt".
        /// </summary>
        private static string ExtractShortText(XElement scope)
        {
            // OutlTxt is preferred over TextOutlTxt. Value joins all nested text nodes without
            // separators, and "" is returned when neither element exists.
            if (scope == null) return "";
            var outl = scope.Descendants().FirstOrDefault(e => e.Name.LocalName == "OutlTxt")?.Value;
            if (outl == null)
                outl = scope.Descendants().FirstOrDefault(e => e.Name.LocalName == "TextOutlTxt")?.Value;
            return outl ?? "";
        }

        /// <summary>
        /// Extracts long text from <see cref="XElement"/> containing element name "DetailTxt" or "TextDetailTxt".
        /// </summary>
        private static string ExtractLongText(XElement scope)
        {
            if (scope == null) return "";
            var detail = scope.Descendants().FirstOrDefault(e => e.Name.LocalName == "DetailTxt")?.Value;
            if (detail == null)
                detail = scope.Descendants().FirstOrDefault(e => e.Name.LocalName == "TextDetailTxt")?.Value;
            return detail ?? "";
        }

        /// <summary>
        /// Matches the attribute's local name case-insensitively, and returns the trimmed value or
        /// "" when absent.
        /// </summary>
        private static string GetAttr(XElement el, string name)
        {
            if (el == null) return "";
            var attr = el.Attributes().FirstOrDefault(x => string.Equals(x.Name.LocalName, name, StringComparison.OrdinalIgnoreCase));
            return (attr?.Value ?? "").Trim();
        }

        /// <summary>
        /// Konvertiert Strings in Dezimalzahlen, wobei es Punkte und Komma unterstützt.
        /// </summary>
        /// <param name="input">Eingabe-String.</param>
        /// <returns>Wert in Dezimalzahl-Repräsentation.</returns>
        private static decimal ParseDecimalFlexible(string input)
        {
            // Blank input returns 0, so callers cannot tell it apart from a real zero.
            if (string.IsNullOrWhiteSpace(input))
                return 0m;

            // Spaces are removed first, so "1 234,5" is parsed like "1234,5".
            string s = input.Trim().Replace(" ", "");

            // 1) Punkt-Format parsen (ohne Tausender-Trennzeichen)
            if (decimal.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var v1))
                return v1;

            // 2) Deutsches Parsing mit de-DE
            if (decimal.TryParse(s, NumberStyles.Any, CultureInfo.GetCultureInfo("de-DE"), out var v2))
                return v2;

            // 3) Manuell Tausender-Trennzeichen entfernen wenn nötig
            int lastComma = s.LastIndexOf(',');
            // Only strings rejected by both culture parses get here. Invariant parsing comes
            // first, so "1.234" means 1.234, never 1234.
            int lastDot = s.LastIndexOf('.');

            // Whichever separator comes last is taken as the decimal point, and the other is
            // dropped: "1,234,567.89" becomes "1234567.89".
            if (lastComma >= 0 && lastDot >= 0)
            {
                if (lastComma > lastDot)
                {
                    // Format: 1.234,56 (deutsch) → entfernen . und , zu .
                    s = s.Replace(".", "");
                    s = s.Replace(',', '.');
                }
                else
                {
                    // Format: 1,234,567.89 (englisch) → entfernen , und erhalten .
                    s = s.Replace(",", "");
                    // s bleibt mit Punkt, ist ready
                }
            }
            else if (lastComma >= 0)
            {
                // Beispiel: 3500,00 → => 3500.00
                s = s.Replace(".", "");
                // With only commas, the comma is the decimal point, for example "3500,00" becomes
                // "3500.00".
                s = s.Replace(',', '.');
            }
            else if (s.Count(c => c == '.') > 1)
            {
                // Beispiel: 1.234.567 → => 1234567
                s = s.Replace(".", "");
            }

            // 4) Finaler Parse mit Invariant
            if (decimal.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out var v3))
                return v3;

            // Anything still unparseable yields 0 instead of an exception.
            return 0m;
        }

        /// <summary>
        /// Converts CR and CRLF to LF and tabs to spaces, collapses runs of spaces per line and
        /// trims line ends, then joins with Environment.NewLine. For example, "a\t b  \r\nc"
        /// becomes "a b", a newline, then "c".
        /// </summary>
        private static string NormalizeWs(string? s)
        {
            if (string.IsNullOrWhiteSpace(s)) return "";
            // Normalize stray whitespace and stray trailing spaces
            s = s.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\t", " ");
            // collapse spaces
            var lines = s.Split('\n').Select(l => System.Text.RegularExpressions.Regex.Replace(l, @"[ ]{2,}", " ").TrimEnd());
            return string.Join(Environment.NewLine, lines).Trim();
        }
    }
}
