/*
 * Reads the active workbook's "Rechnungsblatt" sheet into an ExportInvoiceData: two summary cells
 * first, then every item row from InvoiceSheet.StartPOSRow down to the last filled row. The item
 * block is read in one call as a 2D array and mapped column by column into InvoiceLineItem
 * objects. COM references taken inside the try block are released in finally.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Linq;
using ZugferdAddIn.UI;

namespace ZugferdAddIn;

public static class FillExportInvoiceData
{
    public static readonly string SheetName = "Rechnungsblatt";

    /// <summary>
    /// Parses the value's string form with the current culture; null or unparseable input yields 0
    /// instead of an error.
    /// </summary>
    internal static decimal ToDecimal(object val) { decimal v; return decimal.TryParse(val?.ToString(), out v) ? v : 0M; }
    internal static string ToText(object val) => val?.ToString() ?? string.Empty;

    public static void GetDataFromExcelSheet(ExportInvoiceData exportData, Application app)
    {
        decimal GetDec(object val) { decimal v; return decimal.TryParse(val?.ToString(), out v) ? v : 0M; }

        var wb = app.ActiveWorkbook;
        if (wb is null)
            return;

        Worksheet wsInvoice = null;
        foreach (Worksheet ws in wb.Worksheets)
        {
            // Compared case-insensitively; with no active workbook or no matching sheet the method
            // returns without touching exportData.
            if (ws.Name.Equals(SheetName, StringComparison.OrdinalIgnoreCase))
            {
                wsInvoice = ws;
                break;
            }
        }
        if (wsInvoice is null)
            return;

        // Rechungsabschluss
        if (wsInvoice.Range["D3"].Value2 != null)
        {
            // On a failed parse TryParse leaves 0 in the out variable, so non-numeric text in D3
            // counts as 0 prepaid.
            decimal.TryParse(wsInvoice.Range["D3"].Value2.ToString(), out decimal totalPrepaidAmount);
            exportData.TotalPrepaidAmount = totalPrepaidAmount;
        }
        else
            exportData.TotalPrepaidAmount = 0M;

        if (wsInvoice.Range["D4"].Value2 != null)
        {
            // A blank D4 gives null, but non-numeric text gives 0.
            decimal.TryParse(wsInvoice.Range["D4"].Value2.ToString(), out decimal roundingAmount);
            exportData.RoundingAmount = roundingAmount;
        }
        else
            exportData.RoundingAmount = null;

        // Rechnungsblatt
        int startRow = InvoiceSheet.StartPOSRow;

        Microsoft.Office.Interop.Excel.Range cells = null;
        Microsoft.Office.Interop.Excel.Range lastCell = null;
        Microsoft.Office.Interop.Excel.Range dataRange = null;

        MessageFilter.Register();

        try
        {
            cells = wsInvoice.Cells;
            // Searching "*" backwards by rows from A1 wraps to the sheet's end, so this finds the
            // last non-empty row, or null on an empty sheet.
            lastCell = cells.Find(
                "*",
                wsInvoice.Cells[1, 1],
                SearchOrder: XlSearchOrder.xlByRows,
                SearchDirection: XlSearchDirection.xlPrevious
            );
            if (lastCell != null && lastCell.Row >= startRow)
            {
                var lastRow = lastCell.Row;
                dataRange = wsInvoice.Range[$"A{startRow}", $"N{lastRow}"];
                // Columns A to N always span several cells, so Value2 is a 1-based object[,] where
                // [i, c] is sheet row startRow + i - 1; with startRow 10 and lastRow 14, i runs 1
                // to 5 over rows 10 to 14.
                var values = (object[,])dataRange.Value2;

                for (int i = 1; i <= lastRow - startRow + 1; i++)
                {
                    // Keeps a row when column K or column F parses to non-zero; blank or text-only
                    // rows parse to 0 and are dropped.
                    if ((GetDec(values[i, 11])) != 0M ||(GetDec(values[i, 6])) != 0M) // Skip empty rows
                    {
                        // Items are appended to what LineItems already holds. The VAT code is the
                        // first VATCategoryCodes key whose value text equals column I; with no
                        // match FirstOrDefault returns a default pair, giving that key type's
                        // default rather than 19.
                        exportData.LineItems.Add(new InvoiceLineItem
                        {
                            POS = ToText(values[i, 1]),
                            Name = ToText(values[i, 2]),
                            Quantity = GetDec(values[i, 3]),
                            QuantityCodes = ToText(values[i, 4]),
                            UnitPrice = GetDec(values[i, 5]),
                            BasisTotalPrice = GetDec(values[i, 6]),
                            VATAmount = GetDec(values[i, 7]),
                            VATRate = GetDec(values[i, 8]),
                            VATCategoryCode = GeneralData.VATCategoryCodes.FirstOrDefault(x => x.Value?.ToString() == ToText(values[i, 9])).Key,
                            VATReasonText = ToText(values[i, 10]),
                            GrandTotalPrice = GetDec(values[i, 11]),
                            Description = ToText(values[i, 12]),
                            Category = ToText(values[i, 13]),
                            SubCategory = ToText(values[i, 14])
                        });
                    }
                }
            }
        }
        finally
        {
            // Runs in finally so it pairs with the Register call even when reading throws.
            MessageFilter.Revoke();

            if (dataRange != null) CleanUp.ReleaseCOMObject(dataRange);
            if (lastCell != null) CleanUp.ReleaseCOMObject(lastCell);
            if (cells != null) CleanUp.ReleaseCOMObject(cells);

            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        return;
    }
}
