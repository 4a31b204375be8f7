/*
 * Stores and reads invoice data in a worksheet, named by SheetName, in the active workbook of the
 * Excel instance that hosts the add-in. Each method finds that sheet by a case-insensitive name
 * match, builds the cell ranges it needs from a 1-based start column, and moves whole 2-D arrays
 * in or out through Range.Value2 rather than going cell by cell. The writing and sheet-creating
 * methods add a workbook and the sheet when they are missing, while the reading and clearing
 * methods return early instead. Every COM object a method obtains is handed to
 * CleanUp.ReleaseCOMObject in a finally block so that Excel can drop its references.
 */
using ExcelDna.Integration;
using Microsoft.Office.Interop.Excel;
using System.Reflection;
using Range = Microsoft.Office.Interop.Excel.Range;

namespace ZugferdAddIn;

public static class InvoiceDataSheet
{
    /// <summary>
    /// The lookups compare this name ignoring case, so an existing sheet called "invoicedata" is
    /// reused rather than a second one being added.
    /// </summary>
    public static readonly string SheetName = "InvoiceData";
    /// <summary>
    /// Excel rows are 1-based; end rows are computed as startRow + rowCount - 1, so 5 data rows
    /// occupy rows 1 to 5.
    /// </summary>
    private const int startRow = 1; // always start at row 1

    /// <summary>
    /// Writes dataArray into the two adjacent columns startColumn and startColumn + 1, starting at
    /// row 1. The target range is always two columns wide, so dataArray is expected to be N×2 with
    /// names in its first column and values in its second, which is the layout
    /// PopulateObjectFromSheet reads back. The properties argument is not read here.
    /// </summary>
    public static void FillInvoiceDataToSheet(object[,] dataArray, PropertyInfo[] properties, int startColumn)
    {
        Application? appExcel = null;
        Workbooks? workbooks = null;
        Workbook? wb;
        Sheets? sheets = null;
        Worksheet? sheet = null;
        Range? columns = null, fromCell = null, toCell = null, columnRange = null, topLeftCell = null;
        Range? cells = null, bottomRightCell = null, targetRange = null;
        try
        {
            appExcel = (Application)ExcelDnaUtil.Application;
            // Without a host application nothing is written and the method returns quietly.
            if (appExcel == null)
            {
                return;
            }

            wb = appExcel.ActiveWorkbook;
            if (wb == null)
            {
                // Workbooks is kept in its own variable so the collection can be released in
                // finally.
                workbooks = appExcel.Workbooks;
                wb = workbooks.Add(Type.Missing);
            }

            sheets = wb.Sheets;
            bool sheetFound = false;
            // OfType<Worksheet> skips chart sheets. Each worksheet that does not match is released
            // at once, because the loop variable is overwritten on the next pass; the matching one
            // is kept in sheet and released in finally.
            foreach (Worksheet s in sheets.OfType<Worksheet>())
            {
                if (s.Name.Equals(SheetName, StringComparison.OrdinalIgnoreCase))
                {
                    sheet = s;
                    sheetFound = true;
                    break;
                }

                CleanUp.ReleaseCOMObject(s);
            }

            if (!sheetFound)
            {
                sheet = (Worksheet)sheets.Add();
                sheet.Name = SheetName;
            }

            // Both whole columns are cleared before writing, so rows left over from a longer
            // earlier write do not survive: after writing 10 rows and then 6, rows 7 to 10 would
            // otherwise still hold old data.
            columns ??= sheet!.Columns;
            fromCell = columns[startColumn]!;
            toCell = columns[startColumn + 1]!;
            columnRange = sheet!.Range[fromCell, toCell];
            columnRange.Clear();

            cells = sheet.Cells;
            topLeftCell = cells[startRow, startColumn];

            // The row count comes from dimension 0 of dataArray. With 12 rows and startColumn 3,
            // endRow is 12 and the target is C1:D12.
            int totalRows = dataArray.GetLength(0);
            int endRow = startRow + totalRows - 1;

            bottomRightCell = cells[endRow, startColumn + 1];
            targetRange = sheet.Range[topLeftCell, bottomRightCell];
            // A single Value2 assignment writes the whole array in one COM call.
            targetRange.Value2 = dataArray;
        }
        finally
        {
            // Each object is checked for null because an early return or an exception can leave
            // later variables unassigned; releases run roughly in the reverse order of
            // acquisition.
            if (targetRange != null)
            {
                CleanUp.ReleaseCOMObject(targetRange);
            }

            if (bottomRightCell != null)
            {
                CleanUp.ReleaseCOMObject(bottomRightCell);
            }

            if (topLeftCell != null)
            {
                CleanUp.ReleaseCOMObject(topLeftCell);
            }

            if (cells != null)
            {
                CleanUp.ReleaseCOMObject(cells);
            }

            if (columnRange != null)
            {
                CleanUp.ReleaseCOMObject(columnRange);
            }

            if (toCell != null)
            {
                CleanUp.ReleaseCOMObject(toCell);
            }

            if (fromCell != null)
            {
                CleanUp.ReleaseCOMObject(fromCell);
            }

            if (columns != null)
            {
                CleanUp.ReleaseCOMObject(columns);
            }

            if (sheet != null)
            {
                CleanUp.ReleaseCOMObject(sheet);
            }

            if (sheets != null)
            {
                CleanUp.ReleaseCOMObject(sheets);
            }

            if (workbooks != null)
            {
                CleanUp.ReleaseCOMObject(workbooks);
            }
        }
    }

