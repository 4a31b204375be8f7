/*
 * Reads a fixed-column GAEB90 text file line by line and builds a GAEBDocument tree of groups,
 * items and sum lines, dispatching on the two-character record type at the start of each line. A
 * stack of open groups, with a synthetic "LV" root at the bottom, decides where each record lands.
 * Group records rewind the stack to their level. Items and sums attach to the group on top. Text,
 * bidder and partial-quantity records amend that group's last item. The "00" header must come
 * before the position records, because it sets the D84/D86 flags that make pricing lines update a
 * supplied base document instead of building new items.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace ZugferdAddIn.GAEB
{
    /// <summary>
    /// The D84/D86 flags are instance fields read by the private helpers during one ParseGAEBFile
    /// call, and that call resets them at entry.
    /// </summary>
    public class GAEB90Parser : IGAEB90ParserService
    {
        /// <summary>
        /// Set by AnalyzeHeader from the "00" line or a .d84 extension; it makes position lines
        /// update a base document, and record 23 becomes an offer price line.
        /// </summary>
        private bool _isD84 = false;
        /// <summary>
        /// Set the same way for D86; it switches position lines to base-document updates just like
        /// the D84 flag.
        /// </summary>
        private bool _isD86 = false;

        // Tabellen-Konstanten für die Spaltenkoordinaten gemäß den KoSIT GAEB90s_Anforderungen.csv
        private const int COL_GRP_TITEL_START = 15; // Spalte 16 in CSV (0-indiziert 15)
        /// <summary>
        /// All start offsets are 0-based character indexes passed with a length to GetFixedText, so
        /// a field spans start to start+length-1; e.g. the title of a record 11 covers indexes 15
        /// to 64.
        /// </summary>
        private const int COL_GRP_TITEL_LEN = 50;

        private const int COL_GRP_COTITEL_START = 2; // Spalte 3 in CSV, Titel bei 25er
        private const int COL_GRP_COTITEL_LEN = 50;

        /// <summary>
        /// Ordinal number field, indexes 2 to 10; SanitizeOZ strips its spaces before FormatOZ
        /// applies the document's mask.
        /// </summary>
        private const int COL_POS_OZ_START = 2; // Spalte 3 in CSV (bei Pos, ab PB01=7)
        private const int COL_POS_OZ_LEN = 9;   // Relevant als Mask

        /// <summary>
        /// Quantity, indexes 23 to 33, read with three implied decimals, so "00000012500" becomes
        /// 12.5.
        /// </summary>
        private const int COL_POS_MENGE_START = 23; // Spalte 24 in CSV (Menge)
        private const int COL_POS_MENGE_LEN = 11;

        private const int COL_POS_EINH_START = 34; // Spalte 35 in CSV
        private const int COL_POS_EINH_LEN = 4;

        /// <summary>
        /// Unit price, indexes 38 to 48, three implied decimals; ParseItem also tests its last two
        /// characters to decide whether unit price and total are separated.
        /// </summary>
        private const int COL_POS_EP_START = 38; // Spalte 39 in CSV
        private const int COL_POS_EP_LEN = 11;

        /// <summary>
        /// Total price, indexes 49 to 61, two implied decimals, e.g. "0000001234500" gives
        /// 12345.00.
        /// </summary>
        private const int COL_POS_GP_START = 49; // Spalte 50 in CSV
        private const int COL_POS_GP_LEN = 13;

        /// <summary>
        /// Records 25, 26 and 28 take their text from indexes 2 to 70, and record 27 does too when
        /// it carries no quantity.
        /// </summary>
        private const int COL_TXT_START = 2; // Spalte 3 in CSV
        private const int COL_TXT_LEN = 69;

        /// <summary>
        /// Sum records: the label area covers indexes 11 to 48 and may itself hold the amount;
        /// otherwise the amount field starts at index 49.
        /// </summary>
        private const int COL_SUM_TXT_START = 11; // Sammel lengths
        private const int COL_SUM_TXT_LEN = 38;
        private const int COL_SUM_PRICE_START = 49;
        private const int COL_SUM_PRICE_LEN = 13;

        private const int COL_POS_KENNZ_START = 11;
        private const int COL_POS_KENNZ_LEN = 3;

        /// <summary>
        /// Returns a new document or, in D84/D86 mode with a baseDoc, the baseDoc itself with
        /// prices merged in and its file type set; the currentDoc built meanwhile is then not
        /// returned.
        /// </summary>
        public GAEBDocument ParseGAEBFile(string filePath, GAEBDocument? baseDoc = null, IProgress<int>? progress = null)
        {
            // Reset on every call, since a previous file's header flags would otherwise carry over
            // to this file.
            _isD84 = false;
            _isD86 = false;

            GAEBDocument currentDoc = new GAEBDocument();
            // The root sits at stack depth 0 and HandleSubGroup never pops it, so level-0 groups
            // (records 10 and 11) attach directly to it.
            GAEBDocument.GAEBGroup root = new GAEBDocument.GAEBGroup
            {
                Titel = "Leistungsverzeichnis",
                OZ = "LV",
                ElementType = "root"
            };
            currentDoc.TopLevelGroups.Add(root);

            Stack<GAEBDocument.GAEBGroup> groupStack = new Stack<GAEBDocument.GAEBGroup>();
            groupStack.Push(root);

            // The whole file is read into memory with the detected encoding before any line is
            // parsed.
            var encoding = GAEBEncodingDetection.DetectEncoding(filePath);
            string[] lines = File.ReadAllLines(filePath, encoding);

            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                // Blank lines and lines shorter than the record type are skipped; record types not
                // listed below, like 99, fall through the switch with no effect.
                if (string.IsNullOrWhiteSpace(line) || line.Length < 2) continue;

                string recordType = line.Substring(0, 2);

                switch (recordType)
                {
                    case "00":
                        AnalyzeHeader(line, currentDoc, filePath);
                        break;
                    case "T0":
                    case "T1":
                    case "T2":
                    case "T3":
                    case "T4":
                    case "T5":
                    case "T6":
                    case "T7":
                    case "T8":
                    case "T9":
                        HandleTLine(line);
                break;
                    case "08":
                        // Currency code from indexes 2 to 5, trimmed; a later 08 line overwrites
                        // an earlier one.
                        currentDoc.Waehrung = line.GetFixedText(2, 4).Trim();
                        break;
                    case "11": // Bereich
                        // Records 10 and 11 open level 0 under the root, 12 opens level 1 and 13
                        // opens level 2, so a 12 after a 13 closes the 13 first.
                        HandleSubGroup(line, groupStack, 0, "11", currentDoc);
                        break;
                    case "12": // Titel
                        HandleSubGroup(line, groupStack, 1, "12", currentDoc);
                        break;
                    case "13": // Los
                        HandleSubGroup(line, groupStack, 2, "13", currentDoc);
                        break;
                    case "25": // Titel-Text / Bezeichnung
                    case "26": // Lang-Text
                        AppendText(line, groupStack);
                        break;
                    case "27": // Zuschlags- / Teilmengen-Belegung Bieter
                        ParseZA27(line, groupStack);
                        break;
                    case "28": // Bieter Bezeichnung Text
                        AppendBieterText(line, groupStack);
                        break;
                    case "10": // Grobelemente ohne Titel?
                        HandleSubGroup(line, groupStack, 0, "10", currentDoc);
                        break;
                    case "21": // Normalposition
                    case "22": // Grundposition
                    case "20": // Hinweis
                        // Without a base document, D84/D86 positions fall through to the ordinary
                        // ParseItem path below.
                        if (_isD84 || _isD86)
                        {
                            // Bei D84 / D86 Angebotsabgabe/Auftragserteilung suchen wir die OZ im Basis-Dokument (wenn vorhanden)
                            // und übernehmen die Preise. Fehlt die Position im Basis-Dokument, wird die Zeile übersprungen.
                            if (baseDoc != null)
                            {
                                string currentOZ = SanitizeOZ(line, COL_POS_OZ_START, COL_POS_OZ_LEN);
                                string formattedOZ = baseDoc.FormatOZ(currentOZ);
                                // Matches the base item by the OZ formatted with the base
                                // document's mask or by the raw spaceless OZ; the first match
                                // wins.
                                var existingItem = baseDoc.GetAllItems().FirstOrDefault(item => 
                                        item.Ordnungszahl == formattedOZ || item.Ordnungszahl == currentOZ);

                                if (existingItem != null)
                                {
                                    UpdatePrices(existingItem, line);
                                    // Fills whichever of quantity, unit price and total is still
                                    // missing from the other two, e.g. total 250.00 and unit price
                                    // 12.5 give quantity 20.000.
                                    if (!existingItem.Menge.HasValue && existingItem.Preis.HasValue && existingItem.Preis.Value != 0 && existingItem.Gesamtpreis.HasValue)
                                        existingItem.Menge = Math.Round(existingItem.Gesamtpreis.Value / existingItem.Preis.Value, 3);
                                    if (!existingItem.Preis.HasValue && existingItem.Menge.HasValue && existingItem.Menge.Value != 0 && existingItem.Gesamtpreis.HasValue)
                                        existingItem.Preis = existingItem.Gesamtpreis.Value / existingItem.Menge.Value;
                                    if (!existingItem.Gesamtpreis.HasValue && existingItem.Menge.HasValue && existingItem.Preis.HasValue)
                                        existingItem.Gesamtpreis = existingItem.Menge.Value * existingItem.Preis.Value;
                                }

                                // The line is consumed whether or not a base item matched, so
                                // nothing is added to currentDoc.
                                break;
                            }
                        }
                        
                        {
                            // Items go to the innermost open group, i.e. the group opened by the
                            // last 10 to 13 record that is still on the stack.
                            GAEBItem item = ParseItem(line, recordType, groupStack, currentDoc);
                            if (groupStack.Count > 0) groupStack.Peek().Items.Add(item);
                        }
                        break;
                    case "23": // Alternativposition / Angebotsposition
                        // In D84/D86 mode record 23 never reaches ParseItem: it updates a base
                        // item, updates the previous item, or becomes a synthetic item.
                        if (_isD84 || _isD86)
                        {
                            if (baseDoc != null)
                            {
                                string currentOZ = SanitizeOZ(line, COL_POS_OZ_START, COL_POS_OZ_LEN);
                                string formattedOZ = baseDoc.FormatOZ(currentOZ);
                                var existingItem = baseDoc.GetAllItems().FirstOrDefault(item => 
                                        item.Ordnungszahl == formattedOZ || item.Ordnungszahl == currentOZ);

                                if (existingItem != null)
                                {
                                    UpdatePrices(existingItem, line);
                                    if (!existingItem.Menge.HasValue && existingItem.Preis.HasValue && existingItem.Preis.Value != 0 && existingItem.Gesamtpreis.HasValue)
                                        existingItem.Menge = Math.Round(existingItem.Gesamtpreis.Value / existingItem.Preis.Value, 3);
                                    if (!existingItem.Preis.HasValue && existingItem.Menge.HasValue && existingItem.Menge.Value != 0 && existingItem.Gesamtpreis.HasValue)
                                        existingItem.Preis = existingItem.Gesamtpreis.Value / existingItem.Menge.Value;
                                    if (!existingItem.Gesamtpreis.HasValue && existingItem.Menge.HasValue && existingItem.Preis.HasValue)
                                        existingItem.Gesamtpreis = existingItem.Menge.Value * existingItem.Preis.Value;
                                }

                                break;
                            }

                            // Ohne Basis-Dokument: Preise der letzten Position mit gleicher OZ aktualisieren oder neue Position anlegen.
                            bool updatedLast = false;
                            string currentOZ_Build = SanitizeOZ(line, COL_POS_OZ_START, COL_POS_OZ_LEN);
                            // Formatted with this document's own mask, which comes from its "00"
                            // header.
                            string formattedOZ_Build = currentDoc.FormatOZ(currentOZ_Build);

                            if (groupStack.Count > 0 && groupStack.Peek().Items.Count > 0)
                            {
                                var lastItem = groupStack.Peek().Items.LastOrDefault();
                                // A blank OZ, or one equal to the OZ of the top group's last item,
                                // makes this line the price line of that item.
                                if (lastItem != null && (string.IsNullOrWhiteSpace(currentOZ_Build) || lastItem.Ordnungszahl == formattedOZ_Build))
                                {
                                    UpdatePrices(lastItem, line);
                                    updatedLast = true;
                                }
                            }

                            if (updatedLast) break;

                            // Wenn wir Gesamtpreis haben, aber nicht Preis/Menge,
                            // nehmen wir als Erfüllungspauschale an, dass man eine solche abgegeben hat.
                            GAEBItem newItem = new GAEBItem();
                            newItem.Typ = GAEBItemType.Normal;
                            newItem.Ordnungszahl = formattedOZ_Build;
                            UpdatePrices(newItem, line);

                            // With a total and a non-zero unit price, the quantity is the total
                            // divided by the unit price rounded to 3 places, e.g. 100.00 / 8 =
                            // 12.500.
                            if (newItem.Gesamtpreis.HasValue && newItem.Preis.HasValue && newItem.Preis.Value != 0)
                            { 
                                newItem.Menge = Math.Round(newItem.Gesamtpreis.Value / newItem.Preis.Value, 3);
                                newItem.Einheit = "Stk/M";
                            }
                            // A total with no or zero unit price becomes a lump sum of one unit
                            // priced at the total; a line with neither price yields an item
                            // holding only OZ, type and label.
                            if (newItem.Gesamtpreis.HasValue && (!newItem.Preis.HasValue || newItem.Preis.Value == 0))
                            {
                                newItem.Menge = 1;// Annahme: 1 Einheit, da keine bessere Information vorhanden ist
                                newItem.Preis = newItem.Gesamtpreis;
                                newItem.Einheit = "psch";
                            }
                            // Hinweis als Kurztext: Lang/Kurztext sind unbekannt, ersetzen durch Hinweis
                            newItem.Kurztext = "Angebotsposition " + formattedOZ_Build;
                            if (groupStack.Count > 0) groupStack.Peek().Items.Add(newItem);

                            break;
                        }
                        {
                            // Outside D84/D86 mode, ParseItem types 23 as an alternative position
                            // and leaves its unit price empty.
                            GAEBItem item = ParseItem(line, recordType, groupStack, currentDoc);
                            if (groupStack.Count > 0) groupStack.Peek().Items.Add(item);
                        }
                        break;
                    case "31": // Zwischensumme
                    case "32": // Titelsumme
                    case "33": // Lossumme
                        // Sum lines become items of the top group, and ParseSumItem also
                        // overwrites that group's Gesamtpreis.
                        GAEBItem sumItem = ParseSumItem(line, recordType, groupStack, currentDoc);
                        if (groupStack.Count > 0) groupStack.Peek().Items.Add(sumItem);
                        break;
                    case "99":
                        // Gesamtsumme ignorieren
                        break;
                }

                if (progress != null)
                {
                    // Integer percent of the lines before this one, so for 200 lines the last
                    // report is 199*100/200 = 99; 100 is never reported here.
                    progress.Report((i * 100) / lines.Length);
                }
            }

            // The flags are only final after the loop, because several "00" lines can each turn a
            // flag on.
            if (_isD84 || _isD86)
            {
                if (baseDoc != null)
                {
					baseDoc.GAEBFileType = _isD84 ? GAEBTYPE.ANGEBOTSABGABE : GAEBTYPE.AUFTRAGSERTEILUNG;
                    return baseDoc;

                }
            }

            // D84 takes precedence if both flags were set; with neither, the file is typed as a
            // call for tenders.
            if (_isD84)
                currentDoc.GAEBFileType = GAEBTYPE.ANGEBOTSABGABE;
            else if (_isD86)
                currentDoc.GAEBFileType = GAEBTYPE.AUFTRAGSERTEILUNG;
            else
                currentDoc.GAEBFileType = GAEBTYPE.ANGEBOTSAUFFORDERUNG;

            return currentDoc;
        }

        /// <summary>
        /// Builds a group from a 10 to 13 record. Record 12 takes its title from index 2 and gets
        /// no OZ, record 11 reads its title from index 15, and the others read it from index 2. All
        /// types except 12 take the OZ from indexes 2 to 10 with its spaces removed.
        /// </summary>
        private GAEBDocument.GAEBGroup CreateGroup(string line, string recordType, GAEBDocument currentDoc)
        {
            string titel = "";
            string ozRaw = "";
            
            if (recordType == "12")
            {
                // Titelzeile: Kurztext ab Spalte 3
                if (line.Length > 2)
                {
                    // GetFixedText(2, 50) holt 50 Zeichen ab Spalte 3 (0-indiziert 2).
                    titel = line.GetFixedText(2, 50);
                }
                // Die Ordnungszahl wird bei 12er Zeilen nicht aus der Zeile übernommen
                ozRaw = "";
            }
            else
            {
                if (recordType == "11")
                {
                    titel = line.GetFixedText(COL_GRP_TITEL_START, COL_GRP_TITEL_LEN);
                }
                else
                {
                    titel = line.GetFixedText(COL_GRP_COTITEL_START, COL_GRP_COTITEL_LEN);
                }
                ozRaw = SanitizeOZ(line, 2, 9);
            }
            // A blank title becomes a type label plus the raw OZ, e.g. "Bereich 01"; for record 12
            // the OZ is empty, which gives "Titel " with a trailing space.
            if (string.IsNullOrWhiteSpace(titel))
            {
                if (recordType == "11") titel = $"Bereich {ozRaw}";
                else if (recordType == "12") titel = $"Titel {ozRaw}";
                else if (recordType == "13") titel = $"Los {ozRaw}";
                else titel = $"Gruppe {ozRaw}";
            }

            return new GAEBDocument.GAEBGroup
            {
                ElementType = recordType,
                Titel = titel,
                OZ = currentDoc.FormatOZ(ozRaw)
            };
        }

        /// <summary>
        /// Pops until the stack holds targetLevel+1 groups, so the top is the parent at depth
        /// targetLevel, then adds the new group there and pushes it. With [root, 11, 12, 13] a new
        /// 12 pops the 13 and the old 12 and hangs under the 11. With only the root open, a 13
        /// attaches to the root, because no missing levels are filled in.
        /// </summary>
        private void HandleSubGroup(string line, Stack<GAEBDocument.GAEBGroup> stack, int targetLevel, string recordType, GAEBDocument currentDoc)
        {
            GAEBDocument.GAEBGroup g = CreateGroup(line, recordType, currentDoc);
            // Zurückspulen auf das übergeordnete Element, basierend auf dem ZA-Level
            while (stack.Count > targetLevel + 1)
            {
                stack.Pop();
            }

            if (stack.Count == 0) return;
            stack.Peek().SubGroups.Add(g);
            stack.Push(g);
        }

        /// <summary>
        /// Text records amend the last item of the top group, and the text is dropped if that group
        /// has no item yet, e.g. right after a group record. A 25 line fills the empty short text
        /// first, then the long text, and further 25 lines extend the long text. A 26 line fills or
        /// extends the long text. Continuation lines are joined with one space.
        /// </summary>
        private void AppendText(string line, Stack<GAEBDocument.GAEBGroup> stack)
        {
            if (stack.Count == 0) return;
            var current = stack.Peek();
            if (current.Items.Count > 0)
            {
                var lastItem = current.Items[^1];
                string txt = line.GetFixedText(COL_TXT_START, COL_TXT_LEN);
                if (line.StartsWith("25"))
                {
                    if (string.IsNullOrWhiteSpace(lastItem.Kurztext)) lastItem.Kurztext = txt;
                    else if (string.IsNullOrWhiteSpace(lastItem.Langtext)) lastItem.Langtext = txt;
                    else lastItem.Langtext += " " + txt;
                }
                else if (line.StartsWith("26"))
                {
                    if (string.IsNullOrWhiteSpace(lastItem.Langtext)) lastItem.Langtext = txt;
                    else lastItem.Langtext += " " + txt;
                }
            }
        }

        /// <summary>
        /// Collects bidder text on the last item of the top group, joining lines with a space; the
        /// text is dropped when that group has no items.
        /// </summary>
        private void AppendBieterText(string line, Stack<GAEBDocument.GAEBGroup> stack)
        {
            if (stack.Count == 0) return;
            var current = stack.Peek();
            if (current.Items.Count > 0)
            {
                var lastItem = current.Items[^1];
                string txt = line.GetFixedText(COL_TXT_START, COL_TXT_LEN);
                if (string.IsNullOrWhiteSpace(lastItem.Bietertextergaenzung)) lastItem.Bietertextergaenzung = txt;
                else lastItem.Bietertextergaenzung += " " + txt;
            }
        }

        /// <summary>
        /// Turns a 20 to 23 record into an item with a formatted OZ; a note record (20) keeps only
        /// its OZ and flag. Quantity, unit price and total are read from their fixed fields, and
        /// the texts are left for the 25/26 lines that follow.
        /// </summary>
        private GAEBItem ParseItem(string line, string recordType, Stack<GAEBDocument.GAEBGroup> stack, GAEBDocument currentDoc)
        {
            GAEBItem item = new GAEBItem();

            string rawOZ = SanitizeOZ(line, COL_POS_OZ_START, COL_POS_OZ_LEN);
            item.Ordnungszahl = currentDoc.FormatOZ(rawOZ);
            item.IsHinweis = (recordType == "20");

            if (!item.IsHinweis)
            {
                if (recordType == "22")
                {
                    item.Typ = GAEBItemType.Grundposition;
                }
                else if (recordType == "23" && !_isD84)
                {
                    // Außerhalb von D84 ist 23 die Alternativposition
                    item.Typ = GAEBItemType.Alternativposition;
                }
                else
                {
                    item.Typ = GAEBItemType.Normal;
                }

                string mengeStr = line.GetFixedText(COL_POS_MENGE_START, COL_POS_MENGE_LEN);

                string rawUnit = line.GetFixedText(COL_POS_EINH_START, COL_POS_EINH_LEN);
                item.Einheit = MapUnit(rawUnit);

                // Quantity and unit price use three implied decimals and the total uses two;
                // values that contain a separator are read as written.
                item.Menge = ParseDecimal(mengeStr, 3);
                item.Preis = ParseDecimal(line.GetFixedText(COL_POS_EP_START, COL_POS_EP_LEN), 3);
                item.Gesamtpreis = ParseDecimal(line.GetFixedText(COL_POS_GP_START, COL_POS_GP_LEN), 2);

                // Stehen in Spalte 48 und 49 (0-indiziert 47/48) Ziffern, sind EP und GP nicht sauber getrennt;
                // in diesem Fall werden keine Preise übernommen.
                bool pricesSeparated = true;
                // The length check keeps index 48 in range; lines that are shorter count as
                // separated.
                if (line.Length > 48)
                {
                    char ch47 = line[47];
                    char ch48 = line[48];
                    if (Char.IsDigit(ch47) && Char.IsDigit(ch48))
                    {
                        pricesSeparated = false;
                    }
                }

                if (pricesSeparated)
                {
                    // Den EP lesen wir nur, wenn es kein 23 ist oder es sich um D84/86 handelt
                    if (recordType != "23" || _isD84 || _isD86) {
                        item.Preis = ParseDecimal(line.GetFixedText(COL_POS_EP_START, COL_POS_EP_LEN), 3);
                    }
                    else item.Preis = null;
                    
                    item.Gesamtpreis = ParseDecimal(line.GetFixedText(COL_POS_GP_START, COL_POS_GP_LEN), 2);
                    
                    // Fehlt der GP, aber Menge & EP sind vorhanden: Gesamtpreis rekonstruieren
                    if (!item.Gesamtpreis.HasValue && item.Menge.HasValue && item.Preis.HasValue)
                    {
                        // E.g. quantity 12.5 times unit price 8.4 gives 105; the product is not
                        // rounded.
                        item.Gesamtpreis = item.Menge.Value * item.Preis.Value;
                    }
                }
                else
                {
                    item.Preis = null;
                    item.Gesamtpreis = null;
                }

                // Left empty so that the first following 25 line becomes the short text in
                // AppendText.
                item.Kurztext = string.Empty;
            }

            return item;
        }

        /// <summary>
        /// Returns null for blank or unparsable input. Text with a dot or comma is read in German
        /// format. A plain digit string is divided by 10^implicitDecimals, e.g. "0001000" with 3
        /// gives 1.000.
        /// </summary>
        private decimal? ParseDecimal(string val, int implicitDecimals)
        {
            if (string.IsNullOrWhiteSpace(val)) return null;
            val = val.Trim();

            // In GAEB90s IDs gibt es oft Trennzeichen (, .) oder Nachkommastellen implizit (0001000 -> 1,000)
            // Deutsche Kultur anwenden
            if (val.Contains(",") || val.Contains("."))
            {
                // Dots become decimal commas, so "1.5" and "1,5" both give 1.5; if German parsing
                // fails, the integer path below also fails on the separator and null is returned.
                val = val.Replace(".", ",");
                if (decimal.TryParse(val, NumberStyles.Any, CultureInfo.GetCultureInfo("de-DE"), out decimal decValDe))
                {
                    return decValDe;
                }
            }

            // Implizite Nachkommastellen berechnen (z.B. 1000 -> 1.000)
            if (long.TryParse(val, out long longVal))
            {
                if (implicitDecimals == 0)
                {
                    return (decimal)longVal;
                }

                // Math.Pow returns a double; for the 2 and 3 used in this class the cast gives
                // exactly 100 and 1000.
                return (decimal)longVal / (decimal)Math.Pow(10, implicitDecimals);
            }

            return null;
        }

        /// <summary>
        /// Removes every space in the field, not just those at the ends, so " 01 0020 " becomes
        /// "010020"; a blank field gives "".
        /// </summary>
        private string SanitizeOZ(string rawLine, int start, int length)
        {
            string region = rawLine.GetFixedText(start, length);
            if (string.IsNullOrWhiteSpace(region)) return "";
            region = region.Replace(" ", "").Trim();
            return region;
        }

        /// <summary>
        /// Builds a sum item from a 31 to 33 record. If the label area holds only digits and
        /// separators, it is read as the amount with two implied decimals, e.g. "1234500" gives
        /// 12345.00, and the label becomes a fixed text. Otherwise the label is kept as read, and
        /// the amount comes from index 49 on lines longer than 49 characters.
        /// </summary>
        private GAEBItem ParseSumItem(string line, string recordType, Stack<GAEBDocument.GAEBGroup> stack, GAEBDocument currentDoc)
        {
            GAEBItem item = new GAEBItem();
            item.IsSumme = true;
            var parentGroup = stack.Count > 0 ? stack.Peek() : null;
            string rawOZ = SanitizeOZ(line, 2, 9);
            item.Ordnungszahl = currentDoc.FormatOZ(rawOZ);

            string txtSrc = line.GetFixedText(COL_SUM_TXT_START, COL_SUM_TXT_LEN);
            string cleanSrc = txtSrc.Trim();
            decimal? gp = null;
            
            // Reine Zahlen im Textbereich werden als Summenbetrag gelesen und durch feste Texte ersetzt.
            if (!string.IsNullOrEmpty(cleanSrc) && cleanSrc.All(c => Char.IsDigit(c) || c == ',' || c == '.'))
            {
                gp = ParseDecimal(cleanSrc, 2);
                if (recordType == "31") item.Kurztext = "Zwischensumme";
                else if (recordType == "32") item.Kurztext = parentGroup != null ? $"Summe Titel {item.Ordnungszahl}" : "Summe Titel";
                else if (recordType == "33") item.Kurztext = "Lossumme";
                else item.Kurztext = "Summe";
            }
            else
            {
                item.Kurztext = txtSrc; // Enthält einen Text
                // Only 31 and 33 get a default label; a blank 32 label stays as read.
                if (string.IsNullOrWhiteSpace(item.Kurztext))
                {
                    if (recordType == "31") item.Kurztext = "Zwischensumme";
                    else if (recordType == "33") item.Kurztext = "Lossumme";
                }
                if (line.Length > 49)
                {
                    gp = ParseDecimal(line.GetFixedText(COL_SUM_PRICE_START, COL_SUM_PRICE_LEN), 2);
                }
            }

            // The amount is stored as both the total and the unit price of the sum item.
            item.Gesamtpreis = gp;
            item.Preis = gp;

            // Each sum line with an amount overwrites the top group's Gesamtpreis, so the last one
            // in a group wins.
            if (parentGroup != null && gp.HasValue)
            {
                parentGroup.Gesamtpreis = gp.Value;
            }

            return item;
        }

        /// <summary>
        /// Sets the flags when the header contains D84/DA84 or D86/DA86 anywhere, or when the file
        /// name ends in .d84/.d86 in any letter case. Both flags can be set, and this method never
        /// clears them. It then reads the OZ mask from indexes 62 to 70 and stores it on the
        /// document with its segment lengths.
        /// </summary>
        private void AnalyzeHeader(string line, GAEBDocument doc, string filePath)
        {
            if (line.Contains("D84") || line.Contains("DA84") || filePath.ToLower().EndsWith(".d84"))
            {
                _isD84 = true;
            }
            if (line.Contains("D86") || line.Contains("DA86") || filePath.ToLower().EndsWith(".d86"))
            {
                _isD86 = true;
            }

            // In Zeile "00" ab Spalte 63 (0-indiziert 62) steht der LV-Ordnungsmusterdefinition
            string mask = line.GetFixedText(62, 9);
            // A blank mask leaves the document's mask untouched, so a later "00" line without a
            // mask keeps an earlier one.
            if (!string.IsNullOrWhiteSpace(mask))
            {
                doc.OzMaske = mask;
                doc.OzStrukturLaengen = ParseOzMaskToLengths(mask);
            }
        }

        // Wandelt KURZE GAEB90-Bezeichnungen in Deutsch um
        private string MapUnit(string rawUnit)
        {
            if (string.IsNullOrWhiteSpace(rawUnit)) return "";
            rawUnit = rawUnit.Trim();

            if (UnitMapping.TryGetValue(rawUnit, out var mappedUnit))
            {
                return mappedUnit;
            }

            return rawUnit; // Fallback: Unverändert ausgeben
        }

        // Helferfunktion: bildet die explizit im LV angegebene Ordnungszahl-Maske
        // wie 010.0010.1000 auf Längenmuster [3,4,4] ab
        private List<int> ParseOzMaskToLengths(string mask)
        {
            var lengths = new List<int>();
            if (string.IsNullOrWhiteSpace(mask)) return lengths;

            char lastChar = '\0';
            int currentLen = 0;

            foreach (char c in mask)
            {
                if (c == ' ') continue; // Ignoriere evtl. aufgefüllte Leerzeichen am Ende

                if (c == lastChar)
                {
                    currentLen++;
                }
                else
                {
                    if (currentLen > 0) lengths.Add(currentLen);
                    currentLen = 1;
                    lastChar = c;
                }
            }

            if (currentLen > 0) lengths.Add(currentLen);
            return lengths;
        }

        /// <summary>
        /// Keys match in any letter case; PAUS and PSCH both map to "psch", the same unit
        /// ParseGAEBFile assigns to synthetic lump-sum offer items.
        /// </summary>
        private static readonly Dictionary<string, string> UnitMapping = new(StringComparer.OrdinalIgnoreCase)
        {
            { "M", "m" },
            { "M2", "m²" },
            { "M3", "m³" },
            { "ST", "Stk" },
            { "STK", "Stk" },
            // GAEB PAUSCH gab es in alten LV häufig, wird auf "psch" abgebildet
            { "PAUS", "psch" },
            { "PSCH", "psch" },
            { "HA", "ha" },
            { "T", "t" },
            { "KG", "kg" },
            { "STD", "h" }
        };

        /// <summary>
        /// Works on the last item of the top group and does nothing when there is none. If the
        /// quantity field holds a number (three implied decimals), the line becomes a partial
        /// quantity labelled from indexes 2 to 21, using the item's unit at that moment. Otherwise
        /// the line's text is added as bidder text.
        /// </summary>
        private void ParseZA27(string line, Stack<GAEBDocument.GAEBGroup> stack)
        {
            // Zuschlags- / Teilmengen-Belegung Bieter
            if (stack.Count == 0 || stack.Peek().Items.Count == 0) return;
            var current = stack.Peek();
            var item = current.Items.Last();

            // Menge / Berechnungsergebnis von Spalte (24 + 1)
            string mStr = line.GetFixedText(COL_POS_MENGE_START, COL_POS_MENGE_LEN);
            decimal? mVal = ParseDecimal(mStr, 3);
            
            if (mVal.HasValue)
            {
                // ZA27 enthält Textbezeichnung und Berechnungsergebnis
                string desc = line.GetFixedText(2, 20); // Teilmengen-Beschreibung / OZ
                
                item.Teilmengen.Add(new GAEBSubCalculation
                {
                    Bezeichnung = desc.Trim(),
                    Menge = mVal.Value,
                    Einheit = item.Einheit // Nehmen Einheit der Haupt-Position pauschal an
                });
            }
            else
            {
                // Falls es sich nicht um Teilmenge handelt, sondern um bloßen Text des Bieters
                AppendBieterText(line, stack);
            }
        }

        private void HandleTLine(string line)
        {
            // GAEB T-Zeilen werden nicht ausgewertet.
        }

        /// <summary>
        /// Returns the factor for the unit price, either 1 or 10. It returns 10 when quantity times
        /// unit price misses the total by more than 0.01 but quantity times ten times the unit
        /// price matches within 0.01; it returns 1 when any value is missing. E.g. quantity 10,
        /// unit price 1612.49 and total 161249.00 give 16124.90, which is off, while 10 × 16124.90
        /// = 161249.00 matches, so the factor is 10.
        /// </summary>
        private int CheckPricePlausibility(decimal? ep, decimal? gp, GAEBItem item)
        {
            if (!item.Menge.HasValue || !ep.HasValue || !gp.HasValue) return 1;
            
            // EP * Menge muss in etwa Gesamtpreis entsprechen (bei transponierten EPs fehlt oft der korrekte Dezimaltrenner, z.B. 161249 -> 1612.49).
            if (Math.Abs(Math.Round(item.Menge.Value * ep.Value, 2) - gp.Value) > 0.01m)
            {
                // Probiere EP mit Faktor 10 (z.B. es wurde 1612.49 statt 16124.9 eingelesen)
                decimal secondTry = ep.Value * 10;
                if (Math.Abs(Math.Round(item.Menge.Value * secondTry, 2) - gp.Value) <= 0.01m)
                {
                    return 10;
                }
            }
            return 1;
        }

        /// <summary>
        /// Reads the unit price and total from the fixed fields, falling back to whitespace tokens
        /// when both are empty, and scales the unit price by CheckPricePlausibility. It overwrites
        /// only the values it found and keeps the item's earlier ones. It then fills one missing
        /// value from the other two: quantity first, then unit price, then total.
        /// </summary>
        private void UpdatePrices(GAEBItem item, string line)
        {
            decimal? ep = ParseDecimal(line.GetFixedText(COL_POS_EP_START, COL_POS_EP_LEN), 3);
            decimal? gp = ParseDecimal(line.GetFixedText(COL_POS_GP_START, COL_POS_GP_LEN), 2);

            // Tokens are taken from index 10 up to six characters before the end, e.g. indexes 10
            // to 73 of an 80-character line; the last token is the total (2 implied decimals) and
            // the one before it the unit price (3).
            if (!ep.HasValue && !gp.HasValue && line.Length >= 16)
            {
                // Fallback: Split by whitespace from the end to find extra columns if fixed columns are misaligned/empty
                var parts = line.Substring(10, line.Length - 10 - 6).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length >= 1) gp = ParseDecimal(parts.Last(), 2);
                if (parts.Length >= 2) ep = ParseDecimal(parts[parts.Length - 2], 3);
            }

            // The factor check runs only with both prices present and a non-zero quantity.
            if (ep.HasValue && gp.HasValue && item.Menge.HasValue && item.Menge.Value != 0)
            {
                // Prüfung der Plausibilität bzgl. Nachkomma-Offset
                ep = ep * CheckPricePlausibility(ep, gp, item);
                
            }

            if (ep.HasValue) item.Preis = ep.Value;
            if (gp.HasValue) item.Gesamtpreis = gp.Value;

            // The quantity is rounded to 3 places, but the unit price from total / quantity is not
            // rounded, e.g. 100.00 / 3 keeps all decimal places; because the quantity is derived
            // first, the unit price step runs only when no unit price was found.
            if (!item.Menge.HasValue && item.Preis.HasValue && item.Preis.Value != 0 && item.Gesamtpreis.HasValue)
                item.Menge = Math.Round(item.Gesamtpreis.Value / item.Preis.Value, 3);

            if (!item.Preis.HasValue && item.Menge.HasValue && item.Menge.Value != 0 && item.Gesamtpreis.HasValue)
                item.Preis = item.Gesamtpreis.Value / item.Menge.Value;

            if (!item.Gesamtpreis.HasValue && item.Menge.HasValue && item.Preis.HasValue)
                item.Gesamtpreis = item.Menge.Value * item.Preis.Value;
        }
    }
}
