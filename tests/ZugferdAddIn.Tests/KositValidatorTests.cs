/*
 * Tests the KoSIT validator bridge and the translator that gives German texts for business rules.
 * The bridge validates an invoice XML with the validator jar and the XRechnung scenario file found
 * under the test output directory. WriteInvoice builds minimal UBL invoices: one is accepted and
 * one breaks a rule. A non-invoice document matches no scenario. A missing jar, scenario or XML
 * file each raises FileNotFoundException with its own text.
 */
using KositValidatorBridge;
using ZugferdAddIn.ValidatorBridge;
using Xunit;

namespace ZugferdAddIn.Tests
{
    public class KositValidatorTests : IDisposable
    {
        /// <summary>
        /// Resolved from AppContext.BaseDirectory, so the validator files have to lie beside the
        /// test assembly.
        /// </summary>
        private static readonly string KositDir = Path.Combine(AppContext.BaseDirectory, "KositValidator");
        private static readonly string Jar = Path.Combine(KositDir, "validator.jar");
        private static readonly string Scenarios = Path.Combine(KositDir, "XRechnung", "scenarios.xml");
        private readonly string _dir = Directory.CreateTempSubdirectory("kosit").FullName;

        public void Dispose() => Directory.Delete(_dir, true);

        /// <summary>
        /// Only the body varies: the root element and the three UBL namespaces are fixed, and every
        /// call overwrites the same rechnung.xml.
        /// </summary>
        private string WriteInvoice(string body)
        {
            var path = Path.Combine(_dir, "rechnung.xml");
            File.WriteAllText(path,
                "<Invoice xmlns=\"urn:oasis:names:specification:ubl:schema:xsd:Invoice-2\" " +
                "xmlns:cbc=\"urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2\" " +
                "xmlns:cac=\"urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2\">" + body + "</Invoice>");
            return path;
        }

        [Fact]
        public async Task InvoiceWithNumberAndLinesIsAcceptable()
        {
            var xml = WriteInvoice("<cbc:ID>R-2026-001</cbc:ID><cac:InvoiceLine><cbc:ID>1</cbc:ID></cac:InvoiceLine>");

            // The Message is passed to Assert.True so that the validator's text shows when the
            // invoice is rejected.
            var result = await new KositCliValidatorService(Jar, Scenarios).ValidateInvoiceAsync(xml);

            Assert.True(result.IsAcceptable, result.Message);
            Assert.Contains(ValidatorTexts.KositValidator_Message_ValidInvoice, result.Message);
        }

        [Fact]
        public async Task InvoiceWithoutLinesIsRejectedWithBR16()
        {
            // Same kind of invoice as the accepted one but without an InvoiceLine: BR-16 must be
            // reported and BR-02 must not.
            var xml = WriteInvoice("<cbc:ID>R-2026-002</cbc:ID>");

            var result = await new KositCliValidatorService(Jar, Scenarios).ValidateInvoiceAsync(xml);

            Assert.False(result.IsAcceptable);
            Assert.Contains("[BR-16]", result.Message);
            Assert.DoesNotContain("[BR-02]", result.Message);
        }

        [Fact]
        public async Task UnknownDocumentMatchesNoScenario()
        {
            var xml = Path.Combine(_dir, "brief.xml");
            // A root element outside the UBL namespace fits no scenario in the scenario file.
            File.WriteAllText(xml, "<Brief><ID>1</ID></Brief>");

            var result = await new KositCliValidatorService(Jar, Scenarios).ValidateInvoiceAsync(xml);

            Assert.False(result.IsAcceptable);
            Assert.Contains(ValidatorTexts.KositValidator_Message_NoScenario, result.Message);
        }

        [Fact]
        public async Task MissingFilesThrowWithTheirTexts()
        {
            var missing = Path.Combine(_dir, "fehlt.xml");

            // The jar and scenario paths are checked in the constructor, and the XML path when
            // ValidateInvoiceAsync runs.
            var jar = Assert.Throws<FileNotFoundException>(() => new KositCliValidatorService(missing, Scenarios));
            var scenario = Assert.Throws<FileNotFoundException>(() => new KositCliValidatorService(Jar, missing));
            var xml = await Assert.ThrowsAsync<FileNotFoundException>(() => new KositCliValidatorService(Jar, Scenarios).ValidateInvoiceAsync(missing));

            Assert.Equal(ValidatorTexts.KositValidator_JARNotFound, jar.Message);
            Assert.Equal(ValidatorTexts.KositValidator_ScenarioNotFound, scenario.Message);
            Assert.Equal(ValidatorTexts.KositValidator_XMLNotFound, xml.Message);
            // An empty jar text is not accepted either, so the Equal check above cannot pass on an
            // empty text.
            Assert.False(string.IsNullOrEmpty(jar.Message));
        }

        // The German text of a rule names the business term (BT) or group (BG) that the rule checks
        [Theory]
        [InlineData("BR-06", "BT-27")]
        [InlineData("BR-08", "BG-5")]
        [InlineData("BR-10", "BG-8")]
        [InlineData("BR-14", "BT-112")]
        [InlineData("BR-15", "BT-115")]
        [InlineData("BR-CO-09", "BT-31")]
        [InlineData("BR-07", "BT-44")]
        [InlineData("BR-09", "BT-40")]
        [InlineData("BR-21", "BT-126")]
        [InlineData("BR-CO-10", "BT-106")]
        [InlineData("BR-DE-1", "BG-16")]
        [InlineData("BR-E-08", "BT-116")]
        public void GermanMessageSaysWhatTheRuleChecks(string ruleId, string term) =>
            Assert.Contains(term, ZugferdAddIn.Validator.ValidatorTranslator.GetGermanErrorMessage(ruleId, ""));
    }
}