    /// <summary>
    /// Reads name/value pairs from columns startColumn and startColumn + 1 and assigns them to the
    /// writable properties of target whose names match, ignoring case. It returns without changes
    /// when there is no active workbook or no matching sheet.
    /// </summary>
    public static void PopulateObjectFromSheet(object target, int startColumn)
    {
        Application? appExcel = null;
        Workbook? wb;
        Sheets? sheets = null;
        Worksheet? sheet = null;
        Range? columns = null, fromCell = null, toCell = null, usedRange = null, columnRange = null, rngData = null;
        try
        {
            appExcel = (Application)ExcelDnaUtil.Application;
            wb = appExcel.ActiveWorkbook;
            if (wb == null)
            {
                return;
            }

            sheets = wb.Sheets;

            bool sheetFound = false;
            foreach (Worksheet s in sheets.OfType<Worksheet>())
            {
                if (s.Name.Equals(SheetName, StringComparison.OrdinalIgnoreCase))
                {
                    sheet = s;
                    sheetFound = true;
                    break;
                }

                CleanUp.ReleaseCOMObject(s);
            }

            if (!sheetFound || sheet == null)
            {
                return;
            }

            usedRange = sheet.UsedRange;
            columns ??= sheet.Columns;
            fromCell = columns[startColumn]!;
            toCell = columns[startColumn + 1]!;
            columnRange = sheet.Range[fromCell, toCell];

            // Intersecting with UsedRange limits the read to rows that hold data instead of whole
            // columns. Intersect yields null when the used range does not touch these columns, and
            // then nothing is bound.
            rngData = appExcel.Intersect(usedRange, columnRange);

            if (rngData != null)
            {
                // A multi-cell range returns a 1-based object[,]; a single cell returns a scalar,
                // which makes this cast null, so nothing is bound.
                object[,]? valueArray = rngData.Value2 as object[,];
                if (valueArray != null)
                {
                    var dictionary = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase);
                    int rowCount = valueArray.GetLength(0);
                    int colCount = valueArray.GetLength(1);
                    // The intersection can be a single column when the used range covers only
                    // startColumn; then there are no values to pair with names and nothing is set.
                    if (colCount >= 2)
                    {
                        // Indexes run from 1 because arrays returned by Excel are 1-based in both
                        // dimensions.
                        for (int i = 1; i <= rowCount; i++)
                        {
                            string? key = valueArray[i, 1]?.ToString();
                            object? excelValue = valueArray[i, 2];
                            if (!string.IsNullOrEmpty(key))
                            {
                                // Rows with blank names are skipped. Because the dictionary
                                // ignores case, a later row named "Total" overwrites an earlier
                                // "total".
                                dictionary[key] = excelValue;
                            }
                        }

                        // NonPublic is included, so private and internal properties that have a
                        // setter are filled too; CanWrite is true for any setter, including a
                        // private one.
                        BindingFlags bflags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
                        foreach (var prop in target.GetType().GetProperties(bflags))
                        {
                            // settable prop only
                            if (!prop.CanWrite)
                            {
                                continue;
                            }

                            // Properties that have no matching row keep their current value.
                            if (dictionary.TryGetValue(prop.Name, out var excelValue))
                            {
                                // A failed conversion or assignment is swallowed for that property
                                // only, so one bad cell leaves its property unchanged and binding
                                // continues with the rest.
                                try
                                {
                                    object? converted = ConvertImportValueExcel.ConvertValue(excelValue, prop.PropertyType);
                                    prop.SetValue(target, converted);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
            }
        }
        finally
        {
            if (rngData != null)
            {
                CleanUp.ReleaseCOMObject(rngData);
            }

            if (columnRange != null)
            {
                CleanUp.ReleaseCOMObject(columnRange);
            }

            if (toCell != null)
            {
                CleanUp.ReleaseCOMObject(toCell);
            }

            if (fromCell != null)
            {
                CleanUp.ReleaseCOMObject(fromCell);
            }

            if (columns != null)
            {
                CleanUp.ReleaseCOMObject(columns);
            }

            if (usedRange != null)
            {
                CleanUp.ReleaseCOMObject(usedRange);
            }

            if (sheet != null)
            {
                CleanUp.ReleaseCOMObject(sheet);
            }

            if (sheets != null)
            {
                CleanUp.ReleaseCOMObject(sheets);
            }
        }
    }

    /// <summary>
    /// Ensures the active workbook, which is created if absent, contains the sheet, then sets it to
    /// xlSheetVeryHidden. That state keeps the sheet out of Excel's Unhide dialog, so only code can
    /// make it visible again. Any exception is swallowed.
    /// </summary>
    public static void CreateInvoiceDataSheet()
    {
        var app = (Application)ExcelDnaUtil.Application;
        if (app == null)
        {
            return;
        }

        var workbook = app.ActiveWorkbook;
        Workbooks? workbooks = null;
        Worksheet? sheet = null;
        Sheets? sheets = null;
        try
        {
            if (workbook == null)
            {
                workbooks = app.Workbooks;
                workbook = workbooks.Add();
            }

            sheets = workbook.Sheets;
            foreach (Worksheet ws in sheets.OfType<Worksheet>())
            {
                if (ws.Name.Equals(SheetName, StringComparison.OrdinalIgnoreCase))
                {
                    sheet = ws;
                    break;
                }

                CleanUp.ReleaseCOMObject(ws);
            }

            if (sheet == null)
            {
                sheet = (Worksheet)sheets.Add();
                sheet.Name = SheetName;
            }

            // Setting visibility also applies to an already existing sheet, so a sheet that a user
            // could see becomes very hidden.
            sheet.Visible = XlSheetVisibility.xlSheetVeryHidden;
        }
        catch
        {
        }
        finally
        {
            CleanUp.ReleaseCOMObject(sheet);
            CleanUp.ReleaseCOMObject(sheets);
            CleanUp.ReleaseCOMObject(workbooks);
        }
    }

    /// <summary>
    /// General form of the writer: the caller passes the dimensions instead of having them read
    /// from the array. With startColumn 4, totalRows 3 and totalCols 5, endRow is 3 and endColumn
    /// is 8, so columns D to H are cleared and the array goes into D1:H3.
    /// </summary>
    public static void WriteTableToSheet(object[,] dataArray, int totalRows, int totalCols, int startColumn)
    {
        Application? appExcel = null;
        Workbooks? workbooks = null;
        Workbook? wb;
        Sheets? sheets = null;
        Worksheet? sheet = null;
        Range? columns = null, fromCell = null, toCell = null, columnRange = null, cells = null, topLeftCell = null, bottomRightCell = null, targetRange = null;
        try
        {
            appExcel = (Application)ExcelDnaUtil.Application;
            wb = appExcel.ActiveWorkbook;
            if (wb == null)
            {
                workbooks = appExcel.Workbooks;
                wb = workbooks.Add();
            }

            sheets = wb.Sheets;
            bool sheetFound = false;
            foreach (Worksheet s in sheets.OfType<Worksheet>())
            {
                if (s.Name.Equals(SheetName, StringComparison.OrdinalIgnoreCase))
                {
                    sheet = s;
                    sheetFound = true;
                    break;
                }

                CleanUp.ReleaseCOMObject(s);
            }

            if (!sheetFound)
            {
                sheet = (Worksheet)sheets.Add();
                sheet.Name = SheetName;
            }

            int endRow = startRow + totalRows - 1;
            int endColumn = startColumn + totalCols - 1;

            columns ??= sheet!.Columns;
            fromCell = columns[startColumn]!;
            toCell = columns[endColumn]!;
            columnRange = sheet!.Range[fromCell, toCell];
            // Clearing the whole columns, not just the target rectangle, removes any rows below
            // totalRows that an earlier, longer table left behind.
            columnRange.Clear();

            cells = sheet.Cells;
            topLeftCell = cells[startRow, startColumn];
            bottomRightCell = cells[endRow, endColumn];
            targetRange = sheet.Range[topLeftCell, bottomRightCell];
            targetRange.Value2 = dataArray;
        }
        finally
        {
            if (targetRange != null)
            {
                CleanUp.ReleaseCOMObject(targetRange);
            }

            if (bottomRightCell != null)
            {
                CleanUp.ReleaseCOMObject(bottomRightCell);
            }

            if (topLeftCell != null)
            {
                CleanUp.ReleaseCOMObject(topLeftCell);
            }

            if (cells != null)
            {
                CleanUp.ReleaseCOMObject(cells);
            }

            if (columnRange != null)
            {
                CleanUp.ReleaseCOMObject(columnRange);
            }

            if (toCell != null)
            {
                CleanUp.ReleaseCOMObject(toCell);
            }

            if (fromCell != null)
            {
                CleanUp.ReleaseCOMObject(fromCell);
            }

            if (columns != null)
            {
                CleanUp.ReleaseCOMObject(columns);
            }

            if (sheet != null)
            {
                CleanUp.ReleaseCOMObject(sheet);
            }

            if (sheets != null)
            {
                CleanUp.ReleaseCOMObject(sheets);
            }

            if (workbooks != null)
            {
                CleanUp.ReleaseCOMObject(workbooks);
            }
        }
    }

    /// <summary>
    /// Clears columns startColumn through startColumn + columnCount - 1 on every row; for example,
    /// 3 and 2 clear columns C and D. Nothing is created: without an active workbook or the sheet,
    /// it returns.
    /// </summary>
    public static void ClearSheetData(int startColumn, int columnCount)
    {
        Workbook? wb = null;
        Sheets? sheets = null;
        Worksheet? sheet = null;
        Range? columns = null, fromCell = null, toCell = null, targetRange = null;
        try
        {
            wb = ((Application)ExcelDnaUtil.Application).ActiveWorkbook;
            if (wb == null)
            {
                return;
            }

            sheets = wb.Sheets;
            bool sheetFound = false;
            foreach (Worksheet s in sheets.OfType<Worksheet>())
            {
                if (s.Name.Equals(SheetName, StringComparison.OrdinalIgnoreCase))
                {
                    sheet = s;
                    sheetFound = true;
                    break;
                }

                CleanUp.ReleaseCOMObject(s);
            }

            if (!sheetFound || sheet == null)
            {
                return;
            }

            columns ??= sheet.Columns;
            // Clear removes formatting as well as values in these columns.
            fromCell = columns[startColumn]!;
            toCell = columns[startColumn + columnCount - 1]!;
            targetRange = sheet.Range[fromCell, toCell];
            targetRange.Clear();
        }
        finally
        {
            CleanUp.ReleaseCOMObject(targetRange);
            CleanUp.ReleaseCOMObject(toCell);
            CleanUp.ReleaseCOMObject(fromCell);
            CleanUp.ReleaseCOMObject(columns);
            CleanUp.ReleaseCOMObject(sheet);
            CleanUp.ReleaseCOMObject(sheets);
        }
    }

    /// <summary>
    /// Reads a block that is columnCount columns wide, from row 1 down to the last used row of the
    /// sheet. It returns null when there is no workbook, no sheet, or nothing below row 1.
    /// </summary>
    public static object[,]? ReadTableFromSheet(int startColumn, int columnCount)
    {
        object[,]? valuesArray = null;
        Workbook? wb = null;
        Sheets? sheets = null;
        Worksheet? sheet = null;
        Range? usedRange = null, rows = null, cells = null, fromCell = null, toCell = null, dataRange = null;

        try
        {
            wb = ((Application)ExcelDnaUtil.Application).ActiveWorkbook;
            if (wb == null)
            {
                return null;
            }

            sheets = wb.Sheets;
            bool sheetFound = false;
            foreach (Worksheet ws in sheets.OfType<Worksheet>())
            {
                if (ws.Name.Equals(SheetName, StringComparison.OrdinalIgnoreCase))
                {
                    sheet = ws;
                    sheetFound = true;
                    break;
                }

                CleanUp.ReleaseCOMObject(ws);
            }

            if (!sheetFound || sheet == null)
            {
                return null;
            }

            usedRange = sheet.UsedRange;
            rows = usedRange.Rows;
            // The used range can begin below row 1, so its first row is added to its row count.
            // For a used range of B3:F10, Row is 3 and there are 8 rows, giving lastRow 10.
            int lastRow = usedRange.Row + rows.Count - 1;
            // An empty sheet reports A1 as its used range, giving lastRow 1; a sheet whose only
            // filled row is row 1 also counts as having no data.
            if (lastRow <= 1)
            {
                return null;
            }

            cells = sheet.Cells;
            fromCell = cells[startRow, startColumn]!;
            // The block always starts at row 1 and uses the requested columns, even where they
            // extend beyond the used range, so the caller gets a fixed width.
            toCell = cells[lastRow, startColumn + columnCount - 1]!;
            dataRange = sheet.Range[fromCell, toCell];

            var val = dataRange.Value2;
            // Because lastRow is at least 2 here, the block spans two or more cells, and Value2
            // returns a 1-based object[,] that callers index from 1.
            if (val is object[,] arr)
            {
                valuesArray = arr;
            }
            else if (val != null)
            {
                valuesArray = new object[1, 1];
                valuesArray[0, 0] = val;
            }
        }
        finally
        {
            if (dataRange != null)
            {
                CleanUp.ReleaseCOMObject(dataRange);
            }

            if (toCell != null)
            {
                CleanUp.ReleaseCOMObject(toCell);
            }

            if (fromCell != null)
            {
                CleanUp.ReleaseCOMObject(fromCell);
            }

            if (cells != null)
            {
                CleanUp.ReleaseCOMObject(cells);
            }

            if (rows != null)
            {
                CleanUp.ReleaseCOMObject(rows);
            }

            if (usedRange != null)
            {
                CleanUp.ReleaseCOMObject(usedRange);
            }

            if (sheet != null)
            {
                CleanUp.ReleaseCOMObject(sheet);
            }

            if (sheets != null)
            {
                CleanUp.ReleaseCOMObject(sheets);
            }
        }

        return valuesArray;
    }
}
