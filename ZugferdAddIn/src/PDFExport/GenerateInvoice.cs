/*
 * Builds an invoice PDF from one workbook's data, either with the built-in StandardInvoiceTemplate
 * or with a BuildDocument method found in an external template assembly. Both paths collect a
 * TemplateData snapshot through GetTemplateData, which reads five data services from the
 * workbook's scope. They then pass the resulting MigraDoc Document to SavePdf. The template path
 * loads the assembly into a collectible load context that is unloaded at the end of every call.
 */
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using Microsoft.Extensions.DependencyInjection;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.Rendering;

namespace ZugferdAddIn.PDFExport;

/// <summary>
/// Erstellt die PDF-Rechnung mit der Standardvorlage oder mit einer importierten Vorlage (Template-DLL).
/// </summary>
public static class GenerateInvoice
{
    public static void GeneratePDFWithStandardTemplate(string outputPdfPath, ExportInvoiceData exportInvoiceData, string wbID)
    {
        TemplateData data = GetTemplateData(wbID, exportInvoiceData);
        SavePdf(StandardInvoiceTemplate.BuildDocument(data.GeneralSettings, data.InvoiceData, data.CompanyData,
            data.ExportInvoiceData, data.AdvancedPaymentData, data.AdditionalChargesData), outputPdfPath);
    }

    /// <summary>
    /// Lädt die Vorlage in einen entladbaren AssemblyLoadContext und ruft ihre öffentliche statische Methode BuildDocument
    /// mit den Parametern von StandardInvoiceTemplate.BuildDocument auf. Die Vorschau übergibt templateData.
    /// </summary>
    public static void GeneratePdfWithPlugin(string templateDllPath, string outputPdfPath, string wbID,
        ExportInvoiceData exportInvoiceData, TemplateData templateData = null, bool isPreview = false)
    {
        // Outside preview, a passed templateData is ignored and rebuilt from the workbook. A
        // preview with null templateData also falls back to this.
        if (!isPreview || templateData == null)
            templateData = GetTemplateData(wbID, exportInvoiceData);

        // Each call creates a fresh context, so the template is loaded anew every time and can be
        // unloaded in the finally block.
        var templateContext = new AssemblyLoadContext("InvoiceTemplateContext", isCollectible: true);
        try
        {
            // Die Assemblies des Add-ins (Datenklassen, MigraDoc) werden geteilt, eigene Abhängigkeiten liegen neben der Vorlage
            AssemblyLoadContext addInContext = AssemblyLoadContext.GetLoadContext(typeof(GenerateInvoice).Assembly) ?? AssemblyLoadContext.Default;
            var resolver = new AssemblyDependencyResolver(templateDllPath);
            // Resolving only fires for names the template context cannot load itself. The add-in's
            // context is tried first so the template binds to the same Document and data types;
            // otherwise the IsAssignableFrom check and the Invoke arguments would not match.
            templateContext.Resolving += (context, assemblyName) =>
            {
                try
                {
                    return addInContext.LoadFromAssemblyName(assemblyName);
                }
                catch (IOException)
                {
                    // FileNotFoundException derives from IOException, so an assembly the add-in
                    // lacks is loaded from the template's own dependency path. Returning null
                    // leaves the load failed.
                    string path = resolver.ResolveAssemblyToPath(assemblyName);
                    return path != null ? context.LoadFromAssemblyPath(path) : null;
                }
            };

            Assembly template = templateContext.LoadFromAssemblyPath(templateDllPath);
            // Taking the types from the standard signature makes the lookup require exactly these
            // six parameter types in this order.
            Type[] parameterTypes = typeof(StandardInvoiceTemplate).GetMethod(nameof(StandardInvoiceTemplate.BuildDocument))
                .GetParameters().Select(p => p.ParameterType).ToArray();
            // The first exported type with a matching public static BuildDocument that returns a
            // Document is used. Without one, the exception names the DLL file.
            MethodInfo buildDocument = template.GetExportedTypes()
                .Select(t => t.GetMethod(nameof(StandardInvoiceTemplate.BuildDocument), BindingFlags.Public | BindingFlags.Static, null, parameterTypes, null))
                .FirstOrDefault(m => m != null && typeof(Document).IsAssignableFrom(m.ReturnType))
                ?? throw new MissingMethodException("Die Vorlage " + Path.GetFileName(templateDllPath) + " enthält keine Methode BuildDocument.");

            // Exceptions thrown inside the template arrive wrapped in TargetInvocationException.
            var document = (Document)buildDocument.Invoke(null, new object[] { templateData.GeneralSettings, templateData.InvoiceData,
                templateData.CompanyData, templateData.ExportInvoiceData, templateData.AdvancedPaymentData, templateData.AdditionalChargesData });
            SavePdf(document, outputPdfPath);
        }
        finally
        {
            // This runs even when loading or rendering fails. It only starts unloading, which
            // completes once nothing references the template's types.
            templateContext.Unload();
        }
    }

    // Rendern und Speichern wie in der Vorschau der allgemeinen Einstellungen
    private static void SavePdf(Document document, string outputPdfPath)
    {
        // The argument true selects Unicode text encoding for the renderer.
        var pdfRenderer = new PdfDocumentRenderer(true)
        {
            Document = document
        };
        pdfRenderer.RenderDocument();
        pdfRenderer.PdfDocument.Save(outputPdfPath);
    }

    // Daten der Arbeitsmappe aus ihrem Scope
    private static TemplateData GetTemplateData(string wbID, ExportInvoiceData exportInvoiceData)
    {
        // The reference taken here is released in finally, even when GetRequiredService throws for
        // an unregistered service.
        IServiceProvider provider = WorkbookScopeManager.GetProviderAndAddReference(wbID);
        try
        {
            return new TemplateData
            {
                GeneralSettings = provider.GetRequiredService<GeneralSettingsService>()._GeneralSettingsData,
                InvoiceData = provider.GetRequiredService<InvoiceDataService>()._InvoiceData,
                CompanyData = provider.GetRequiredService<CompanyDataService>()._CompanyData,
                ExportInvoiceData = exportInvoiceData ?? new ExportInvoiceData(),
                AdvancedPaymentData = provider.GetRequiredService<AdvancedPaymentDataService>()._AdvancedPaymentData,
                AdditionalChargesData = provider.GetRequiredService<AdditionalChargesDataService>()._AdditionalChargesData
            };
        }
        finally
        {
            WorkbookScopeManager.ReleaseReference(wbID);
        }
    }
}
