/*
 * Builds and fills the invoice worksheet in the active workbook. CreateInvoiceSheet creates or
 * empties the sheet, then writes the header block, the column headings in row 6 and the column
 * formats. FillInvoiceSheet reads the import sheet, keeps only its position rows and writes them
 * below the headings in one block. It then puts formulas and drop-down lists on exactly those
 * rows. It returns early unless both sheets already exist, which FindSheet checks by name while
 * ignoring case.
 */
using ExcelDna.Integration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Office.Interop.Excel;
using ZugferdAddIn.UI;
using Application = Microsoft.Office.Interop.Excel.Application;
using Range = Microsoft.Office.Interop.Excel.Range;

namespace ZugferdAddIn;

/// <summary>
/// Das Rechnungsblatt: Kopfbereich (D3 bereits gezahlt, D4 Rundung), Spaltenköpfe und eine Zeile je GAEB-Position.
/// Die Spalten A bis N sind die, die FillExportInvoiceData beim Export liest.
/// </summary>
public static class InvoiceSheet
{
    /// <summary>Erste Positionszeile; die Spaltenköpfe stehen in der Zeile darüber.</summary>
    public const int StartPOSRow = 7;

    /// <summary>
    /// There are fourteen headings, one for each column from A to N. FillInvoiceSheet sizes its
    /// array by Headers.Length, so the row arrays it builds must keep this order and count.
    /// </summary>
    private static readonly string[] Headers =
    {
        "Pos.", "Kurztext", "Menge", "Einheit", "Einzelpreis", "Netto", "USt-Betrag", "USt-Satz",
        "USt-Kategorie", "Befreiungsgrund", "Brutto", "Langtext", "Kategorie", "Unterkategorie"
    };

    /// <summary>Legt das Rechnungsblatt an oder leert es und schreibt Kopfbereich und Spaltenköpfe.</summary>
    public static void CreateInvoiceSheet()
    {
        Workbook workbook = ((Application)ExcelDnaUtil.Application)?.ActiveWorkbook;
        if (workbook == null)
            return;

        Worksheet sheet = FindSheet(workbook, FillExportInvoiceData.SheetName);
        try
        {
            if (sheet == null)
            {
                sheet = (Worksheet)workbook.Worksheets.Add();
                sheet.Name = FillExportInvoiceData.SheetName;
            }
            else
            {
                // Clear removes formats as well as values, which is why every column format below
                // is written again.
                sheet.Cells.Clear();
            }

            sheet.Range["C3"].Value2 = "Bereits gezahlt:";
            sheet.Range["C4"].Value2 = "Rundungsbetrag:";
            sheet.Range["D3", "D4"].NumberFormat = "#,##0.00 €";

            object[,] header = new object[1, Headers.Length];
            for (int column = 0; column < Headers.Length; column++)
                header[0, column] = Headers[column];
            // With StartPOSRow 7 this range is A6:N6, and the 1×14 array fills it in a single
            // write.
            Range headerRange = sheet.Range["A" + (StartPOSRow - 1), "N" + (StartPOSRow - 1)];
            headerRange.Value2 = header;
            headerRange.Font.Bold = true;

            // Spaltenformate: OZ als Text, Menge, Beträge und Steuersatz
            ((Range)sheet.Columns[1]).NumberFormat = "@";
            ((Range)sheet.Columns[3]).NumberFormat = "#,##0.000";
            foreach (int column in new[] { 5, 6, 7, 11 })
                ((Range)sheet.Columns[column]).NumberFormat = "#,##0.00 €";
            ((Range)sheet.Columns[8]).NumberFormat = "0%";
            ((Range)sheet.Columns[2]).ColumnWidth = 50;
            ((Range)sheet.Columns[9]).ColumnWidth = 40;
        }
        finally
        {
            CleanUp.ReleaseCOMObject(sheet);
        }
    }

