/*
 * Runs a Java validator jar as a child process on one invoice XML file and turns the XML report it
 * writes into a ValidationResult. The constructor checks the jar and scenario files once.
 * ValidateInvoiceAsync then deletes any old report, starts Java, waits up to 30 seconds, and
 * passes the report to ParseReport. ParseReport fills the acceptance flag, the warning flag and a
 * readable message.
 */
using System;
using System.Diagnostics;
using System.Xml.Linq;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using KositValidatorBridge;

namespace ZugferdAddIn.ValidatorBridge
{
    public class KositCliValidatorService
    {
        private readonly string _scenarioXmlPath;
        private readonly string _jarPath;
        private readonly string _javaPath;

        /// <summary>
        /// The jar and scenario paths are checked only here, so a file removed later fails at
        /// validation time. The Java path is not checked; a wrong value shows up as a start failure
        /// that ValidateInvoiceAsync reports in its result.
        /// </summary>
        public KositCliValidatorService(string jarPath, string scenarioXmlPath, string javaPath = "java")
        {
            if (!File.Exists(jarPath))
                throw new FileNotFoundException(ValidatorTexts.KositValidator_JARNotFound, jarPath);
                
            if (!File.Exists(scenarioXmlPath))
                throw new FileNotFoundException(ValidatorTexts.KositValidator_ScenarioNotFound, scenarioXmlPath);

            _jarPath = jarPath;
            _scenarioXmlPath = scenarioXmlPath;
            _javaPath = javaPath;
        }

        public async Task<ValidationResult> ValidateInvoiceAsync(string xmlFilePath)
        {
            // This is the only exception the method lets escape. Every failure inside the try
            // below becomes a result with IsAcceptable false and the exception text in Message.
            if (!File.Exists(xmlFilePath))
                throw new FileNotFoundException(ValidatorTexts.KositValidator_XMLNotFound, xmlFilePath);

            var result = new ValidationResult();
            
            // Das KoSIT-Tool sucht und speichert "<Dateiname>-report.xml" in dem vorgegebenen Output-Pfad (-o)
            var outputDir = Path.GetDirectoryName(xmlFilePath) ?? string.Empty;
            var baseName = Path.GetFileNameWithoutExtension(xmlFilePath);
            // For example, invoices/a.xml gives the report path invoices/a-report.xml. A path with
            // no directory part yields an empty output directory and a relative report path.
            var reportFilePath = Path.Combine(outputDir, baseName + "-report.xml");
            
            try
            {
                // 1. Alten Report entfernen, falls vorhanden
                if (File.Exists(reportFilePath))
                {
                    // Without this, a report left from an earlier run would be read as if this run
                    // had produced it, since the checks below only test whether the file exists.
                    File.Delete(reportFilePath);
                }

                // 2. Kommandozeile für Java und KoSIT-Validator zusammenbauen
                var startInfo = new ProcessStartInfo
                {
                    FileName = _javaPath,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    StandardOutputEncoding = System.Text.Encoding.UTF8,
                    StandardErrorEncoding = System.Text.Encoding.UTF8
                };

                // ArgumentList passes each entry as one argument, so paths containing spaces need
                // no quoting.
                foreach (var argument in new[] { "-jar", _jarPath, "-s", _scenarioXmlPath, "-o", outputDir, xmlFilePath, "-d" })
                    startInfo.ArgumentList.Add(argument);

                var errorBuilder = new System.Text.StringBuilder();
                
                using var process = new Process { StartInfo = startInfo };
                
                // Standard output is read but thrown away. Reading it keeps the child from
                // blocking once a redirected pipe buffer is full.
                process.OutputDataReceived += (sender, args) => { };

                process.ErrorDataReceived += (sender, args) =>
                {
                    if (!string.IsNullOrEmpty(args.Data))
                        errorBuilder.AppendLine(args.Data);
                };

                if (!process.Start())
                    throw new InvalidOperationException(ValidatorTexts.KositValidator_JavaProcessNotStarted);

                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                
                // 3. Auf Beendigung warten, max. 30 Sekunden
                var timeoutTask = Task.Delay(TimeSpan.FromSeconds(30));
                var completedTask = await Task.WhenAny(process.WaitForExitAsync(), timeoutTask);
                
                if (completedTask == timeoutTask)
                {
                    // On timeout the process is killed and the TimeoutException lands in the catch
                    // below, so the caller gets a failed result rather than an exception.
                    process.Kill();
                    throw new TimeoutException(ValidatorTexts.KositValidator_NoAnswer);
                }

                var errorOutput = errorBuilder.ToString();

                // A non-zero exit code alone is not treated as failure. If the report was written,
                // the report decides the outcome.
                if (process.ExitCode != 0 && !File.Exists(reportFilePath))
                {
                    throw new Exception($"{ValidatorTexts.KositValidator_CritValidation} {process.ExitCode}. Details: {errorOutput}");
                }

                // 4. Den von KoSIT erstellten Report lesen
                if (File.Exists(reportFilePath))
                {
                    ParseReport(reportFilePath, result);
                }
                else
                {
                    result.IsAcceptable = false;
                    result.Message = ValidatorTexts.KositValidator_Message_NoReport;
                }
            }
            catch (Exception ex)
            {
                result.IsAcceptable = false;
                result.Message = $"{ValidatorTexts.KositValidator_InternalCheckError} {ex.Message}";
            }

            return result;
        }

