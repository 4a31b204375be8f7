/*
 * Starts the add-in against a new Excel instance and checks what start-up and workbook handling
 * leave behind. AutoOpen must create the app-data folders and end with the licence flag false. A
 * saved workbook must bring its per-workbook service data back when reopened, and a workbook's id
 * must outlast the sheet it was first read on. Each test first calls AddInHost.NewExcel so that
 * ExcelDnaUtil.Application points at the new instance.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Office.Interop.Excel;
using ZugferdAddIn.GAEB;
using Xunit;

namespace ZugferdAddIn.Tests
{
    [Collection(ExcelCollection.Name)]
    public class AddInStartTests
    {
        [Fact]
        public void AutoOpenPreparesTheFoldersAndFindsNoLicence()
        {
            AddInHost.NewExcel();
            // Set to true first so the assertion below can only pass if AutoOpen or AutoClose
            // reset it; starting from false would prove nothing.
            License.IsLicensed = true;
            var addIn = new Main();

            addIn.AutoOpen();
            addIn.AutoClose();

            Assert.False(License.IsLicensed);
            // Each folder name is passed as the assertion message, so a failure names the folder
            // that is missing under AppDataFolder.
            foreach (string folder in new[] { "Templates", "UserData", "temp" })
                Assert.True(Directory.Exists(Path.Combine(AddInHost.AppDataFolder, folder)), folder);
        }

        [Fact]
        public void OpeningASavedWorkbookLoadsItsDataIntoItsServices()
        {
            Application app = AddInHost.NewExcel();
            var addIn = new Main();
            addIn.AutoOpen();
            try
            {
                Workbook wb = app.ActiveWorkbook;
                string id = wb.GetOrSetWorkbookId();
                // After reopening, the test asks GetProvider for this same id and expects a
                // different InvoiceDataService instance, so every value checked there must come
                // from what was saved, not from these objects.
                IServiceProvider provider = WorkbookScopeManager.GetProviderAndAddReference(id);
                InvoiceDataSheet.CreateInvoiceDataSheet();
                var invoice = provider.GetRequiredService<InvoiceDataService>();
                invoice._InvoiceData.InvoiceNumber = "R-2026-018";
                invoice._InvoiceData.IsInvoiceCreated = true;
                invoice._InvoiceData.IsCheckValid = true;
                invoice._InvoiceData.InvoiceStage = CurrentInvoiceStage.Stage7;
                invoice._InvoiceData.UsedCompanyProfile = "Zweite Firma";
                invoice.SaveInvoiceData();
                var company = provider.GetRequiredService<CompanyDataService>();
                company._CompanyData.SellerName = "Zweite Firma GmbH";
                // The company file goes into UserData under a name matching UsedCompanyProfile
                // above, and the reopened company service is expected to carry this seller name.
                company.SaveCompanyData(Path.Combine(AddInHost.AppDataFolder, "UserData", "ZweiteFirma.json"));
                var charges = provider.GetRequiredService<AdditionalChargesDataService>();
                charges._AdditionalChargesData.AddAdditionalCharge(new AdditionalChargeItem { ChargeType = "Zuschlag", ChargeAmount = 50m });
                charges.SaveAdditionalChargesData();
                var imports = provider.GetRequiredService<ImportManagerService>();
                imports._ImportManager.Imported83FileName = "lv.x83";
                // Marking this GAEB type imported is expected to leave .x84 and .x86 as the
                // allowed extensions after reopening.
                imports._ImportManager.MarkFileTypeImported(GAEBTYPE.ANGEBOTSAUFFORDERUNG);
                imports.SaveImportManagerData();
                string path = Path.Combine(Directory.CreateTempSubdirectory("wb").FullName, "rechnung.xlsx");
                wb.SaveAs(path);
                wb.Close();

                Workbook reopened = app.Workbooks.Open(path);

                // The id must be read back from the saved file, since the workbook object it was
                // set on has been closed.
                Assert.Equal(id, reopened.GetOrSetWorkbookId());
                IServiceProvider loaded = WorkbookScopeManager.GetProvider(id);
                Assert.NotSame(invoice, loaded.GetRequiredService<InvoiceDataService>());
                InvoiceData state = loaded.GetRequiredService<InvoiceDataService>()._InvoiceData;
                Assert.Equal(("R-2026-018", true, true, CurrentInvoiceStage.Stage7), (state.InvoiceNumber, state.IsInvoiceCreated, state.IsCheckValid, state.InvoiceStage));
                Assert.Equal("Zweite Firma GmbH", loaded.GetRequiredService<CompanyDataService>()._CompanyData.SellerName);
                Assert.Equal(50m, Assert.Single(loaded.GetRequiredService<AdditionalChargesDataService>()._AdditionalChargesData.AdditionalCharges).ChargeAmount);
                Assert.Equal(new[] { ".x84", ".x86" }, loaded.GetRequiredService<ImportManagerService>()._ImportManager.AllowedExtensions);
            }
            finally
            {
                // Runs even when an assertion fails, so the add-in is shut down before the next
                // test in the collection.
                addIn.AutoClose();
            }
        }

        [Fact]
        public void WorkbookIdSurvivesDeletingTheSheets()
        {
            Workbook wb = AddInHost.NewExcel().ActiveWorkbook;
            string id = wb.GetOrSetWorkbookId();
            // Worksheets.Add without arguments inserts the new sheet before the active one, so the
            // original sheet moves to index 2 and is the one deleted; the id therefore must not
            // live only on that sheet.
            wb.Worksheets.Add();

            ((Worksheet)wb.Worksheets[2]).Delete();

            Assert.Equal(id, wb.GetOrSetWorkbookId());
        }
    }
}
