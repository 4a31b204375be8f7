/*
 * Acts as the Excel-DNA add-in entry point, preparing the local folders, checking the license and
 * hooking the workbook events when the add-in loads. Each workbook opened afterwards gets a
 * service provider from WorkbookScopeManager, keyed by the workbook's id, and its data services
 * load their data in a fixed order. Closing a workbook disposes that workbook's scope, and
 * unloading the add-in unhooks the events and disposes every remaining scope.
 */
using System.IO;
using Microsoft.Extensions.DependencyInjection;
using ExcelDna.Integration;
using Microsoft.Office.Interop.Excel;
using PdfSharpCore.Fonts;
using ZugferdAddIn.PDFExport.services;

namespace ZugferdAddIn
{
    public class Main : IExcelAddIn
    {
        /// <summary>
        /// Name of the folder under LocalApplicationData; only this class can change it.
        /// </summary>
        public static string InstallFolderName { get; private set; } = "X-Pferd";

        /// <summary>
        /// Kept so AutoClose can unsubscribe from the same Application object.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Application _excelApp;

        public void AutoOpen()
        {
            CheckAndCreateFolder();
            License.CheckLicense();

            // Schriften aus dem Windows-Schriftordner für die PDF-Erstellung
            if (!string.IsNullOrEmpty(Environment.GetFolderPath(Environment.SpecialFolder.Fonts)))
                GlobalFontSettings.FontResolver = new WindowsFontResolver();

            _excelApp = (Microsoft.Office.Interop.Excel.Application)ExcelDnaUtil.Application;
            // Workbooks already open when this runs don't raise WorkbookOpen, so no data is loaded
            // for them here.
            _excelApp.WorkbookOpen += ExcelApp_WorkbookOpen;
            _excelApp.WorkbookBeforeClose += ExcelApp_WorkbookBeforeClose;
        }

        public void AutoClose()
        {
            // Null when AutoOpen failed before reaching the Application assignment.
            if (_excelApp != null)
            {
                _excelApp.WorkbookOpen -= ExcelApp_WorkbookOpen;
                _excelApp.WorkbookBeforeClose -= ExcelApp_WorkbookBeforeClose;
            }
            // Runs even when no handlers were attached.
            WorkbookScopeManager.DisposeAll();
        }

        private void ExcelApp_WorkbookBeforeClose(Workbook Wb, ref bool Cancel)
        {
            // When an earlier handler has set Cancel, the close is aborted and the scope is kept.
            if (!Cancel)
                WorkbookScopeManager.DisposeScope(Wb.GetOrSetWorkbookId());
        }

        private void ExcelApp_WorkbookOpen(Workbook Wb)
        {
            LoadServiceData(Wb);
        }

        private void LoadServiceData(Workbook wb)
        {
            // Uses the same workbook id that the close handler later passes to DisposeScope.
            var workbookSpecificProvider = WorkbookScopeManager.GetProviderAndAddReference(wb.GetOrSetWorkbookId());
            var importManagerService = workbookSpecificProvider.GetRequiredService<ImportManagerService>();
            var companyDataService = workbookSpecificProvider.GetRequiredService<CompanyDataService>();
            var invoiceDataService = workbookSpecificProvider.GetRequiredService<InvoiceDataService>();
            var generalSettingsService = workbookSpecificProvider.GetRequiredService<GeneralSettingsService>();
            var additionalChargesDataService = workbookSpecificProvider.GetRequiredService<AdditionalChargesDataService>();
            var advancedPaymentDataService = workbookSpecificProvider.GetRequiredService<AdvancedPaymentDataService>();
            // All services are resolved before any load runs, so a failed resolution throws before
            // any data is loaded.
            importManagerService.LoadImportManagerData();
            invoiceDataService.LoadInvoiceData();
            companyDataService.LoadCompanyData();
            additionalChargesDataService.LoadAdditionalChargesData();
            advancedPaymentDataService.LoadAdvancedPaymentData();
            generalSettingsService.LoadGeneralSettings();
        }

        /// <summary>
        /// Ensures the install folder and its Templates, UserData and temp subfolders; the Exists
        /// checks only skip calls, since CreateDirectory also creates missing parents.
        /// </summary>
        private void CheckAndCreateFolder()
        {
            string installFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), InstallFolderName);
            if (!Directory.Exists(installFolder))
            {
                Directory.CreateDirectory(installFolder);
            }

            string templateFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), InstallFolderName, "Templates");
            if (!Directory.Exists(templateFolder))
            {
                Directory.CreateDirectory(templateFolder);
            }

            string userDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), InstallFolderName, "UserData");
            if (!Directory.Exists(userDataFolder))
            {
                Directory.CreateDirectory(userDataFolder);
            }

            string tempFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), InstallFolderName, "temp");
            if (!Directory.Exists(tempFolder))
            {
                Directory.CreateDirectory(tempFolder);
            }
        }
    }
}
