/*
 * Exports the current invoice data to a file and checks that file with the KoSIT command-line
 * validator, returning a ValidationResult. IsValidInvoice runs the export first. It then calls
 * InitializeValidator to build a KositCliValidatorService in a static field, using paths next to
 * the add-in, and validates through it. Once the try block is entered, that field is cleared and
 * the workflow stage is advanced and saved, whatever the outcome.
 */
using ExcelDna.Integration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Office.Interop.Excel;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using ZugferdAddIn.Properties;
using ZugferdAddIn.UI.Core;
using ZugferdAddIn.ValidatorBridge;

namespace ZugferdAddIn.Validator
{
    /// <summary>
    /// Facade for the KoSIT invoice validator.
    /// </summary>
    public class Validator
    {
        public const string ValidatorVersion = "1.6.2";

        /// <summary>
        /// Static, so every Validator instance shares it. It is rebuilt at each validation and
        /// reset to null afterwards, so a changed export profile takes effect on the next call.
        /// </summary>
        private static KositCliValidatorService? _cachedValidator;

        private readonly InvoiceDataService _invoiceDataService;
        private readonly CompanyDataService _companyDataService;
        private readonly GeneralSettingsService _generalSettingsService;
        private readonly AdditionalChargesDataService _additionalChargesDataService;
        private readonly AdvancedPaymentDataService _advancedPaymentDataService;
        public Validator(CompanyDataService companyDataService, InvoiceDataService invoiceDataService, AdditionalChargesDataService additionalChargesDataService, AdvancedPaymentDataService advancedPaymentDataService, GeneralSettingsService generalSettingsService)
        {
            _invoiceDataService = invoiceDataService;
            _companyDataService = companyDataService;
            _generalSettingsService = generalSettingsService;
            _additionalChargesDataService = additionalChargesDataService;
            _advancedPaymentDataService = advancedPaymentDataService;
        }

        public async Task InitializeValidator()
        {
            try
            {
                // Validator files are resolved relative to the folder holding the loaded XLL. If
                // that folder is unknown, the empty string leaves the combined paths relative to
                // the working directory.
                string xllPath = Path.GetDirectoryName(ExcelDnaUtil.XllPath) ?? string.Empty;
                string configPath = string.Empty;

                // Only the XRechnung profile selects the XRechnung scenarios; every other profile
                // falls to the ZUGFeRD scenarios.
                if (_generalSettingsService._GeneralSettingsData.SelectedExportProfil == ExportProfileType.XRechnung)
                {
                    configPath = Path.Combine(xllPath, "Validator\\VA\\XRechnung", "scenarios.xml");
                }
                else
                {
                    configPath = Path.Combine(xllPath, "Validator\\VA\\ZUGFeRD", "scenarios.xml");
                }

                // With ValidatorVersion "1.6.2" this gives
                // Validator\VA\validator-1.6.2-standalone.jar under the XLL folder, so the
                // constant has to match the shipped jar name.
                string validatorPath = Path.Combine(xllPath, "Validator\\VA", $"validator-{ValidatorVersion}-standalone.jar");
                string javaPath = Path.Combine(xllPath, "Validator\\VA\\mini-jre\\bin", "java.exe");

                _cachedValidator = new KositCliValidatorService(validatorPath, configPath, javaPath);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"{MessageTexts.Validator_Init_Error} {ex.Message}",
                    "Error",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        public async Task<ValidationResult> IsValidInvoice(Microsoft.Office.Interop.Excel.Application excelApp, string filePath)
        {

            //Create new Data Provider that only contains configured invoice info data
            ExportData exportData = new(_companyDataService._CompanyData, _invoiceDataService._InvoiceData, _generalSettingsService._GeneralSettingsData, _additionalChargesDataService._AdditionalChargesData, _advancedPaymentDataService._AdvancedPaymentData);
            // The export runs before the try block. An exception from it therefore reaches the
            // caller directly, with no error result and no stage update from the finally block.
            exportData.ExportInvoice("XML / XRechnung", filePath, false, excelApp, "");
            try
            {
                await InitializeValidator();
                // Null here means construction failed in InitializeValidator, which has already
                // shown a message box. The caller still gets a non-acceptable result carrying the
                // init error text.
                if (_cachedValidator == null)
                {
                    var errorResult = new ValidationResult();
                    errorResult.IsAcceptable = false;
                    errorResult.Message = MessageTexts.Validator_Init_Error ?? "";
                    return errorResult;
                }

                return await _cachedValidator.ValidateInvoiceAsync(filePath);
            }
            catch (Exception ex)
            {
                var errorResult = new ValidationResult();
                errorResult.IsAcceptable = false;
                errorResult.Message = MessageTexts.Validator_ValidationResult_CriticalError + " " + ex.Message;
                return errorResult;
            }
            finally
            {
                // Set cache null and update stage
                _cachedValidator = null;
                // Runs after a success, a failed validation and a caught exception alike, so
                // Stage7 is set and saved even for an invoice that was not acceptable.
                _invoiceDataService.UpdateStage(WorkflowStage.Stage4_InvoiceDataEntered, CurrentInvoiceStage.Stage7);
                _invoiceDataService.SaveInvoiceData();
            }
        }
    }
}
