using System.IO;
using Microsoft.Extensions.DependencyInjection;
using ExcelDna.Integration;
using Microsoft.Office.Interop.Excel;

namespace ZugferdAddIn
{
    public class Main : IExcelAddIn
    {
        public static string InstallFolderName { get; private set; } = "X-Pferd";

        private Microsoft.Office.Interop.Excel.Application _excelApp;

        private void ExcelApp_WorkbookOpen(Workbook Wb)
        {
            LoadServiceData(Wb);
        }

        private void LoadServiceData(Workbook wb)
        {
            var workbookSpecificProvider = WorkbookScopeManager.GetProviderAndAddReference(wb.GetOrSetWorkbookId());
            var importManagerService = workbookSpecificProvider.GetRequiredService<ImportManagerService>();
            var companyDataService = workbookSpecificProvider.GetRequiredService<CompanyDataService>();
            var invoiceDataService = workbookSpecificProvider.GetRequiredService<InvoiceDataService>();
            var generalSettingsService = workbookSpecificProvider.GetRequiredService<GeneralSettingsService>();
            var additionalChargesDataService = workbookSpecificProvider.GetRequiredService<AdditionalChargesDataService>();
            var advancedPaymentDataService = workbookSpecificProvider.GetRequiredService<AdvancedPaymentDataService>();
            importManagerService.LoadImportManagerData();
            invoiceDataService.LoadInvoiceData();
            companyDataService.LoadCompanyData();
            additionalChargesDataService.LoadAdditionalChargesData();
            advancedPaymentDataService.LoadAdvancedPaymentData();
            generalSettingsService.LoadGeneralSettings();
        }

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
