/*
 * Reads a GAEB 2000 text file line by line and builds a GAEBDocument of nested groups and items.
 * ParseGAEBFile sorts each trimmed line into one of three kinds: a #begin/#end structure tag, a
 * one-line [Tag]value[end] field, or a multi-line field opened by a lone [Tag] and closed by a
 * line ending in [end]. Structure tags run the OnOpen/OnClose actions found in TagRegistry, and
 * fields go through ProcessData to the current item's ApplyToItem setter. All handlers share one
 * ParsingContext: its group stack gives the nesting, and its CurrentItem receives fields between
 * an item's begin and end. For offer and order-award files given a base document, closed items
 * update prices of matching base items instead, and the base document is returned.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ZugferdAddIn.GAEB
{
    /// <summary>
    /// Mutable state shared by every tag handler during one parse; ParseGAEBFile creates a new
    /// instance for each call.
    /// </summary>
    internal class ParsingContext
    {
        public GAEBDocument Document { get; } = new GAEBDocument();
        /// <summary>
        /// The innermost open group is on top; an empty stack means a closed item has no enclosing
        /// group.
        /// </summary>
        public Stack<GAEBDocument.GAEBGroup> GroupStack { get; } = new Stack<GAEBDocument.GAEBGroup>();
        /// <summary>
        /// Non-null only between an item's begin and end tag; ProcessData drops data fields that
        /// arrive while it is null.
        /// </summary>
        public GAEBItem CurrentItem { get; set; }
        /// <summary>
        /// When set and IsD84 is true, closed items are matched into this document instead of being
        /// added to Document.
        /// </summary>
        public GAEBDocument BaseDocument { get; set; }
        public bool IsD84 { get; set; }
    }

    /// <summary>
    /// Behaviour for one tag name: ApplyToItem takes a data field's value, and OnOpen and OnClose
    /// run for #begin and #end lines; any of them may be null, and that use of the tag is then
    /// ignored.
    /// </summary>
    internal class TagDefinition
    {
        public string Name { get; set; } = string.Empty;
        public bool IsContainer { get; set; }
        public Action<GAEBItem, string> ApplyToItem { get; set; }
        public Action<ParsingContext> OnOpen { get; set; }
        public Action<ParsingContext> OnClose { get; set; }
    }

    internal static class TagRegistry
    {
        /// <summary>
        /// Lookup ignores case, so [oz] and [OZ] resolve to the same definition.
        /// </summary>
        private static readonly Dictionary<string, TagDefinition> _tags = new Dictionary<string, TagDefinition>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Culture for ParseDecimal's second attempt, where a comma is the decimal separator and a
        /// dot groups thousands.
        /// </summary>
        private static readonly CultureInfo DeCulture = CultureInfo.GetCultureInfo("de-DE");

        static TagRegistry()
        {
            RegisterStandardTags();
        }

        /// <summary>
        /// Turns an RTF fragment into plain text by removing header groups, bookmarks and control
        /// words. Order matters: the final regex strips every remaining backslash word, so \line,
        /// \tab and the listed umlaut escapes must be converted before it runs.
        /// </summary>
        private static string CleanGAEB_RTF(string input)
        {
            if (string.IsNullOrWhiteSpace(input)) return string.Empty;

            // Without "\rtf" the input is not an RTF block; return it unchanged.
            if (input.IndexOf(@"\rtf", StringComparison.Ordinal) < 0)
            {
                return input;
            }

            StringBuilder buffer = new StringBuilder(input);
            // Line breaks in RTF source carry no meaning, so they become spaces; only \line later
            // produces a real line break.
            buffer.Replace("\r", " ").Replace("\n", " ");

            // Drops font, colour and style tables and {\* ...} destinations together with their
            // contents; the pattern allows only one level of nested braces inside such a group.
            string noStyles = Regex.Replace(
                buffer.ToString(),
                @"\{\\(fonttbl|colortbl|stylesheet|\*\\?[a-z0-9\-]+)[^{}]*(\{[^{}]*\}[^{}]*)*\}",
                "",
                RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);

            // Removes bookmark start and end groups, with or without the \* prefix, so bookmark
            // names do not reach the text.
            noStyles = Regex.Replace(
                noStyles,
                @"\{\\(\*\\)?bkmk(start|end)[^{}]*(\{[^{}]*\}[^{}]*)*\}",
                "",
                RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);

            StringBuilder result = new StringBuilder(noStyles);

            // Remove RTF-specific paragraph types (start/end)
            result.Replace(@"\pard", "");
            // Runs after \pard, because replacing \par first would leave a stray "d" from every
            // \pard.
            result.Replace(@"\par", "");
            // There \line should be a newline
            result.Replace(@"\line", Environment.NewLine);

            result.Replace(@"\tab", "\t");

            // Only these hex escapes are mapped, in both letter cases; the later control-word
            // pattern needs a letter or digit after the backslash, so it leaves any other \'xx
            // escape as it is.
            result.Replace(@"\'c4", "Ä").Replace(@"\'e4", "ä").Replace(@"\'d6", "Ö").Replace(@"\'f6", "ö").Replace(@"\'dc", "Ü").Replace(@"\'fc", "ü").Replace(@"\'df", "ß")
                  .Replace(@"\'C4", "Ä").Replace(@"\'E4", "ä").Replace(@"\'D6", "Ö").Replace(@"\'F6", "ö").Replace(@"\'DC", "Ü").Replace(@"\'FC", "ü")
                  .Replace(@"\'20", " ").Replace(@"\'22", "\"").Replace(@"\'27", "'");

            // Braces are dropped only after the group regexes above, which rely on them to find
            // group boundaries.
            result.Replace("{", "").Replace("}", "");

            // Removes each remaining control word plus one optional following space, e.g. "\b
            // Fett\b0" becomes "Fett".
            string cleaned = Regex.Replace(result.ToString(), @"\\[a-z0-9\-]+\s?", "", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // Collapse whitespace, but keep the newlines and tabs of \line and \tab
            return Regex.Replace(cleaned, @"[^\S\r\n\t]+", " ", RegexOptions.Compiled).Trim();
        }

        /// <summary>
        /// Returns null for unregistered tags; callers use null-conditional calls, so unknown tags
        /// are skipped.
        /// </summary>
        internal static TagDefinition Get(string tagName)
        {
            _tags.TryGetValue(tagName, out TagDefinition def);
            return def;
        }

        private static void RegisterStandardTags()
        {
            // A new group becomes top-level when no group is open, otherwise a subgroup of the
            // innermost open group, and then becomes the innermost open group itself.
            Action<ParsingContext> groupOpen = delegate (ParsingContext ctx)
            {
                GAEBDocument.GAEBGroup newGroup = new GAEBDocument.GAEBGroup();
                if (ctx.GroupStack.Count == 0) ctx.Document.TopLevelGroups.Add(newGroup);
                else ctx.GroupStack.Peek().SubGroups.Add(newGroup);
                ctx.GroupStack.Push(newGroup);
            };

            // An #end with no open group is ignored rather than popping an empty stack, which
            // would throw.
            Action<ParsingContext> groupClose = delegate (ParsingContext ctx)
            {
                if (ctx.GroupStack.Count > 0) ctx.GroupStack.Pop();
            };

            Register(new TagDefinition { Name = "LVBereich", IsContainer = true, OnOpen = groupOpen, OnClose = groupClose });

            // Starts a fresh item; an item left open by a missing end tag is discarded here.
            Action<ParsingContext> itemOpen = delegate (ParsingContext ctx)
            {
                ctx.CurrentItem = new GAEBItem();
            };

            Action<ParsingContext> itemClose = delegate (ParsingContext ctx)
            {
                if (ctx.CurrentItem != null)
                {
                    // Enrichment mode: the item is not stored, it only updates a matching item of
                    // the base document.
                    if (ctx.IsD84 && ctx.BaseDocument != null)
                    {
                        // Logic for D84 (Enrichment)
                        string targetOZ = ctx.BaseDocument.FormatOZ(ctx.CurrentItem.Ordnungszahl ?? string.Empty);
                        GAEBItem existingItem = ctx.BaseDocument.GetAllItems().FirstOrDefault(
                            (GAEBItem i) => i.Ordnungszahl == targetOZ || i.Ordnungszahl == ctx.CurrentItem.Ordnungszahl);
                        if (existingItem != null)
                        {
                            // Only values present in this file overwrite the base item; a missing
                            // price keeps the base value.
                            if (ctx.CurrentItem.Preis.HasValue) existingItem.Preis = ctx.CurrentItem.Preis;
                            if (ctx.CurrentItem.Gesamtpreis.HasValue) existingItem.Gesamtpreis = ctx.CurrentItem.Gesamtpreis;
                            // With two of quantity, unit price and total known, the third is
                            // derived. For example, Gesamtpreis 1900 and Preis 95 with no Menge
                            // give Menge 20.000, rounded to three decimals. A zero divisor skips
                            // the derivation.
                            if (!existingItem.Menge.HasValue && existingItem.Preis.HasValue && existingItem.Preis.Value != decimal.Zero && existingItem.Gesamtpreis.HasValue)
                                existingItem.Menge = Math.Round(existingItem.Gesamtpreis.Value / existingItem.Preis.Value, 3);
                            if (!existingItem.Preis.HasValue && existingItem.Menge.HasValue && existingItem.Menge.Value != decimal.Zero && existingItem.Gesamtpreis.HasValue)
                                existingItem.Preis = existingItem.Gesamtpreis.Value / existingItem.Menge.Value;
                            // The total is quantity times price without rounding, e.g. 20 × 95 =
                            // 1900.
                            if (!existingItem.Gesamtpreis.HasValue && existingItem.Menge.HasValue && existingItem.Preis.HasValue)
                                existingItem.Gesamtpreis = existingItem.Menge.Value * existingItem.Preis.Value;
                        }
                    }
                    else
                    {
                        // This branch also runs when IsD84 is set but no base document was given,
                        // so such files are parsed like ordinary ones.
                        if (ctx.GroupStack.Count > 0)
                            ctx.GroupStack.Peek().Items.Add(ctx.CurrentItem);
                        else
                        {
                            // Outside any group, also after a closed top-level group: a flat group of its own
                            GAEBDocument.GAEBGroup defaultGroup = new GAEBDocument.GAEBGroup
                            {
                                Titel = "Leistungsverzeichnis (Flach)",
                                OZ = "LV",
                                ElementType = "root"
                            };
                            // The default group stays on the stack, so later items outside groups
                            // join it. A following LVBereich begin opens as its subgroup, and a
                            // stray group #end pops it.
                            ctx.Document.TopLevelGroups.Add(defaultGroup);
                            ctx.GroupStack.Push(defaultGroup);
                            ctx.GroupStack.Peek().Items.Add(ctx.CurrentItem);
                        }
                    }
                    // Clearing marks that no item is open, so later data lines are dropped and Bez
                    // lines can title a group again.
                    ctx.CurrentItem = null;
                }
            };

            // Positions and notes share handlers, so both become GAEBItem entries.
            Register(new TagDefinition { Name = "Position", IsContainer = true, OnOpen = itemOpen, OnClose = itemClose });
            Register(new TagDefinition { Name = "Hinweis", IsContainer = true, OnOpen = itemOpen, OnClose = itemClose });

            // Bez has no handlers here; ProcessData treats it separately as a group title.
            Register(new TagDefinition { Name = "Bez", IsContainer = false });
            // Beschreibung has no open or close actions, so its #begin/#end lines change no state
            // and fields inside it still apply to the current item.
            Register(new TagDefinition { Name = "Beschreibung", IsContainer = true });

            Register(new TagDefinition { Name = "Kurztext", ApplyToItem = delegate (GAEBItem item, string val) { item.Kurztext = CleanGAEB_RTF(val); } });
            Register(new TagDefinition { Name = "Langtext", ApplyToItem = delegate (GAEBItem item, string val) { item.Langtext = CleanGAEB_RTF(val); } });
            Register(new TagDefinition { Name = "ME", ApplyToItem = delegate (GAEBItem item, string val) { item.Einheit = val; } });
            Register(new TagDefinition { Name = "OZ", ApplyToItem = delegate (GAEBItem item, string val) { item.Ordnungszahl = val; } });
            Register(new TagDefinition { Name = "Menge", ApplyToItem = delegate (GAEBItem item, string val) { item.Menge = ParseDecimal(val); } });
            Register(new TagDefinition { Name = "EP", ApplyToItem = delegate (GAEBItem item, string val) { item.Preis = ParseDecimal(val); } });
            // GB and Gesamtbetrag both set the total; whichever comes later within the item wins.
            Register(new TagDefinition { Name = "GB", ApplyToItem = delegate (GAEBItem item, string val) { item.Gesamtpreis = ParseDecimal(val); } });
            Register(new TagDefinition { Name = "Gesamtbetrag", ApplyToItem = delegate (GAEBItem item, string val) { item.Gesamtpreis = ParseDecimal(val); } });
        }

        /// <summary>
        /// Registering a name again, in any letter case, replaces the earlier definition.
        /// </summary>
        private static void Register(TagDefinition def) => _tags[def.Name] = def;

        /// <summary>
        /// Returns null for blank or unparseable input. Examples: "1234.5" gives 1234.5, "1,5"
        /// fails the first attempt and gives 1.5, and "1.234,56" gives 1234.56, while "1.234" is
        /// read as 1.234, not 1234.
        /// </summary>
        private static decimal? ParseDecimal(string input)
        {
            if (string.IsNullOrWhiteSpace(input)) return null;

            // A dot as decimal separator first (no thousands separators), then the German form
            if (decimal.TryParse(input, NumberStyles.Float, CultureInfo.InvariantCulture, out decimal result))
                return result;

            if (decimal.TryParse(input, NumberStyles.Any, DeCulture, out result))
                return result;

            return null;
        }
    }

    /// <summary>
    /// Holds no state besides the static regexes; each parse builds its own ParsingContext, so one
    /// instance can parse several files.
    /// </summary>
    public class GAEB2000Parser : IGAEB2000ParserService, IParserService
    {
        /// <summary>
        /// Matches "#begin [Tag]" or "#end [Tag]" at the start of the line; anything after the
        /// closing bracket is ignored.
        /// </summary>
        private static readonly Regex StructureTagRegex = new Regex(@"^#(?<type>begin|end)\s*\[(?<tag>[^\]]+)\]", RegexOptions.Compiled);
        /// <summary>
        /// The greedy content group runs to the last [end] on the line; tag names may not contain
        /// '#' or ']'.
        /// </summary>
        private static readonly Regex SingleLineDataRegex = new Regex(@"^\[(?<tag>[^#\]]+)\](?<content>.*)\[end\]", RegexOptions.Compiled);
        /// <summary>
        /// A tag alone on its line opens a multi-line field, whose lines are collected until one
        /// ends with [end].
        /// </summary>
        private static readonly Regex MultiLineStartRegex = new Regex(@"^\[(?<tag>[^#\]]+)\]\s*$", RegexOptions.Compiled);

        public GAEBDocument ParseGAEBFile(string filePath, GAEBDocument baseDoc = null, IProgress<int> progress = null)
        {
            if (!File.Exists(filePath)) throw new FileNotFoundException(filePath);

            ParsingContext context = new ParsingContext();
            GAEBTYPE type = GAEBDefinition.CheckGAEBType(filePath);
            context.Document.GAEBFileType = type;
            context.BaseDocument = baseDoc;
            // Offer and order-award files are treated as price enrichment of baseDoc.
            context.IsD84 = (type == GAEBTYPE.ANGEBOTSABGABE || type == GAEBTYPE.AUFTRAGSERTEILUNG);

            // Makes Windows code-page encodings available to StreamReader, which .NET Core and
            // later do not provide by default.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            Encoding usedEncoding = GAEBEncodingDetection.DetectEncoding(filePath);

            long totalLength = new FileInfo(filePath).Length;
            long processedLength = 0;
            int lastReportedPercent = 0;

            using (StreamReader reader = new StreamReader(filePath, usedEncoding))
            {
                string line;
                string currentMultiLineTag = null;
                StringBuilder dataBuffer = new StringBuilder();

                while ((line = reader.ReadLine()) != null)
                {
                    // Progress is approximate because it counts characters rather than bytes, plus
                    // two per line ending. For example, a 48-character line in a 1000-byte file
                    // adds 50 and reports 5%.
                    processedLength += line.Length + 2;

                    if (totalLength > 0)
                    {
                        // The length counts two characters per line ending, so it may pass the file length
                        int percent = (int)Math.Min(100, (processedLength * 100) / totalLength);
                        // Reports only when the whole percentage rises, limiting the number of
                        // Report calls to at most 100.
                        if (percent > lastReportedPercent)
                        {
                            progress?.Report(percent);
                            lastReportedPercent = percent;
                        }
                    }

                    string trimmedLine = line.Trim();
                    if (string.IsNullOrEmpty(trimmedLine)) continue;

                    // Structure tags are tested before the multi-line check, so a #begin/#end line
                    // inside an open multi-line field is handled as structure and not added to the
                    // text.
                    var structureMatch = StructureTagRegex.Match(trimmedLine);
                    if (structureMatch.Success)
                    {
                        string action = structureMatch.Groups["type"].Value;
                        string tagName = structureMatch.Groups["tag"].Value;
                        TagDefinition def = TagRegistry.Get(tagName);
                        if (action == "begin") def?.OnOpen?.Invoke(context);
                        else def?.OnClose?.Invoke(context);
                        continue;
                    }

                    if (currentMultiLineTag != null)
                    {
                        // The closing line contributes its text before [end], and earlier lines
                        // are joined with line breaks. For example, "first" followed by
                        // "second[end]" yields "first", a line break, then "second".
                        if (trimmedLine.EndsWith("[end]", StringComparison.OrdinalIgnoreCase))
                        {
                            string lastPart = trimmedLine.Substring(0, trimmedLine.Length - 5);
                            dataBuffer.Append(lastPart);
                            ProcessData(context, currentMultiLineTag, dataBuffer.ToString());
                            currentMultiLineTag = null;
                            dataBuffer.Clear();
                        }
                        else dataBuffer.AppendLine(trimmedLine);
                        continue;
                    }

                    var singleMatch = SingleLineDataRegex.Match(trimmedLine);
                    if (singleMatch.Success)
                    {
                        string tag = singleMatch.Groups["tag"].Value;
                        string content = singleMatch.Groups["content"].Value;
                        ProcessData(context, tag, content);
                        continue;
                    }

                    var multiMatch = MultiLineStartRegex.Match(trimmedLine);
                    if (multiMatch.Success)
                    {
                        string tag = multiMatch.Groups["tag"].Value;
                        // A bare "[end]" line outside a field is skipped rather than opening a
                        // field named end.
                        if (!tag.Equals("end", StringComparison.OrdinalIgnoreCase))
                        {
                            currentMultiLineTag = tag;
                            dataBuffer.Clear();
                        }
                        continue;
                    }
                }
            }
            // 100 is reported even if the estimate never reached it; a multi-line field still open
            // at end of file is never processed.
            progress?.Report(100);
            // In enrichment mode the new document collects no items, so the updated base document
            // is the result.
            if (context.IsD84 && context.BaseDocument != null) return context.BaseDocument;
            return context.Document;
        }

        /// <summary>
        /// Receives a field's value from either line form and trims it before use.
        /// </summary>
        private void ProcessData(ParsingContext context, string tagName, string content)
        {
            content = content.Trim();
            TagDefinition def = TagRegistry.Get(tagName);

            // Bez and Bezeichnung title the innermost open group only while no item is open;
            // inside an item, or with no group open, they are ignored.
            if (tagName.Equals("Bez", StringComparison.OrdinalIgnoreCase) ||
                tagName.Equals("Bezeichnung", StringComparison.OrdinalIgnoreCase))
            {
                if (context.CurrentItem == null && context.GroupStack.Count > 0)
                    context.GroupStack.Peek().Titel = content;
                return;
            }

            // Other fields reach the item only while one is open and only if the tag has an
            // ApplyToItem setter.
            if (context.CurrentItem != null && def != null && def.ApplyToItem != null)
            {
                def.ApplyToItem(context.CurrentItem, content);
            }
        }
    }
}
