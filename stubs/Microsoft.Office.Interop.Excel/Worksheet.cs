// Stand-in for Excel's object model (Microsoft.Office.Interop.Excel): Sheets, Worksheet and Outline; a
// sheet keeps its cells in memory. Excel is a host program that is not rebuilt.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public class Sheets : IEnumerable
    {
        private readonly Workbook _wb;
        private int _counter;
        internal readonly List<Worksheet> List = new();
        internal Worksheet Active;
        internal Sheets(Workbook wb) { _wb = wb; }

        public Application Application => _wb.Application;
        public object Parent => _wb;
        public int Count => List.Count;

        /// <summary>By position (1-based) or by name; an unknown name throws like Excel.</summary>
        public object this[object Index] => Index is string s
            ? Find(s) ?? throw XlError.BadIndex(s)
            : Convert.ToInt32(Index) is int i && i >= 1 && i <= List.Count ? List[i - 1] : throw XlError.BadIndex(Index);

        /// <summary>A new worksheet named "Tabelle&lt;n&gt;", inserted before the active sheet (or before/after
        /// the given sheet); it becomes the active sheet. Returns the Worksheet.</summary>
        public object Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            // Count and Type are ignored, so exactly one worksheet is added. Excel adds Count
            // sheets.
            int at = Before is Worksheet b ? List.IndexOf(b)
                : After is Worksheet a ? List.IndexOf(a) + 1
                : Active == null ? List.Count : List.IndexOf(Active);
            var ws = AddSheet(at);
            ws.Activate();
            return ws;
        }

        internal Worksheet AddSheet(int at = -1)
        {
            string name;
            do name = "Tabelle" + ++_counter; while (Find(name) != null);
            var ws = new Worksheet(_wb, name);
            List.Insert(at < 0 ? List.Count : at, ws);
            Active ??= ws;
            return ws;
        }

        internal Worksheet Find(string name) =>
            List.Find(w => string.Equals(w.Name, name, StringComparison.OrdinalIgnoreCase));

        /// <summary>Makes another visible sheet active when the active one goes away or is hidden.</summary>
        internal void LeaveActive(Worksheet ws)
        {
            if (Active != ws) return;
            int i = List.IndexOf(ws);
            var next = List.Skip(i + 1).FirstOrDefault(s => s.IsVisible) ?? List.Take(i).LastOrDefault(s => s.IsVisible);
            Active = null;
            next?.Activate();
        }

        public IEnumerator GetEnumerator() => new List<Worksheet>(List).GetEnumerator();
    }

    public class Worksheet
    {
        internal const int MaxRows = 1048576, MaxColumns = 16384;
        private readonly Workbook _wb;
        private string _name;
        private XlSheetVisibility _visible = XlSheetVisibility.xlSheetVisible;

        /// <summary>Cell contents by (row, column): double, string, bool, ErrorValue or Formula.</summary>
        internal Dictionary<(int R, int C), object> Contents = new();
        /// <summary>Formatting values by (rectangle, member name); kept, never rendered.</summary>
        internal Dictionary<(int, int, int, int, string), object> Formats = new();
        internal Dictionary<int, int> RowLevels = new(), ColumnLevels = new();

        internal Worksheet(Workbook wb, string name) { _wb = wb; _name = name; Outline = new Outline(this); }

        public Application Application => _wb.Application;
        /// <summary>The Workbook.</summary>
        public object Parent => _wb;
        public int Index => _wb.Sheets.List.IndexOf(this) + 1;

        /// <summary>Like Excel: 1 to 31 characters, none of : \ / ? * [ ], unique in the workbook.</summary>
        public string Name
        {
            get => _name;
            set
            {
                if (string.Equals(value, _name, StringComparison.Ordinal)) return;
                if (string.IsNullOrEmpty(value) || value.Length > 31 || value.IndexOfAny(new[] { ':', '\\', '/', '?', '*', '[', ']' }) >= 0)
                    throw XlError.Refused($"'{value}' is not a valid sheet name.");
                var other = _wb.Sheets.Find(value);
                if (other != null && other != this) throw XlError.Refused($"A sheet named '{value}' exists already.");
                _name = value;
            }
        }

        /// <summary>Hiding the last visible sheet is refused, as in Excel.</summary>
        public XlSheetVisibility Visible
        {
            get => _visible;
            set
            {
                if (value != XlSheetVisibility.xlSheetVisible && IsVisible && !_wb.Sheets.List.Exists(s => s != this && s.IsVisible))
                    throw XlError.Refused("A workbook must contain at least one visible sheet.");
                _visible = value;
                if (!IsVisible) _wb.Sheets.LeaveActive(this);
            }
        }

        internal bool IsVisible => _visible == XlSheetVisibility.xlSheetVisible;

        public Range Cells => new Range(this, 1, 1, MaxRows, MaxColumns);
        public Range Rows => new Range(this, 1, 1, MaxRows, MaxColumns, RangeKind.Rows);
        public Range Columns => new Range(this, 1, 1, MaxRows, MaxColumns, RangeKind.Columns);

        /// <summary>ws.Range["A1"], ws.Range["A1:C3"], ws.Range["A1", "C3"], ws.Range[cell1, cell2].</summary>
        public IndexedRange Range => new IndexedRange((a, b) => Excel.Range.FromArguments(this, a, b));

        /// <summary>The bounding box of the non-empty cells, or A1 when the sheet is empty.</summary>
        public Range UsedRange
        {
            get
            {
                // Only cell contents count here. Excel's used range also covers cells that only
                // carry formatting.
                if (Contents.Count == 0) return new Range(this, 1, 1, 1, 1);
                int r1 = int.MaxValue, c1 = int.MaxValue, r2 = 0, c2 = 0;
                foreach (var (r, c) in Contents.Keys) { r1 = Math.Min(r1, r); c1 = Math.Min(c1, c); r2 = Math.Max(r2, r); c2 = Math.Max(c2, c); }
                return new Range(this, r1, c1, r2, c2);
            }
        }

        public Outline Outline { get; }

        /// <summary>A cell's value as Value2 gives it: formulas computed, errors as Int32.</summary>
        internal object GetValue(int r, int c) => !Contents.TryGetValue((r, c), out var v) ? null
            : v is Formula f ? FormulaEngine.Evaluate(this, f.Text) : v is ErrorValue e ? e.Code : v;

        public void Activate()
        {
            _wb.Activate();
            if (_wb.Sheets.Active == this) return;
            _wb.Sheets.Active = this;
            Application.RaiseSheetActivate(this);
        }

        /// <summary>Removes the sheet; deleting the last visible sheet is refused, as in Excel.</summary>
        public object Delete()
        {
            if (IsVisible && !_wb.Sheets.List.Exists(s => s != this && s.IsVisible))
                throw XlError.Refused("A workbook must contain at least one visible sheet.");
            _wb.Sheets.LeaveActive(this);
            _wb.Sheets.List.Remove(this);
            return true;
        }

        internal Worksheet Copy(Workbook wb) => new Worksheet(wb, _name)
        {
            _visible = _visible,
            Contents = new(Contents), Formats = new(Formats), RowLevels = new(RowLevels), ColumnLevels = new(ColumnLevels),
        };
    }

    public class Outline
    {
        private readonly Worksheet _ws;
        internal Outline(Worksheet ws) { _ws = ws; }
        public object Parent => _ws;
        public XlSummaryRow SummaryRow { get; set; } = XlSummaryRow.xlSummaryBelow;
        /// <summary>
        /// Shows and hides nothing in this stub, unlike Excel, which collapses the outline to the
        /// given levels.
        /// </summary>
        public object ShowLevels(object RowLevels = null, object ColumnLevels = null) => true;
    }
}
