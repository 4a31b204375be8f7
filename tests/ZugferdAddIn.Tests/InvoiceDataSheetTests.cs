/*
 * Tests the hidden sheet that keeps the invoice settings, additional charges and advance payments
 * inside the workbook. The tests belong to the Excel collection, so xUnit does not run them in
 * parallel with other tests of that collection, and each test starts a new Excel. The round-trip
 * tests fill a data service, save it, load into a fresh service of the same kind and compare field
 * by field. The table tests write a table from a start column and clear part of it, or expect an
 * exception for an empty table.
 */
using Microsoft.Office.Interop.Excel;
using Xunit;

namespace ZugferdAddIn.Tests
{
    [Collection(ExcelCollection.Name)]
    public class InvoiceDataSheetTests
    {
        [Fact]
        public void InvoiceSettingsSurviveTheHiddenSheet()
        {
            // The data sheet is created before any service is built, and save and load both work
            // on it.
            var app = AddInHost.NewExcel();
            InvoiceDataSheet.CreateInvoiceDataSheet();
            var saved = new InvoiceDataService();
            InvoiceData data = saved._InvoiceData;
            data.InvoiceNumber = "R-2026-007";
            data.InvoiceDate = new DateTime(2026, 3, 15);
            data.InvoicePeriodEndDate = new DateTime(2026, 4, 14);
            data.PaymentMeansTypeCode = PaymentMeansTypeCode.SEPA_direct_debit;
            data.CurrentStage = WorkflowStage.Stage4_InvoiceDataEntered;
            data.IsInvoiceCreated = true;
            data.LeitwegID = "991-33333TEST-33";
            data.BuyerName = "Stadt Musterhausen";

            // The second service starts new and only LoadInvoiceData fills it, so every compared
            // value has to come back from the sheet.
            saved.SaveInvoiceData();
            var loaded = new InvoiceDataService();
            loaded.LoadInvoiceData();

            InvoiceData back = loaded._InvoiceData;
            Assert.Equal(("R-2026-007", "Stadt Musterhausen", "991-33333TEST-33"), (back.InvoiceNumber, back.BuyerName, back.LeitwegID));
            Assert.Equal((new DateTime(2026, 3, 15), new DateTime(2026, 4, 14)), (back.InvoiceDate, back.InvoicePeriodEndDate));
            Assert.Equal(PaymentMeansTypeCode.SEPA_direct_debit, back.PaymentMeansTypeCode);
            Assert.Equal(WorkflowStage.Stage4_InvoiceDataEntered, back.CurrentStage);
            Assert.True(back.IsInvoiceCreated);
            // ActualDeliveryDate is never set, and it must come back as null rather than as some
            // default date.
            Assert.Null(back.ActualDeliveryDate);
            var sheet = (Worksheet)app.ActiveWorkbook.Sheets[InvoiceDataSheet.SheetName];
            // A very hidden sheet does not appear in Excel's unhide dialog and can only be made
            // visible from code.
            Assert.Equal(XlSheetVisibility.xlSheetVeryHidden, sheet.Visible);
        }

        // A new invoice keeps nothing of the old one's payment terms
        [Fact]
        public void ResetEmptiesThePaymentTerms()
        {
            var data = new InvoiceData { PaymentTerms = "30 Tage netto", PaymentTermsDays = "14", PaymentTermsPercent = "2" };

            data.ResetInvoiceData();

            // The three terms become empty strings, not null.
            Assert.Equal(("", "", ""), (data.PaymentTerms, data.PaymentTermsDays, data.PaymentTermsPercent));
        }

        // Clearing a table clears its own columns, not the next one
        [Fact]
        public void ClearingATableLeavesTheNextColumn()
        {
            var app = AddInHost.NewExcel();
            // The header row ID, Name, Frei lands in J1:L1, since L1 holds the third value.
            // Clearing two columns from column 10 empties J and K, while L keeps Frei.
            InvoiceDataSheet.WriteTableToSheet(new object[,] { { "ID", "Name", "Frei" }, { 1.0, "AR-1", "x" } }, 2, 3, 10);

            InvoiceDataSheet.ClearSheetData(10, 2);

            var sheet = (Worksheet)app.ActiveWorkbook.Sheets[InvoiceDataSheet.SheetName];
            Assert.Equal((null, "Frei"), (sheet.Range["K1"].Value2, sheet.Range["L1"].Value2));
        }