        private void ParseReport(string reportFilePath, ValidationResult result)
        {
            var doc = XDocument.Parse(File.ReadAllText(reportFilePath));

            bool hasScenario = doc.Descendants().Any(e => e.Name.LocalName == "scenario");

            // Fehler finden (Level="error")
            var errors = doc.Descendants()
                            .Where(e => e.Name.LocalName == "message" && e.Attribute("level")?.Value == "error" ||
                                        e.Name.LocalName == "error" || 
                                        e.Name.LocalName == "systemError")
                            .Select(e => e.Value)
                            .Where(val => !string.IsNullOrWhiteSpace(val))
                            .ToList();

            // Because && binds tighter than ||, the query above counts as errors every message
            // with level error plus every element named error or systemError. Without a scenario
            // element, a no-scenario notice goes first unless an error already mentions it in
            // English or German. Either way such a report is never acceptable.
            if (!hasScenario)
            {
                if (!errors.Any(e => e.Contains("No scenario found") || e.Contains("Kein Szenario")))
                {
                    errors.Insert(0, ValidatorTexts.KositValidator_Message_NoScenario);
                }
            }

            // Warnungen finden
            var warnings = doc.Descendants()
                              .Where(e => e.Name.LocalName == "message" && e.Attribute("level")?.Value == "warning")
                              .Select(e => e.Value)
                              .Where(val => !string.IsNullOrWhiteSpace(val))
                              .ToList();

            result.HasWarnings = warnings.Any();
            // Warnings do not affect acceptance; for example, zero errors and two warnings give
            // IsAcceptable true and HasWarnings true.
            result.IsAcceptable = !errors.Any(); // Akzeptiert wenn gar keine echten Fehler vorhanden sind

            // Gesamtcheck
            var messageBuilder = new System.Text.StringBuilder();
            
            // The message lists errors, then warnings, each under its header; the valid-invoice
            // text appears only when both lists are empty.
            if (!result.IsAcceptable || result.HasWarnings)
            {
                if (errors.Any())
                {
                    messageBuilder.AppendLine(ValidatorTexts.KositValidator_Message_Error);
                    foreach(var err in errors)
                        messageBuilder.AppendLine($"❌ {err.Trim()}");
                    messageBuilder.AppendLine();
                }

                if (warnings.Any())
                {
                    messageBuilder.AppendLine(ValidatorTexts.KositValidator_Message_Warning);
                    foreach(var warn in warnings)
                        messageBuilder.AppendLine($"⚠️ {warn.Trim()}");
                }
            }
            else
            {
                messageBuilder.AppendLine(ValidatorTexts.KositValidator_Message_ValidInvoice);
            }

            result.Message = messageBuilder.ToString();
        }
    }
}
