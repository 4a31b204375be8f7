/*
 * Tests building the invoice sheet from the GAEB import sheet. WorkbookWithImport writes an import
 * sheet by hand with a group, a position, a note and a base position. CreateInvoiceSheet and
 * FillInvoiceSheet then produce the invoice rows, which are read back as values, including formula
 * results for VAT amount, rate and gross. The theory runs with and without a standard VAT category
 * in the general settings. A workbook without an import must get only the headers.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Office.Interop.Excel;
using ZugferdAddIn.UI;
using Xunit;

namespace ZugferdAddIn.Tests
{
    [Collection(ExcelCollection.Name)]
    public class InvoiceSheetTests
    {
        // The sheet "GAEBImport" as the GAEB import writes it: a header row, then groups, positions (also a base position) and notes
        private static Workbook WorkbookWithImport()
        {
            Workbook wb = AddInHost.NewExcel().ActiveWorkbook;
            var sheet = (Worksheet)wb.Worksheets.Add();
            sheet.Name = WriteToExcel.SheetName;
            // The group and note rows leave quantity, unit price and total null, as an import
            // would.
            sheet.Range["A1", "J5"].Value2 = new object[,]
            {
                { "OZ", "Typ", "Kategorie", "Unterkategorie", "Kurztext", "Langtext", "Menge", "Einh.", "E-Preis", "Gesamt" },
                { "01", "Gruppe", "Leistungsverzeichnis", "Rohbau", "Rohbau", "", null, "", null, null },
                { "01.0010", "Pos", "Leistungsverzeichnis", "Rohbau", "Mauerwerk", "KS 24 cm", 12.5m, "m²", 40m, 500m },
                { "01.0015", "Hinweis", "Leistungsverzeichnis", "Rohbau", "Hinweis zur Ausführung", "", null, "", null, null },
                { "01.0020", "Grund.Pos", "Leistungsverzeichnis", "Rohbau", "Türsturz", "", 3m, "Stk", 80m, 240m },
            };
            return wb;
        }

        [Theory]
        [InlineData(0, 19)]  // no standard category in the general settings: 19 %
        [InlineData(7, 7)]   // the general settings' standard category
        public void InvoiceSheetGetsOneRowPerPositionWithWorkingFormulas(int standardCategory, int expectedCategory)
        {
            Workbook wb = WorkbookWithImport();
            GeneralSettings settings = WorkbookScopeManager.GetProvider(wb.GetOrSetWorkbookId())
                .GetRequiredService<GeneralSettingsService>()._GeneralSettingsData;
            // Category 0 switches the standard category off and leaves it empty; otherwise the
            // setting holds the code at that index of VATCategoryCodes.
            settings.UseStandardVATCategory = standardCategory != 0;
            settings.StandardVATCategory = standardCategory != 0 ? GeneralData.VATCategoryCodes[standardCategory] : "";

            InvoiceSheet.CreateInvoiceSheet();
            // The sheet is created first and then filled from the import sheet.
            InvoiceSheet.FillInvoiceSheet();

            var sheet = (Worksheet)wb.Sheets[FillExportInvoiceData.SheetName];
            int row = InvoiceSheet.StartPOSRow;
            // Reads three rows, A to N, starting at the first position row; Value2 returns a
            // 1-based array, so rows[1, c] is the first row.
            var rows = (object[,])sheet.Range["A" + row, "N" + (row + 2)].Value2;
            double rate = expectedCategory / 100.0;
            // Only the Pos and Grund.Pos rows arrive, in import order, so the group and the note
            // are skipped and the third row stays empty.
            Assert.Equal(new object[] { "01.0010", "Mauerwerk", 12.5, "m²", 40.0, 500.0 }, Row(rows, 1).Take(6));
            // At 19 %, G holds 500 × 0.19 = 95, H the rate 0.19 and K the gross 500 × 1.19 = 595;
            // column J is not checked.
            Assert.Equal(500 * rate, (double)rows[1, 7], 6);
            Assert.Equal(rate, (double)rows[1, 8], 6);
            Assert.Equal(GeneralData.VATCategoryCodes[expectedCategory], rows[1, 9]);
            Assert.Equal(500 * (1 + rate), (double)rows[1, 11], 6);
            // Columns L to N carry the long text, the category and the subcategory.
            Assert.Equal(new object[] { "KS 24 cm", "Leistungsverzeichnis", "Rohbau" }, Row(rows, 1).Skip(11));
            Assert.Equal(new object[] { "01.0020", "Türsturz", 3.0, "Stk", 80.0, 240.0 }, Row(rows, 2).Take(6));
            Assert.Null(rows[3, 1]);
            Assert.Equal(InvoiceSheet.GetVATRate(expectedCategory), (decimal)rate);

            // Another category in column I: the rate in H follows, and with it the VAT amount in G and the gross in K
            sheet.Range["I" + row].Value2 = GeneralData.VATCategoryCodes[20];
            // Category 20 gives a rate of 0, so G is 0, H is 0, J is empty and K equals the net
            // 500.
            Assert.Equal(new object[] { 0.0, 0.0, GeneralData.VATCategoryCodes[20], null, 500.0 }, Row((object[,])sheet.Range["G" + row, "K" + row].Value2, 1));
        }

        /// <summary>
        /// Turns one row of a 1-based array into a sequence over all of its columns.
        /// </summary>
        private static IEnumerable<object> Row(object[,] values, int row) =>
            Enumerable.Range(1, values.GetLength(1)).Select(c => values[row, c]);

        [Fact]
        public void InvoiceSheetWithoutImportHasOnlyItsHeaders()
        {
            Workbook wb = AddInHost.NewExcel().ActiveWorkbook;

            InvoiceSheet.CreateInvoiceSheet();
            InvoiceSheet.FillInvoiceSheet();

            var sheet = (Worksheet)wb.Sheets[FillExportInvoiceData.SheetName];
            // The header row sits just above StartPOSRow, and the first position row stays empty.
            Assert.NotNull(sheet.Range["A" + (InvoiceSheet.StartPOSRow - 1)].Value2);
            Assert.Null(sheet.Range["A" + InvoiceSheet.StartPOSRow].Value2);
        }
    }
}
