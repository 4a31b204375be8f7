/*
 * Writes a list of rows into a sheet named GAEBImport in the active workbook of the Excel instance
 * hosting the add-in, then groups the rows in an outline and formats the columns. WriteGaebExcel
 * saves and switches off screen updating, automatic calculation and events. It gets a cleared or
 * new sheet from GetImportSheet and copies the rows in blocks into two-dimensional arrays assigned
 * to Value2, while reporting progress from 50 to 100 to the loading window. Its finally block
 * restores the saved settings, closes the window, releases COM references and forces a garbage
 * collection.
 */
using ExcelDna.Integration;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Linq;
using ZugferdAddIn.GAEB;
using Range = Microsoft.Office.Interop.Excel.Range;

namespace ZugferdAddIn
{
    public static class WriteToExcel
    {
        /// <summary>
        /// Matched case-insensitively against existing sheet names, and used as the name of a newly
        /// added sheet.
        /// </summary>
        public static readonly string SheetName = "GAEBImport";
        /// <summary>Das Blatt "GAEBImport": ein vorhandenes wird geleert (Werte und Gliederung), damit ein neuer
        /// Import keine Zeilen und Gruppen des alten übrig lässt; sonst wird es angelegt.</summary>
        public static Worksheet GetImportSheet(Workbook wb)
        {
            // Each sheet that does not match is released during the loop; the matching sheet is
            // returned unreleased, so the caller must release it.
            foreach (Worksheet sheet in wb.Worksheets)
            {
                if (sheet.Name.Equals(SheetName, StringComparison.OrdinalIgnoreCase))
                {
                    sheet.Cells.ClearOutline();
                    sheet.Cells.Clear();
                    return sheet;
                }
                else CleanUp.ReleaseCOMObject(sheet);
            }

            Worksheet ws = (Worksheet)wb.Worksheets.Add();
            ws.Name = SheetName;
            return ws;
        }

