/*
 * Checks the validation flags of InvoiceData and CompanyData by assigning one field per theory
 * case and comparing its matching Is...Invalid property with the expected result. It also checks
 * that ConvertImportValueExcel.ConvertValue turns both a numeric cell value and an enum name into
 * the same ExportProfileType member.
 */
using Xunit;

namespace ZugferdAddIn.Tests
{
    public class ValidationTests
    {
        /// <summary>
        /// Spaces inside an IBAN and a lowercase country prefix on the VAT id are accepted, while
        /// an eight-digit German VAT id and an e-mail address without a top-level domain are
        /// flagged.
        /// </summary>
        [Theory]
        [InlineData("IBAN", "DE89 3704 0044 0532 0130 00", false)]
        [InlineData("IBAN", "DE89 3704 0044 0532 0130 01", true)]   // check digits
        [InlineData("IBAN", "DE89 3704 0044 0532 0130", true)]      // length of a German IBAN
        [InlineData("VAT", "de123456789", false)]
        [InlineData("VAT", "DE12345678", true)]
        [InlineData("Leitweg", "991-33333TEST-33", false)]
        [InlineData("Leitweg", "04011000-1234512345-06", false)]
        [InlineData("Leitweg", "04011000-1234512345-07", true)]    // check digits
        [InlineData("Mail", "rechnung@stadt-musterhausen.de", false)]
        [InlineData("Mail", "rechnung@stadt-musterhausen", true)]
        [InlineData("IBAN", "", false)]                             // empty fields are not flagged
        public void InvoiceDataFlagsInvalidEntries(string field, string value, bool invalid)
        {
            var data = new InvoiceData();
            bool flagged;
            // Each case assigns one property and reads its flag straight after, so the flag must
            // reflect the new value without any further call; any field name not matched,
            // including "Mail", falls through to the e-mail check.
            switch (field)
            {
                case "IBAN": data.PaymentAccountIdentifier = value; flagged = data.IsPaymentAccountIdentifierInvalid; break;
                case "VAT": data.BuyerVATIdentifier = value; flagged = data.IsBuyerVATIdentifierInvalid; break;
                case "Leitweg": data.LeitwegID = value; flagged = data.IsLeitwegIDInvalid; break;
                default: data.BuyerContactEmailAddress = value; flagged = data.IsBuyerContactEmailAddressInvalid; break;
            }

            Assert.Equal(invalid, flagged);
        }

        /// <summary>
        /// For Austrian VAT ids the U after AT is required, and "GENO1DEF" has a digit where a
        /// BIC's letter country code belongs, so that case tests the format rather than just the
        /// length.
        /// </summary>
        [Theory]
        [InlineData("IBAN", "AT61 1904 3002 3457 3201", false)]
        [InlineData("IBAN", "AT61 1904 3002 3457 3202", true)]
        [InlineData("VAT", "ATU12345678", false)]
        [InlineData("VAT", "AT12345678", true)]
        [InlineData("BIC", "GENODEF1MUC", false)]
        [InlineData("BIC", "GENO1DEF", true)]
        [InlineData("TaxNumber", "143/123/45678", false)]
        [InlineData("TaxNumber", "143/12/4", true)]
        [InlineData("Mail", "buchhaltung@baumuster.example", false)]
        [InlineData("Mail", "buchhaltung.baumuster.example", true)]
        public void CompanyDataFlagsInvalidEntries(string field, string value, bool invalid)
        {
            var data = new CompanyData();
            bool flagged;
            // Same one-field-per-case pattern as the invoice test, here using the seller-side
            // properties and their flags.
            switch (field)
            {
                case "IBAN": data.PaymentAccountIdentifier = value; flagged = data.IsPaymentAccountIdentifierInvalid; break;
                case "VAT": data.SellerVATIdentifier = value; flagged = data.IsSellerVATIdentifierInvalid; break;
                case "BIC": data.PaymentServiceProviderIdentifier = value; flagged = data.IsPaymentServiceProviderIdentifierInvalid; break;
                case "TaxNumber": data.SellerTaxRegistrationIdentifier = value; flagged = data.IsSellerTaxRegistrationIdentifierInvalid; break;
                default: data.SellerContactEmailAddress = value; flagged = data.IsSellerContactEmailAddressInvalid; break;
            }

            Assert.Equal(invalid, flagged);
        }

        // A loaded cell holds an enum as a number (double) or, typed in, as its name
        [Theory]
        [InlineData(6d)]
        [InlineData("XRechnung")]
        public void LoadedCellConvertsToAnEnum(object cell) =>
            Assert.Equal(ExportProfileType.XRechnung, ConvertImportValueExcel.ConvertValue(cell, typeof(ExportProfileType)));
    }
}
