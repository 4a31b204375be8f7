/*
 * Round-trips user data through JSON files under the add-in's UserData folder. The first test gets
 * services from a provider tied to a new workbook's id and names the company profile on the
 * invoice data. It then saves the company data and reads it back with a separately constructed
 * CompanyDataService. The second test saves general settings through one GeneralSettingsService
 * and reads them back through another.
 */
using Microsoft.Extensions.DependencyInjection;
using ZugferdAddIn.UI;
using Xunit;

namespace ZugferdAddIn.Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one after another, not in parallel, which matters because
    /// both tests here write into the shared app-data folder.
    /// </summary>
    [Collection(ExcelCollection.Name)]
    public class UserDataTests
    {
        [Fact]
        public void CompanyDataIsKeptUnderTheWorkbooksCompanyProfile()
        {
            var wb = AddInHost.NewExcel().ActiveWorkbook;
            IServiceProvider provider = WorkbookScopeManager.GetProviderAndAddReference(wb.GetOrSetWorkbookId());
            // The profile name set here decides the file name: with the space dropped, "Firma
            // Nord" is expected to be stored as FirmaNord.json.
            provider.GetRequiredService<InvoiceDataService>()._InvoiceData.UsedCompanyProfile = "Firma Nord";
            var company = provider.GetRequiredService<CompanyDataService>();
            company._CompanyData.SellerName = "Nordbau GmbH";
            company._CompanyData.PaymentAccountIdentifier = "DE89370400440532013000";

            company.SaveCompanyData();
            // Created outside the workbook's provider, so the assertions pass only if loading
            // finds the saved profile file instead of reusing the saving instance's fields.
            var loaded = new CompanyDataService();
            loaded.LoadCompanyData(); // as the company data window does before it opens

            Assert.True(File.Exists(Path.Combine(AddInHost.AppDataFolder, "UserData", "FirmaNord.json")));
            Assert.Equal(("Nordbau GmbH", "DE89370400440532013000"), (loaded._CompanyData.SellerName, loaded._CompanyData.PaymentAccountIdentifier));
            Assert.False(loaded._CompanyData.IsPaymentAccountIdentifierInvalid);
        }

        [Fact]
        public void GeneralSettingsSurviveInUserData()
        {
            var saved = new GeneralSettingsService();
            GeneralSettings settings = saved._GeneralSettingsData;
            settings.SelectedExportProfil = ExportProfileType.XRechnung;
            settings.StandardPaymentMeansTypeCode = PaymentMeansTypeCode.Lastschrift;
            settings.UseStandardVATCategory = true;
            settings.StandardVATCategory = GeneralData.VATCategoryCodes[7];
            settings.StandardSkontoPercentage = 2.5m;
            settings.CompanyProfile.Add("Firma Nord");

            saved.SaveGeneralSettings();
            GeneralSettings loaded = new GeneralSettingsService()._GeneralSettingsData;
            // Deleted before the asserts so the file is removed even when one of them fails; the
            // loaded settings are already in memory by then.
            File.Delete(Path.Combine(AddInHost.AppDataFolder, "UserData", "GeneralSettings.json"));

            Assert.Equal(ExportProfileType.XRechnung, loaded.SelectedExportProfil);
            Assert.Equal(PaymentMeansTypeCode.Lastschrift, loaded.StandardPaymentMeansTypeCode);
            Assert.Equal((true, GeneralData.VATCategoryCodes[7], 2.5m), (loaded.UseStandardVATCategory, loaded.StandardVATCategory, loaded.StandardSkontoPercentage));
            Assert.Equal(new[] { "Firma Nord" }, loaded.CompanyProfile);
        }
    }
}
