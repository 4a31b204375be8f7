// Stand-in for Excel's object model (Microsoft.Office.Interop.Excel): Range over a sheet's in-memory cells,
// storing values as Excel does (numbers, enums and dates as double, text as string, empty as null).
// Formatting members and data validation keep their value and render nothing. Excel is a host program that is
// not rebuilt.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Excel
{
    internal enum RangeKind { Cells, Rows, Columns }

    /// <summary>The shape of Excel's indexed properties: ws.Range[a, b], rng.Resize[r, c].</summary>
    public sealed class IndexedRange
    {
        private readonly Func<object, object, Range> _get;
        internal IndexedRange(Func<object, object, Range> get) { _get = get; }
        public Range this[object Cell1, object Cell2 = null] => _get(Cell1, Cell2);
    }

    internal sealed record Formula(string Text);
    internal sealed record ErrorValue(int Code);

    public class Range : IEnumerable
    {
        internal readonly int R1, C1, R2, C2;
        internal readonly RangeKind Kind;
        private static readonly Regex Address = new(@"^\$?([A-Za-z]{0,3})\$?(\d*)$");

        internal Range(Worksheet ws, int r1, int c1, int r2, int c2, RangeKind kind = RangeKind.Cells)
        {
            if (r1 < 1 || c1 < 1 || r2 > Worksheet.MaxRows || c2 > Worksheet.MaxColumns || r1 > r2 || c1 > c2)
                throw XlError.Refused("The range lies outside the sheet.");
            Worksheet = ws; R1 = r1; C1 = c1; R2 = r2; C2 = c2; Kind = kind;
        }

        public Worksheet Worksheet { get; }
        public object Parent => Worksheet;
        public Application Application => Worksheet.Application;
        public int Row => R1;
        public int Column => C1;
        public long CountLarge => Kind switch { RangeKind.Rows => R2 - R1 + 1, RangeKind.Columns => C2 - C1 + 1, _ => (long)(R2 - R1 + 1) * (C2 - C1 + 1) };
        public int Count => (int)Math.Min(CountLarge, int.MaxValue);
        public Range Cells => new(Worksheet, R1, C1, R2, C2);
        public Range Rows => new(Worksheet, R1, C1, R2, C2, RangeKind.Rows);
        public Range Columns => new(Worksheet, R1, C1, R2, C2, RangeKind.Columns);
        public Range EntireRow => new(Worksheet, R1, 1, R2, Worksheet.MaxColumns, RangeKind.Rows);
        public Range EntireColumn => new(Worksheet, 1, C1, Worksheet.MaxRows, C2, RangeKind.Columns);

        /// <summary>[i]: the i-th row of Rows, column of Columns, else cell (row by row); [r, c]: the cell
        /// relative to the top left (c may be a column letter).</summary>
        public Range this[object RowIndex, object ColumnIndex = null]
        {
            get
            {
                if (!XlError.IsMissing(ColumnIndex))
                    return Cell(R1 + ToIndex(RowIndex) - 1, C1 + ToIndex(ColumnIndex) - 1);
                int i = ToIndex(RowIndex) - 1;
                return Kind switch
                {
                    RangeKind.Rows => new Range(Worksheet, R1 + i, C1, R1 + i, C2, RangeKind.Rows),
                    RangeKind.Columns => new Range(Worksheet, R1, C1 + i, R2, C1 + i, RangeKind.Columns),
                    _ => Cell(R1 + i / (C2 - C1 + 1), C1 + i % (C2 - C1 + 1)),
                };
            }
        }

        public IndexedRange Resize => new((r, c) => new Range(Worksheet, R1, C1,
            R1 + (XlError.IsMissing(r) ? R2 - R1 + 1 : ToIndex(r)) - 1, C1 + (XlError.IsMissing(c) ? C2 - C1 + 1 : ToIndex(c)) - 1));

        /// <summary>One cell: its value (null when empty). Several: a 1-based object[,].</summary>
        public object Value2
        {
            get
            {
                if (R1 == R2 && C1 == C2) return Worksheet.GetValue(R1, C1);
                if ((long)(R2 - R1 + 1) * (C2 - C1 + 1) > 50_000_000) throw XlError.Refused("Not enough memory.");
                var a = Array.CreateInstance(typeof(object), new[] { R2 - R1 + 1, C2 - C1 + 1 }, new[] { 1, 1 });
                for (int r = R1; r <= R2; r++)
                    for (int c = C1; c <= C2; c++)
                        a.SetValue(Worksheet.GetValue(r, c), r - R1 + 1, c - C1 + 1);
                return a;
            }
            // Text that starts with "=" is stored here as plain text. In Excel, writing such text
            // to Value2 enters a formula. Use Formula to enter one here.
            set => Fill(value, (r, c, v, _) => Set(r, c, ToCell(v)));
        }

        /// <summary>The formula of the top-left cell (or its value as text). Setting text that starts with "="
        /// enters a formula; on several cells, relative references move with each cell as in Excel.
        /// Value2 gives the result of + - * /, = (text), parentheses, numbers, "text", references (A1, $A$1,
        /// A1:B3, Sheet!A1) and SUM / ROUND / IF.</summary>
        public string Formula
        {
            // Only the top-left cell is read. Excel returns an array of formulas when the range
            // has several cells.
            get => Worksheet.Contents.TryGetValue((R1, C1), out var v) ? v switch
            {
                Formula f => f.Text,
                double d => d.ToString("R", CultureInfo.InvariantCulture),
                bool b => b ? "TRUE" : "FALSE",
                ErrorValue e => FormulaEngine.ErrorText(e.Code),
                _ => v.ToString(),
            } : "";
            set => Fill(value, (r, c, v, scalar) =>
                Set(r, c, v is string s && s.Length > 1 && s[0] == '='
                    ? new Formula(scalar ? FormulaEngine.Move(s, r - R1, c - C1) : s) : ToCell(v)));
        }

        public bool HasFormula => Worksheet.Contents.TryGetValue((R1, C1), out var v) && v is Formula;

        public object Clear()
        {
            // Only formats set on rectangles inside the range are removed, so a format set on a
            // larger range still applies to these cells. Excel's Clear resets the formats of every
            // cell in the range.
            foreach (var k in Worksheet.Formats.Keys.Where(k => k.Item1 >= R1 && k.Item3 <= R2 && k.Item2 >= C1 && k.Item4 <= C2).ToList())
                Worksheet.Formats.Remove(k);
            return ClearContents();
        }

        public object ClearContents()
        {
            foreach (var k in Worksheet.Contents.Keys.Where(Contains).ToList()) Worksheet.Contents.Remove(k);
            return true;
        }

        /// <summary>Searches row by row (or column by column) from the cell after After, wrapping around;
        /// "*" matches any non-empty cell, * and ? are wildcards. Returns null when nothing matches.</summary>
        public Range Find(object What, object After = null, object LookIn = null, object LookAt = null,
            object SearchOrder = null, XlSearchDirection SearchDirection = XlSearchDirection.xlNext,
            object MatchCase = null, object MatchByte = null, object SearchFormat = null)
        {
            // LookIn, MatchByte and SearchFormat are ignored, and computed values are always
            // searched. LookAt, SearchOrder and MatchCase fall back to their defaults on every
            // call, unlike Excel, which keeps the settings of the last search.
            string pattern = Regex.Escape(Convert.ToString(What, CultureInfo.CurrentCulture) ?? "").Replace(@"\*", ".*").Replace(@"\?", ".");
            pattern = LookAt is XlLookAt.xlWhole ? "^" + pattern + "$" : pattern;
            var regex = new Regex(pattern, MatchCase is true ? RegexOptions.None : RegexOptions.IgnoreCase);
            bool byColumns = SearchOrder is XlSearchOrder.xlByColumns;
            Func<(int R, int C), (int, int)> order = k => byColumns ? (k.C, k.R) : (k.R, k.C);
            var hits = Worksheet.Contents.Keys.Where(Contains)
                .Where(k => Worksheet.GetValue(k.R, k.C) is object v && regex.IsMatch(Convert.ToString(v, CultureInfo.CurrentCulture)))
                .OrderBy(order).ToList();
            if (hits.Count == 0) return null;
            var start = order(After is Range a ? (a.R1, a.C1) : (R1, C1));
            var hit = SearchDirection == XlSearchDirection.xlPrevious
                ? hits.LastOrDefault(k => order(k).CompareTo(start) < 0, hits[^1])
                : hits.FirstOrDefault(k => order(k).CompareTo(start) > 0, hits[0]);
            return Cell(hit.R, hit.C);
        }

        // Formatting: kept per range, never rendered.
        public object NumberFormat { get => Format("NumberFormat", "General"); set => SetFormat("NumberFormat", value); }
        public object ColumnWidth { get => Format("ColumnWidth", 8.43); set => SetFormat("ColumnWidth", value); }
        public object WrapText { get => Format("WrapText", false); set => SetFormat("WrapText", value); }
        public object VerticalAlignment { get => Format("VerticalAlignment", XlVAlign.xlVAlignBottom); set => SetFormat("VerticalAlignment", value); }
        public Font Font => new(this);
        public Validation Validation => new(this);
        /// <summary>
        /// No width or height changes in this stub, unlike Excel, which fits them to the contents.
        /// </summary>
        public object AutoFit() => true;

        /// <summary>Whole rows (or whole columns) get one outline level more, at most 8, as in Excel.</summary>
        public object Group(object Start = null, object End = null, object By = null, object Periods = null)
        {
            bool rows = C1 == 1 && C2 == Worksheet.MaxColumns, columns = R1 == 1 && R2 == Worksheet.MaxRows;
            if (!rows && !columns) throw XlError.Refused("Group needs whole rows or whole columns.");
            var levels = rows ? Worksheet.RowLevels : Worksheet.ColumnLevels;
            int from = rows ? R1 : C1, to = rows ? R2 : C2;
            if (Enumerable.Range(from, to - from + 1).Any(i => levels.GetValueOrDefault(i) >= 7))
                throw XlError.Refused("No more than eight outline levels.");
            for (int i = from; i <= to; i++) levels[i] = levels.GetValueOrDefault(i) + 1;
            return true;
        }

        /// <summary>Removes the grouping of the range's rows and columns.</summary>
        public object ClearOutline()
        {
            foreach (int r in Worksheet.RowLevels.Keys.Where(r => r >= R1 && r <= R2).ToList()) Worksheet.RowLevels.Remove(r);
            foreach (int c in Worksheet.ColumnLevels.Keys.Where(c => c >= C1 && c <= C2).ToList()) Worksheet.ColumnLevels.Remove(c);
            return true;
        }

        public object OutlineLevel => (Kind == RangeKind.Columns ? Worksheet.ColumnLevels.GetValueOrDefault(C1) : Worksheet.RowLevels.GetValueOrDefault(R1)) + 1;

        public IEnumerator GetEnumerator()
        {
            for (int i = 1; i <= Count; i++) yield return this[i];
        }

        internal object Format(string name, object fallback)
        {
            if (Worksheet.Formats.TryGetValue((R1, C1, R2, C2, name), out var v)) return v;
            foreach (var kv in Worksheet.Formats)
                if (kv.Key.Item5 == name && kv.Key.Item1 <= R1 && kv.Key.Item2 <= C1 && kv.Key.Item3 >= R2 && kv.Key.Item4 >= C2) return kv.Value;
            return fallback;
        }

        internal void SetFormat(string name, object value) => Worksheet.Formats[(R1, C1, R2, C2, name)] = value;

        private bool Contains((int R, int C) k) => k.R >= R1 && k.R <= R2 && k.C >= C1 && k.C <= C2;
        private Range Cell(int r, int c) => new(Worksheet, r, c, r, c);

        private void Set(int r, int c, object stored)
        {
            if (stored == null) Worksheet.Contents.Remove((r, c));
            else Worksheet.Contents[(r, c)] = stored;
        }

        /// <summary>Spreads a value over the range like Excel: a 2-D array of any base from the top left
        /// (one row or column is repeated, cells beyond the array get #N/A), a 1-D array as one row,
        /// a single value into every cell.</summary>
        private void Fill(object value, Action<int, int, object, bool> set)
        {
            if (value is Array a && a.Rank <= 2)
            {
                int n0 = a.Rank == 2 ? a.GetLength(0) : 1, n1 = a.GetLength(a.Rank - 1);
                int l0 = a.GetLowerBound(0), l1 = a.GetLowerBound(a.Rank - 1);
                for (int r = R1; r <= R2; r++)
                    for (int c = C1; c <= C2; c++)
                    {
                        int i = n0 == 1 ? 0 : r - R1, j = n1 == 1 ? 0 : c - C1;
                        object v = i >= n0 || j >= n1 ? new ErrorValue((int)XlCVError.xlErrNA)
                            : a.Rank == 2 ? a.GetValue(l0 + i, l1 + j) : a.GetValue(l1 + j);
                        set(r, c, v, false);
                    }
            }
            else if (ToCell(value) == null) ClearContents();
            else
                for (int r = R1; r <= R2; r++)
                    for (int c = C1; c <= C2; c++) set(r, c, value, true);
        }

        /// <summary>What Excel keeps for a value written through COM.</summary>
        internal static object ToCell(object v) => v switch
        {
            null or DBNull or System.Reflection.Missing => null,
            string s => s.Length == 0 ? null : s,
            bool or ErrorValue => v,
            DateTime d => d.ToOADate(),
            Enum e => Convert.ToDouble(e, CultureInfo.InvariantCulture),
            char ch => ch.ToString(),
            byte or sbyte or short or ushort or int or uint or long or ulong or float or double or decimal => Convert.ToDouble(v, CultureInfo.InvariantCulture),
            Range rg => ToCell(rg.Value2),
            _ => v.ToString(),
        };

        internal static int ToIndex(object index) => index is string s && Regex.IsMatch(s, "^[A-Za-z]{1,3}$")
            ? s.ToUpperInvariant().Aggregate(0, (n, ch) => n * 26 + ch - 'A' + 1)
            : Convert.ToInt32(index, CultureInfo.InvariantCulture);

        /// <summary>ws.Range[...]: addresses like "A1", "$A$1", "A1:C3", "A:B", "3:5", or Range objects;
        /// with two arguments, the box around both.</summary>
        internal static Range FromArguments(Worksheet ws, object cell1, object cell2)
        {
            Range a = Parse(ws, cell1);
            if (XlError.IsMissing(cell2)) return a;
            Range b = Parse(ws, cell2);
            return new Range(ws, Math.Min(a.R1, b.R1), Math.Min(a.C1, b.C1), Math.Max(a.R2, b.R2), Math.Max(a.C2, b.C2));
        }

        private static Range Parse(Worksheet ws, object cell)
        {
            if (cell is Range r) return r.Worksheet == ws ? r : throw XlError.Refused("The ranges lie on different sheets.");
            string[] parts = (cell as string ?? throw XlError.Refused($"'{cell}' is not an address.")).Split(':');
            if (parts.Length > 2) throw XlError.Refused($"'{cell}' is not an address.");
            var ends = parts.Select(p => Address.Match(p.Trim())).ToArray();
            if (ends.Any(m => !m.Success || m.Groups[1].Length + m.Groups[2].Length == 0)) throw XlError.Refused($"'{cell}' is not an address.");
            int Row(Match m, int whole) => m.Groups[2].Length > 0 ? int.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture) : whole;
            int Col(Match m, int whole) => m.Groups[1].Length > 0 ? ToIndex(m.Groups[1].Value) : whole;
            Match first = ends[0], last = ends[^1];
            return new Range(ws, Row(first, 1), Col(first, 1), Row(last, Worksheet.MaxRows), Col(last, Worksheet.MaxColumns));
        }
    }

    public class Font
    {
        private readonly Range _r;
        internal Font(Range r) { _r = r; }
        public object Bold { get => _r.Format("Font.Bold", false); set => _r.SetFormat("Font.Bold", value); }
        public object Size { get => _r.Format("Font.Size", 11.0); set => _r.SetFormat("Font.Size", value); }
    }

    /// <summary>Data validation, kept with the range like formatting; values written through COM are not checked, as in Excel.</summary>
    public class Validation
    {
        private readonly Range _r;
        internal Validation(Range r) { _r = r; }

        /// <summary>Refused where a cell of the range has a validation already, as in Excel.</summary>
        public void Add(XlDVType Type, object AlertStyle = null, object Operator = null, object Formula1 = null, object Formula2 = null)
        {
            if (Existing().Count > 0) throw XlError.Refused("The range has a validation already.");
            _r.SetFormat("Validation", (Type, AlertStyle, Operator, Formula1, Formula2));
        }

        public void Delete() => Existing().ForEach(k => _r.Worksheet.Formats.Remove(k));

        private List<(int, int, int, int, string)> Existing() => _r.Worksheet.Formats.Keys.Where(k => k.Item5 == "Validation"
            && k.Item1 <= _r.R2 && k.Item3 >= _r.R1 && k.Item2 <= _r.C2 && k.Item4 >= _r.C1).ToList();
    }
}
