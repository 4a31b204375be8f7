// Stand-in for Excel's object model (Microsoft.Office.Interop.Excel): the Application with its workbooks,
// flags and events, all in memory. Excel is a host program that is not rebuilt; a host program or a test
// creates `new Application()` and hands it to Excel-DNA's stand-in (ExcelDnaUtil.Application).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        private Workbook _active;
        private int _bookCounter;
        internal readonly Dictionary<string, Workbook> SavedFiles = new(StringComparer.OrdinalIgnoreCase);

        public Application() { Workbooks = new Workbooks(this); }

        public Workbooks Workbooks { get; }
        public Workbook ActiveWorkbook => _active;
        public Window ActiveWindow => _active?.Window;
        public object ActiveSheet => _active?.ActiveSheet;
        public bool ScreenUpdating { get; set; } = true;
        public bool DisplayAlerts { get; set; } = true;
        public bool EnableEvents { get; set; } = true;
        public XlCalculation Calculation { get; set; } = XlCalculation.xlCalculationAutomatic;

        public event AppEvents_WorkbookOpenEventHandler WorkbookOpen;
        public event AppEvents_WorkbookBeforeCloseEventHandler WorkbookBeforeClose;
        public event AppEvents_WorkbookActivateEventHandler WorkbookActivate;
        public event AppEvents_SheetActivateEventHandler SheetActivate;

        /// <summary>The cells both ranges share, or null when they are disjoint.</summary>
        public Range Intersect(Range Arg1, Range Arg2)
        {
            if (Arg1 == null || Arg2 == null || Arg1.Worksheet != Arg2.Worksheet) return null;
            int r1 = Math.Max(Arg1.R1, Arg2.R1), c1 = Math.Max(Arg1.C1, Arg2.C1);
            int r2 = Math.Min(Arg1.R2, Arg2.R2), c2 = Math.Min(Arg1.C2, Arg2.C2);
            return r1 > r2 || c1 > c2 ? null : new Range(Arg1.Worksheet, r1, c1, r2, c2);
        }

        internal string NextBookName() => "Mappe" + ++_bookCounter;

        internal void Activate(Workbook wb)
        {
            if (_active == wb) return;
            _active = wb;
            if (wb != null && EnableEvents) WorkbookActivate?.Invoke(wb);
        }

        internal void RaiseOpen(Workbook wb) { if (EnableEvents) WorkbookOpen?.Invoke(wb); }
        internal void RaiseSheetActivate(Worksheet ws) { if (EnableEvents) SheetActivate?.Invoke(ws); }

        internal bool RaiseBeforeClose(Workbook wb)
        {
            bool cancel = false;
            if (EnableEvents) WorkbookBeforeClose?.Invoke(wb, ref cancel);
            return cancel;
        }

        internal void Remove(Workbook wb)
        {
            Workbooks.List.Remove(wb);
            if (_active == wb)
            {
                _active = null;
                Activate(Workbooks.List.Count > 0 ? Workbooks.List[^1] : null);
            }
        }
    }

    public class Workbooks : IEnumerable
    {
        private readonly Application _app;
        internal readonly List<Workbook> List = new();
        internal Workbooks(Application app) { _app = app; }

        public Application Application => _app;
        public object Parent => _app;
        public int Count => List.Count;

        /// <summary>By position (1-based) or by workbook name.</summary>
        public Workbook this[object Index] => Index is string s
            ? List.Find(w => string.Equals(w.Name, s, StringComparison.OrdinalIgnoreCase)) ?? throw XlError.BadIndex(s)
            : Convert.ToInt32(Index) is int i && i >= 1 && i <= List.Count ? List[i - 1] : throw XlError.BadIndex(Index);

        /// <summary>A new workbook with one sheet; it becomes the active workbook.</summary>
        public Workbook Add(object Template = null)
        {
            var wb = new Workbook(_app, _app.NextBookName());
            wb.Sheets.AddSheet();
            List.Add(wb);
            _app.Activate(wb);
            return wb;
        }

        /// <summary>Opens a copy of a workbook saved earlier with SaveAs/Save in this Application
        /// (there is no file format here); it is active when WorkbookOpen is raised, as in Excel.</summary>
        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null)
        {
            string full = Path.GetFullPath(Filename);
            var open = List.Find(w => string.Equals(w.FullName, full, StringComparison.OrdinalIgnoreCase));
            if (open != null) { open.Activate(); return open; }
            if (!_app.SavedFiles.TryGetValue(full, out var saved))
                throw XlError.Refused($"'{Filename}' could not be found.");
            var wb = saved.Copy();
            List.Add(wb);
            _app.Activate(wb);
            _app.RaiseOpen(wb);
            return wb;
        }

        public IEnumerator GetEnumerator() => new List<Workbook>(List).GetEnumerator();
    }
}