        /// <summary>
        /// Each array in data is one sheet row starting at column A, and the first array's length
        /// sets the column count for all rows. StartRow and EndRow of each group are 1-based sheet
        /// row numbers.
        /// </summary>
        public static void WriteGaebExcel(List<object[]> data, WindowLoadingScreen window, List<GroupRange> groupRanges)
        {
            // Returning here happens before the try block, so Excel settings stay untouched and
            // the loading window is not closed by this method.
            if (data == null || data.Count == 0)
                return;

            Application app = null;
            Workbook wb = null;
            Worksheet ws = null;

            Range cells = null, columnA = null, colD = null, rngTarget = null;

            // Backup Excel state
            bool oldScreenUpdating = true;
            // These defaults are what the finally block restores if reading the current settings
            // fails after app is obtained.
            XlCalculation oldCalc = XlCalculation.xlCalculationAutomatic;
            bool oldEnableEvents = true;

            try
            {
                app = (Application)ExcelDnaUtil.Application;

                // Optimize Excel for speed
                oldScreenUpdating = app.ScreenUpdating;
                oldCalc = app.Calculation;
                oldEnableEvents = app.EnableEvents;

                app.ScreenUpdating = false;
                app.Calculation = XlCalculation.xlCalculationManual;
                app.EnableEvents = false;

                // Get or create target worksheet
                wb = app.ActiveWorkbook;
                ws = GetImportSheet(wb);

                // Prepare dimensions
                int rowCount = data.Count;
                int colCount = data[0].Length;

                cells = ws.Cells;
                columnA = ws.Columns[1] as Range;
                // The text format is set before any values are written, so entries in column A
                // stay as the strings supplied instead of being converted by Excel.
                columnA.NumberFormat = "@"; // Text

                // Chunked write to avoid huge COM overhead
                const int MaxRowsPerWrite = 5000;

                for (int rowStart = 0; rowStart < rowCount; rowStart += MaxRowsPerWrite)
                {
                    // With 12345 rows the blocks start at 0, 5000 and 10000 and hold 5000, 5000
                    // and 2345 rows.
                    int rowsToWrite = Math.Min(MaxRowsPerWrite, rowCount - rowStart);
                    object[,] arr = new object[rowsToWrite, colCount];

                    for (int i = 0; i < rowsToWrite; i++)
                    {
                        object[] row = data[rowStart + i];
                        for (int j = 0; j < colCount; j++)
                        {
                            arr[i, j] = row[j];
                        }
                    }

                    // Sheet indices are 1-based, so array row i of this block lands on sheet row
                    // rowStart + i + 1.
                    Range rngStart = (Range)cells[rowStart + 1, 1];
                    Range rngEnd = (Range)cells[rowStart + rowsToWrite, colCount];
                    Range rngChunk = ws.Range[rngStart, rngEnd];
                    rngChunk.Value2 = arr;

                    if (window != null)
                    {
                        // Writing fills the upper half of the bar. With 12345 rows, after the
                        // second block 10000 / 12345 * 50 = 40.5 truncates to 40, giving 90.
                        int progress = 50 + (int)((double)(rowStart + rowsToWrite) / rowCount * 50);
                        window.UpdateProgress(progress, $"Schreibe Zeile {rowStart + rowsToWrite} von {rowCount}...");
                    }

                    // Release per chunk
                    CleanUp.ReleaseCOMObject(rngStart);
                    CleanUp.ReleaseCOMObject(rngEnd);
                    CleanUp.ReleaseCOMObject(rngChunk);
                }

                if (window != null)
                    window.UpdateProgress(99, "Formatiere Tabelle...");

                // Apply grouping based on OutlineText rows
                // Set outline to show + / - above the group
                ws.Outline.SummaryRow = XlSummaryRow.xlSummaryAbove;

                // Apply grouping from deepest level to shallowest
                foreach (var group in groupRanges.OrderByDescending(x => x.Level))
                {
                    // Only column 1 is addressed because EntireRow below widens the range to full
                    // rows.
                    Range rngStartRow = (Range)cells[group.StartRow, 1];
                    Range rngEndRow = (Range)cells[group.EndRow, 1];
                    Range groupRange = ws.Range[rngStartRow, rngEndRow];
                    // A group that Excel rejects is skipped, and the remaining groups are still
                    // applied.
                    try
                    {
                        // Group via Rows outline
                        groupRange.EntireRow.Group();
                    }
                    catch
                    {
                        // skip grouping if something fails
                    }
                    CleanUp.ReleaseCOMObject(rngStartRow);
                    CleanUp.ReleaseCOMObject(rngEndRow);
                    CleanUp.ReleaseCOMObject(groupRange);
                }


                // Get the full range that contains the data so we can format it
                Range rngStartFormat = (Range)cells[1, 1];
                // Resizing from A1 covers exactly the written block, so AutoFit measures only the
                // imported data.
                rngTarget = rngStartFormat.Resize[rowCount, colCount];

                // After writing data
                rngTarget.Columns.AutoFit();
                CleanUp.ReleaseCOMObject(rngStartFormat);

                // Make column 4 (Description) wider
                colD = (Range)ws.Columns[4];
                // Because this runs after AutoFit, the fixed width of 50 replaces the fitted
                // width.
                colD.ColumnWidth = 50;
                CleanUp.ReleaseCOMObject(colD);

                // Formatting: number columns
                Range rngQty = ws.Range[cells[2, 7], cells[rowCount, 7]];
                // Row 1 is left out of both number formats, so the first data row keeps its own
                // formatting as a header.
                rngQty.NumberFormat = "#,##0.000";    // Qty
                CleanUp.ReleaseCOMObject(rngQty);
                Range rngPrices = ws.Range[cells[2, 9], cells[rowCount, 10]];
                rngPrices.NumberFormat = "#,##0.00 €";  // UnitPrice & Total
                CleanUp.ReleaseCOMObject(rngPrices);

                // Wrap text for column 6
                Range rngColF = (Range)ws.Columns[6];
                rngColF.WrapText = true;
                rngColF.VerticalAlignment = XlVAlign.xlVAlignTop;
                CleanUp.ReleaseCOMObject(rngColF);

                if (window != null)
                    window.UpdateProgress(100, "Fertig!");
            }
            catch (Exception ex)
            {
                // The error is shown to the user and not rethrown, so the caller returns normally.
                System.Windows.MessageBox.Show("Excel-Export-Error: " + ex.Message);
            }
            finally
            {
                // Restore Excel state
                if (app != null)
                {
                    // This runs after errors too, so Excel never stays with screen updating,
                    // calculation or events switched off.
                    app.ScreenUpdating = oldScreenUpdating;
                    app.Calculation = oldCalc;
                    app.EnableEvents = oldEnableEvents;
                }
                window?.SafeClose();

                if (cells != null)
                    CleanUp.ReleaseCOMObject(cells);
                if (colD != null)
                    CleanUp.ReleaseCOMObject(colD);
                if (rngTarget != null)
                    CleanUp.ReleaseCOMObject(rngTarget);
                if (columnA != null)
                    CleanUp.ReleaseCOMObject(columnA);
                if (ws != null)
                    CleanUp.ReleaseCOMObject(ws);

                // Collecting and then waiting for finalizers lets the runtime release COM wrappers
                // that were never released explicitly, such as the inline cell references used for
                // the number-format ranges.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }
    }
}