    /// <summary>Schreibt je Positionszeile ("Pos", "Alt.Pos", "Grund.Pos") des Blatts "GAEBImport" eine Rechnungszeile mit Formeln.</summary>
    public static void FillInvoiceSheet()
    {
        Application app = (Application)ExcelDnaUtil.Application;
        Workbook workbook = app?.ActiveWorkbook;
        if (workbook == null)
            return;

        Worksheet importSheet = FindSheet(workbook, WriteToExcel.SheetName);
        Worksheet invoiceSheet = FindSheet(workbook, FillExportInvoiceData.SheetName);
        Range usedRange = null;
        // The current setting is kept so that the finally block restores it, also after the early
        // returns.
        bool screenUpdating = app.ScreenUpdating;
        try
        {
            if (importSheet == null || invoiceSheet == null)
                return;

            usedRange = importSheet.UsedRange;
            // A used range that starts in row 1 and has 40 rows ends in row 40. Below row 2 there
            // is at most the heading row.
            int lastRow = usedRange.Row + usedRange.Rows.Count - 1;
            if (lastRow < 2)
                return;

            string vatCategory = GetStandardVATCategory(workbook);

            // Spalten im Importblatt: OZ, Typ, Kategorie, Unterkategorie, Kurztext, Langtext, Menge, Einh., E-Preis, Gesamt
            object[,] values = (object[,])importSheet.Range["A2", "J" + lastRow].Value2;
            var positions = new List<object[]>();
            // Value2 of a multi-cell range is a 1-based array, so the first row is 1 and column 2
            // is the type in B. The range is always ten columns wide, so the cast holds even with
            // one data row.
            for (int row = 1; row <= values.GetLength(0); row++)
            {
                if (values[row, 2]?.ToString() is "Pos" or "Alt.Pos" or "Grund.Pos")
                    positions.Add(new[] { values[row, 1], values[row, 5], values[row, 7], values[row, 8], values[row, 9], null, null,
                        null, vatCategory, "", null, values[row, 6], values[row, 3], values[row, 4] });
            }
            if (positions.Count == 0)
                return;

            app.ScreenUpdating = false;
            // The rows are copied into one 2-D array so the whole block reaches Excel in a single
            // write. For example, three positions fill rows 7 to 9.
            object[,] table = new object[positions.Count, Headers.Length];
            for (int row = 0; row < positions.Count; row++)
                for (int column = 0; column < Headers.Length; column++)
                    table[row, column] = positions[row][column];
            int endRow = StartPOSRow + positions.Count - 1;
            invoiceSheet.Range["A" + StartPOSRow, "N" + endRow].Value2 = table;

            // Relative Bezüge: jede Zeile rechnet mit ihren eigenen Zellen; der USt-Satz folgt der USt-Kategorie in I,
            // z. B. =IF(I7="7% (Reduziert)",0.07,IF(I7="19% (Normalsatz)",0.19,0))
            string vatRate = GeneralData.VATCategoryCodes.Where(x => GetVATRate(x.Key) != 0).Aggregate("0", (rest, x) =>
                FormattableString.Invariant($"IF(I{StartPOSRow}=\"{x.Value}\",{GetVATRate(x.Key)},{rest})"));
            // Excel adjusts the relative references for each row of the range, so row 8 gets
            // =C8*E8.
            invoiceSheet.Range["F" + StartPOSRow, "F" + endRow].Formula = $"=C{StartPOSRow}*E{StartPOSRow}";
            invoiceSheet.Range["G" + StartPOSRow, "G" + endRow].Formula = $"=F{StartPOSRow}*H{StartPOSRow}";
            // Categories with a rate of 0 are left out of the nested IF and fall through to its
            // final 0. Invariant formatting keeps the decimal point, as in 0.19, whatever the
            // culture.
            invoiceSheet.Range["H" + StartPOSRow, "H" + endRow].Formula = "=" + vatRate;
            invoiceSheet.Range["K" + StartPOSRow, "K" + endRow].Formula = $"=F{StartPOSRow}+G{StartPOSRow}";

            // Auswahllisten für Einheit (D) und USt-Kategorie (I), getrennt mit ";", dem Listentrennzeichen des deutschen Excel
            foreach (var (column, list) in new[] { ("D", GeneralData.UnitCodeTypes), ("I", string.Join(";", GeneralData.VATCategories)) })
            {
                Validation validation = invoiceSheet.Range[column + StartPOSRow, column + endRow].Validation;
                // Any earlier rule is removed first, so Add starts from an empty validation when
                // the sheet is filled again.
                validation.Delete();
                validation.Add(XlDVType.xlValidateList, XlDVAlertStyle.xlValidAlertStop, XlFormatConditionOperator.xlBetween, list);
            }
        }
        finally
        {
            app.ScreenUpdating = screenUpdating;
            CleanUp.ReleaseCOMObject(usedRange);
            CleanUp.ReleaseCOMObject(importSheet);
            CleanUp.ReleaseCOMObject(invoiceSheet);
        }
    }

    /// <summary>Steuersatz der USt-Kategorie (Schlüssel von GeneralData.VATCategoryCodes) als Dezimalbruch.</summary>
    public static decimal GetVATRate(int vatCategoryCode)
    {
        // Only codes 19 and 7 have a rate, and every other code gives 0.
        return vatCategoryCode switch
        {
            19 => 0.19m,
            7 => 0.07m,
            _ => 0m
        };
    }

    // Standard-USt-Kategorie aus den allgemeinen Einstellungen, sonst 19 %
    private static string GetStandardVATCategory(Workbook workbook)
    {
        // GetProvider creates the workbook's scope if it does not exist yet but adds no reference,
        // so nothing has to be released here.
        GeneralSettings settings = WorkbookScopeManager.GetProvider(workbook.GetOrSetWorkbookId())
            .GetRequiredService<GeneralSettingsService>()._GeneralSettingsData;
        // The stored text is used only if it is one of the known category texts, because the H
        // formula only recognises those texts.
        return settings.UseStandardVATCategory && GeneralData.VATCategoryCodes.ContainsValue(settings.StandardVATCategory)
            ? settings.StandardVATCategory
            : GeneralData.VATCategoryCodes[19];
    }

    private static Worksheet FindSheet(Workbook workbook, string sheetName)
    {
        foreach (Worksheet sheet in workbook.Worksheets)
        {
            // The first sheet whose name matches is returned, and null is returned when no sheet
            // matches.
            if (sheet.Name.Equals(sheetName, StringComparison.OrdinalIgnoreCase))
                return sheet;
        }
        return null;
    }
}
