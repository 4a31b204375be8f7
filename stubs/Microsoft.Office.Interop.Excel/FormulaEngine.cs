// Stand-in for Excel's object model (Microsoft.Office.Interop.Excel): computes the formulas the add-in
// writes (numbers, "text", references such as A1, $A$1, A1:B3 and Sheet!A1, + - * /, =, parentheses, SUM,
// ROUND, IF), so Value2 of a formula cell gives its result. Excel is a host program that is not rebuilt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Reads a formula by recursive descent over its text with one cursor. Each Evaluate call
    /// builds a new engine and goes through Comparison, Sum, Product and Unary, from loosest to
    /// tightest binding, taking characters through Peek, Word and Expect. Any failure is thrown as
    /// an XlErr, and Evaluate turns it into the Int32 error value. A single-cell reference left at
    /// the end is read as that cell's value. More than 100 nested Evaluate calls on one thread give
    /// #REF!.
    /// </summary>
    internal sealed class FormulaEngine
    {
        private sealed class XlErr(XlCVError code) : Exception { public readonly int Code = (int)code; }

        [ThreadStatic] private static int _depth;
        private static readonly Regex TextLiteral = new(@"\G""((?:[^""]|"""")*)""");
        private static readonly Regex CellRef = new(@"^\$?([A-Za-z]{1,3})\$?(\d+)$");
        private static readonly Regex Movable = new(@"""(?:[^""]|"""")*""|(?<![A-Za-z0-9_.])(\$?)([A-Za-z]{1,3})(\$?)(\d+)(?![A-Za-z0-9_(])");
        private readonly string _s;
        private readonly Worksheet _ws;
        private int _p = 1;

        private FormulaEngine(Worksheet ws, string text) { _ws = ws; _s = text; }

        /// <summary>The result as Value2 gives it: a double (or the value of a single referenced cell), or an
        /// Int32 error value.</summary>
        internal static object Evaluate(Worksheet ws, string text)
        {
            if (_depth > 100) return (int)XlCVError.xlErrRef;
            _depth++;
            try
            {
                var engine = new FormulaEngine(ws, text);
                object v = engine.Comparison();
                if (engine.Peek() != '\0') throw new XlErr(XlCVError.xlErrName);
                if (v is not Range r) return v;
                if (r.Count != 1) throw new XlErr(XlCVError.xlErrValue);
                return r.Worksheet.GetValue(r.R1, r.C1) is object cell ? (cell is int e ? throw new XlErr((XlCVError)e) : cell) : 0.0;
            }
            catch (XlErr e) { return e.Code; }
            finally { _depth--; }
        }

        internal static string ErrorText(int code) => (XlCVError)code switch
        {
            XlCVError.xlErrDiv0 => "#DIV/0!", XlCVError.xlErrNA => "#N/A", XlCVError.xlErrName => "#NAME?",
            XlCVError.xlErrNull => "#NULL!", XlCVError.xlErrNum => "#NUM!", XlCVError.xlErrRef => "#REF!", _ => "#VALUE!",
        };

        /// <summary>Moves the relative references of a formula by rows and columns, as Excel does when one
        /// formula is written to several cells.</summary>
        internal static string Move(string formula, int rows, int columns) => Movable.Replace(formula, m =>
        {
            if (!m.Groups[2].Success) return m.Value;
            int col = Range.ToIndex(m.Groups[2].Value) + (m.Groups[1].Length == 0 ? columns : 0);
            int row = int.Parse(m.Groups[4].Value, CultureInfo.InvariantCulture) + (m.Groups[3].Length == 0 ? rows : 0);
            string letters = "";
            for (int c = col; c > 0; c = (c - 1) / 26) letters = (char)('A' + (c - 1) % 26) + letters;
            return col < 1 || row < 1 ? "#REF!" : m.Groups[1].Value + letters + m.Groups[3].Value + row.ToString(CultureInfo.InvariantCulture);
        });

        /// <summary>a = b: TRUE when both read as the same text, ignoring case.</summary>
        private object Comparison()
        {
            object v = Sum();
            // Both sides are compared as text here, so a number equals text that reads the same:
            // 1="1" gives TRUE here, while Excel gives FALSE. Operators such as <, <>, & and ^ are
            // not read here, so a formula using them ends in #NAME?, while Excel computes it.
            if (Peek() != '=') return v;
            _p++;
            return string.Equals(Text(v), Text(Sum()), StringComparison.OrdinalIgnoreCase);
        }

        private object Sum()
        {
            object v = Product();
            for (char op; (op = Peek()) == '+' || op == '-'; )
            {
                _p++;
                double a = Number(v), b = Number(Product());
                v = op == '+' ? a + b : a - b;
            }
            return v;
        }

        private object Product()
        {
            object v = Unary();
            for (char op; (op = Peek()) == '*' || op == '/'; )
            {
                _p++;
                double a = Number(v), b = Number(Unary());
                v = op == '*' ? a * b : b == 0 ? throw new XlErr(XlCVError.xlErrDiv0) : a / b;
            }
            return v;
        }

        private object Unary()
        {
            char c = Peek();
            if (c == '-' || c == '+') { _p++; double v = Number(Unary()); return c == '-' ? -v : v; }
            if (c == '(') { _p++; object v = Comparison(); Expect(')'); return v; }
            if (TextLiteral.Match(_s, _p) is { Success: true } text) { _p += text.Length; return text.Groups[1].Value.Replace("\"\"", "\""); }
            string word = Word();
            if (char.IsDigit(c) || c == '.')
                return double.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : throw new XlErr(XlCVError.xlErrName);
            if (Peek() == '(') return Function(word.ToUpperInvariant());
            Worksheet ws = _ws;
            if (_p < _s.Length && _s[_p] == '!')
            {
                _p++;
                ws = ((Workbook)_ws.Parent).Sheets.Find(word) ?? throw new XlErr(XlCVError.xlErrRef);
                word = Word();
            }
            Range cell = Cell(ws, word);
            if (_p < _s.Length && _s[_p] == ':') { _p++; cell = Range.FromArguments(ws, cell, Cell(ws, Word())); }
            return cell;
        }

        private object Function(string name)
        {
            _p++;
            var args = new List<object>();
            if (Peek() != ')')
                do args.Add(Comparison()); while (Peek() == ',' && ++_p > 0);
            Expect(')');
            if (name == "SUM")
                return args.Sum(a => a is not Range r ? Number(a) : r.Worksheet.Contents.Keys
                    .Where(k => k.R >= r.R1 && k.R <= r.R2 && k.C >= r.C1 && k.C <= r.C2)
                    .Sum(k => r.Worksheet.GetValue(k.R, k.C) switch { double d => d, int e => throw new XlErr((XlCVError)e), _ => 0 }));
            // ROUND accepts only 0 to 15 digits here and gives #NAME? for negative digits, while
            // in Excel ROUND(1234,-2) gives 1200. Every function other than SUM, ROUND and IF also
            // gives #NAME? here.
            if (name == "ROUND" && args.Count == 2 && Number(args[1]) is double n && n >= 0 && n <= 15)
                return Math.Round(Number(args[0]), (int)n, MidpointRounding.AwayFromZero);
            if (name == "IF" && args.Count is 2 or 3)
                return (Value(args[0]) is bool b ? b : Number(args[0]) != 0) ? args[1] : args.Count == 3 ? args[2] : false;
            throw new XlErr(XlCVError.xlErrName);
        }

        /// <summary>A single cell's value instead of its reference; an error value is thrown.</summary>
        private static object Value(object v)
        {
            if (v is Range r)
                v = r.Count == 1 ? r.Worksheet.GetValue(r.R1, r.C1) : throw new XlErr(XlCVError.xlErrValue);
            return v is int e ? throw new XlErr((XlCVError)e) : v;
        }

        private static string Text(object v) => Convert.ToString(Value(v), CultureInfo.InvariantCulture) ?? "";

        /// <summary>A value used in arithmetic: empty is 0, TRUE 1, text that reads as a number that number.</summary>
        private static double Number(object v)
        {
            return Value(v) switch
            {
                null => 0,
                double d => d,
                bool b => b ? 1 : 0,
                string s when double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out var d) => d,
                _ => throw new XlErr(XlCVError.xlErrValue),
            };
        }

        private static Range Cell(Worksheet ws, string word)
        {
            var m = CellRef.Match(word);
            if (!m.Success) throw new XlErr(XlCVError.xlErrName);
            int col = Range.ToIndex(m.Groups[1].Value), row = int.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture);
            if (row < 1 || row > Worksheet.MaxRows || col > Worksheet.MaxColumns) throw new XlErr(XlCVError.xlErrRef);
            return new Range(ws, row, col, row, col);
        }

        private string Word()
        {
            int start = _p;
            while (_p < _s.Length && (char.IsLetterOrDigit(_s[_p]) || _s[_p] is '$' or '_' or '.')) _p++;
            return _p > start ? _s[start.._p] : throw new XlErr(XlCVError.xlErrName);
        }

        private char Peek() { while (_p < _s.Length && _s[_p] == ' ') _p++; return _p < _s.Length ? _s[_p] : '\0'; }
        private void Expect(char c) { if (Peek() != c) throw new XlErr(XlCVError.xlErrName); _p++; }
    }
}