        // A table that cannot be written reaches the caller as an error, not as saved
        [Fact]
        public void AFailedWriteIsNotTakenForSaved()
        {
            AddInHost.NewExcel();

            // Both calls get a zero-row array, and the test accepts any exception type.
            Assert.ThrowsAny<Exception>(() => InvoiceDataSheet.FillInvoiceDataToSheet(new object[0, 2], null, 1));
            Assert.ThrowsAny<Exception>(() => InvoiceDataSheet.WriteTableToSheet(new object[0, 3], 0, 3, 10));
        }

        [Fact]
        public void ChargesAndAdvancePaymentsSurviveBesideTheInvoiceSettings()
        {
            AddInHost.NewExcel();
            InvoiceDataSheet.CreateInvoiceDataSheet();
            var invoice = new InvoiceDataService();
            invoice._InvoiceData.InvoiceNumber = "R-2026-008";
            var charges = new AdditionalChargesDataService();
            // The first charge leaves ChargeID unset, and the second sets it to 2; only the second
            // ID is compared after loading.
            charges._AdditionalChargesData.AddAdditionalCharge(new AdditionalChargeItem
            {
                ChargeType = "Zuschlag", ChargeAmount = 123.45m, ChargeBasePrice = 1234.50m, ChargePercentage = 10m,
                ChargeVAT = 7m, ChargeVATCategoryCode = 7, ChargeReason = "Eilzuschlag", ReasonCode = "Express"
            });
            charges._AdditionalChargesData.AddAdditionalCharge(new AdditionalChargeItem { ChargeID = 2, ChargeType = "Abschlag", ChargeAmount = 20m });
            var payments = new AdvancedPaymentDataService();
            payments._AdvancedPaymentData.AdvancedPayments.Add(new AdvancedPaymentItem
            {
                Name = "1. Abschlag", AdvancedPaymentID = 1, PaymentDate = new DateTime(2026, 2, 1),
                PaymentAmount = 1000.10m, InvoiceNumber = "AR-2026-001"
            });

            // All three services save to the hidden sheet one after another; loading each
            // afterwards shows that no save overwrote another's data.
            invoice.SaveInvoiceData();
            charges.SaveAdditionalChargesData();
            payments.SaveAdvancedPaymentData();
            var loadedInvoice = new InvoiceDataService();
            var loadedCharges = new AdditionalChargesDataService();
            var loadedPayments = new AdvancedPaymentDataService();
            loadedInvoice.LoadInvoiceData();
            loadedCharges.LoadAdditionalChargesData();
            loadedPayments.LoadAdvancedPaymentData();

            Assert.Equal("R-2026-008", loadedInvoice._InvoiceData.InvoiceNumber);
            var charge = loadedCharges._AdditionalChargesData.AdditionalCharges;
            Assert.Equal(2, charge.Count);
            Assert.Equal(("Zuschlag", 123.45m, 1234.50m, 10m, 7m, 7, "Eilzuschlag", "Express"),
                (charge[0].ChargeType, charge[0].ChargeAmount, charge[0].ChargeBasePrice, charge[0].ChargePercentage,
                 charge[0].ChargeVAT, charge[0].ChargeVATCategoryCode, charge[0].ChargeReason, charge[0].ReasonCode));
            Assert.Equal((2, "Abschlag", 20m), (charge[1].ChargeID, charge[1].ChargeType, charge[1].ChargeAmount));
            var payment = Assert.Single(loadedPayments._AdvancedPaymentData.AdvancedPayments);
            // VATRate was never set on the payment but must come back as 19.
            Assert.Equal(("1. Abschlag", 1, new DateTime(2026, 2, 1), 1000.10m, 19m, "AR-2026-001"),
                (payment.Name, payment.AdvancedPaymentID, payment.PaymentDate, payment.PaymentAmount, payment.VATRate, payment.InvoiceNumber));
        }
    }
}
