// Stand-in for Excel's object model (Microsoft.Office.Interop.Excel): Workbook, its Window and its Names
// (workbook-level defined names, which outlive its sheets), all in memory. Excel is a host program that
// is not rebuilt.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbook
    {
        private readonly Application _app;
        private string _fullName;

        internal Workbook(Application app, string name)
        {
            _app = app;
            Name = name;
            Sheets = new Sheets(this);
            Names = new Names(this);
            Window = new Window(this);
            Windows = new Windows(Window);
        }

        public Application Application => _app;
        public object Parent => _app;
        public string Name { get; private set; }
        /// <summary>The path after SaveAs, else the name (like an unsaved workbook in Excel).</summary>
        public string FullName => _fullName ?? Name;
        public string Path => _fullName == null ? "" : System.IO.Path.GetDirectoryName(_fullName);
        public bool Saved { get; set; }
        public Sheets Sheets { get; }
        public Sheets Worksheets => Sheets;
        public Names Names { get; }
        public Windows Windows { get; }
        internal Window Window { get; }
        public object ActiveSheet => Sheets.Active;

        public void Activate() => _app.Activate(this);

        /// <summary>Raises WorkbookBeforeClose; unless cancelled, the workbook leaves Workbooks.</summary>
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            if (_app.RaiseBeforeClose(this)) return;
            if (SaveChanges is bool save && save)
            {
                if (!XlError.IsMissing(Filename)) SaveAs(Filename);
                else if (_fullName != null) Save();
            }
            _app.Remove(this);
        }

        /// <summary>Keeps a copy in the Application under the full path; Workbooks.Open reads it back.</summary>
        public void SaveAs(object Filename, object FileFormat = null)
        {
            _fullName = System.IO.Path.GetFullPath(Convert.ToString(Filename, CultureInfo.InvariantCulture));
            Name = System.IO.Path.GetFileName(_fullName);
            Save();
        }

        public void Save()
        {
            if (_fullName == null) throw XlError.Refused("The workbook has no file name; use SaveAs.");
            _app.SavedFiles[_fullName] = Copy();
            Saved = true;
        }

        internal Workbook Copy()
        {
            var wb = new Workbook(_app, Name) { _fullName = _fullName, Saved = true };
            foreach (Worksheet ws in Sheets) wb.Sheets.List.Add(ws.Copy(wb));
            wb.Sheets.Active = wb.Sheets.List.Find(s => s.Name == Sheets.Active?.Name);
            foreach (Name n in Names) wb.Names.List.Add(new DefinedName(wb.Names, n.Name, (string)n.RefersTo) { Visible = n.Visible });
            return wb;
        }
    }

    /// <summary>The workbook's window; Hwnd differs for every window.</summary>
    public class Window
    {
        private static int _nextHwnd = 0x10000;
        private readonly Workbook _wb;
        internal Window(Workbook wb) { _wb = wb; Hwnd = Interlocked.Add(ref _nextHwnd, 2); }

        public int Hwnd { get; }
        /// <summary>The Workbook.</summary>
        public object Parent => _wb;
        public object Caption => _wb.Name;
        public object ActiveSheet => _wb.ActiveSheet;
        public void Activate() => _wb.Activate();
    }

    public class Windows : IEnumerable
    {
        private readonly Window _window;
        internal Windows(Window window) { _window = window; }
        public int Count => 1;
        public Window this[object Index] => Convert.ToInt32(Index) == 1 ? _window : throw XlError.BadIndex(Index);
        public IEnumerator GetEnumerator() { yield return _window; }
    }

    /// <summary>The workbook's defined names.</summary>
    public class Names : IEnumerable
    {
        internal readonly List<Name> List = new();
        internal Names(Workbook wb) { Parent = wb; }

        public object Parent { get; }
        public int Count => List.Count;

        /// <summary>Adds the name or replaces its RefersTo. RefersTo is kept as given when it starts with "=";
        /// other text is kept as a text constant (="text"), numbers as =number.</summary>
        public Name Add(object Name = null, object RefersTo = null, object Visible = null)
        {
            string name = Convert.ToString(Name, CultureInfo.InvariantCulture);
            if (string.IsNullOrWhiteSpace(name) || name.IndexOfAny(new[] { ' ', '!', '"', '=' }) >= 0)
                throw XlError.Refused($"'{name}' is not a valid name.");
            string refersTo = RefersTo switch
            {
                string s when s.StartsWith('=') => s,
                string s => "=\"" + s.Replace("\"", "\"\"") + "\"",
                bool b => b ? "=TRUE" : "=FALSE",
                null => throw XlError.Refused("RefersTo is missing."),
                _ => "=" + Convert.ToString(RefersTo, CultureInfo.InvariantCulture),
            };
            var n = Find(name);
            if (n == null) List.Add(n = new DefinedName(this, name, refersTo));
            else n.RefersTo = refersTo;
            if (Visible is bool v) n.Visible = v;
            return n;
        }

        /// <summary>By name or by position (1-based); throws a COMException when there is none.</summary>
        public Name Item(object Index = null, object IndexLocal = null, object RefersTo = null)
        {
            object key = XlError.IsMissing(Index) ? IndexLocal : Index;
            if (key is string s) return Find(s) ?? throw XlError.BadIndex(s);
            int i = Convert.ToInt32(key);
            return i >= 1 && i <= List.Count ? List[i - 1] : throw XlError.BadIndex(key);
        }

        private Name Find(string name) => List.Find(n => string.Equals(n.Name, name, StringComparison.OrdinalIgnoreCase));
        public IEnumerator GetEnumerator() => new List<Name>(List).GetEnumerator();
    }

    /// <summary>A defined name (an interface, as in Excel's object model, so it can have a Name member).</summary>
    public interface Name
    {
        string Name { get; set; }
        /// <summary>The formula text, e.g. ="value".</summary>
        object RefersTo { get; set; }
        /// <summary>Same text as RefersTo, like Excel's Name.Value.</summary>
        string Value { get; set; }
        bool Visible { get; set; }
        object Parent { get; }
        void Delete();
    }

    internal sealed class DefinedName : Name
    {
        private readonly Names _names;
        internal DefinedName(Names names, string name, string refersTo) { _names = names; Name = name; RefersTo = refersTo; }

        public string Name { get; set; }
        public object RefersTo { get; set; }
        public string Value { get => (string)RefersTo; set => RefersTo = value; }
        public bool Visible { get; set; } = true;
        public object Parent => _names.Parent;
        public void Delete() => _names.List.Remove(this);
    }
}
