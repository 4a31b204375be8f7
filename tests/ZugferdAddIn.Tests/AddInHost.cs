using System.Runtime.CompilerServices;
using ExcelDna.Integration;
using Microsoft.Extensions.DependencyInjection;
using ZugferdAddIn.GAEB;
using Xunit;
using Application = Microsoft.Office.Interop.Excel.Application;

namespace ZugferdAddIn.Tests
{
    /// <summary>Tests that use the add-in's static state (Excel application, service container, licence) run one after another.</summary>
    [CollectionDefinition(Name, DisableParallelization = true)]
    public class ExcelCollection
    {
        public const string Name = "Excel";
    }

    /// <summary>Plays Excel-DNA's part for the tests: a private %LOCALAPPDATA%, the add-in's services and a stand-in Excel.</summary>
    internal static class AddInHost
    {
        public static string Home { get; private set; }

        /// <summary>Runs before any test: the add-in keeps paths in statics, so the folders are set first.</summary>
        [ModuleInitializer]
        internal static void Init()
        {
            // A fresh temporary home per test run, so the add-in's folders and files never land in
            // the real user profile.
            Home = Directory.CreateTempSubdirectory("xpferd-home").FullName;
            Environment.SetEnvironmentVariable("HOME", Home);
            // On Unix, .NET resolves LocalApplicationData from XDG_DATA_HOME, so AppDataFolder
            // ends up under Home.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateDirectory(Path.Combine(Home, ".local", "share")).FullName);

            // AddInScope's registrations without the views and view models (WPF does not run here)
            var services = new ServiceCollection();
            services.AddTransient<IParserService, GAEBDefinition>();
            services.AddTransient<IGAEB90ParserService, GAEB90Parser>();
            services.AddTransient<IGAEB2000ParserService, GAEB2000Parser>();
            services.AddTransient<IGAEBXMLParserService, GAEBXMLParser>();
            // Scoped services get one instance per scope, so each workbook has its own data. The
            // parsers are transient and are new on every resolve.
            services.AddScoped<ImportManagerService>();
            services.AddScoped<CompanyDataService>();
            services.AddScoped<InvoiceDataService>();
            services.AddScoped<GeneralSettingsService>();
            services.AddScoped<AdditionalChargesDataService>();
            services.AddScoped<AdvancedPaymentDataService>();
            services.AddScoped<Validator.Validator>();
            // This must be set before the first test, because workbook scopes are built from this
            // container.
            AddInScope._container = services.BuildServiceProvider();
        }

        /// <summary>
        /// Computed on each access, after Init has redirected the home, so it points at the same
        /// folder the add-in uses.
        /// </summary>
        public static string AppDataFolder =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Main.InstallFolderName);

        /// <summary>A new Excel with one workbook, handed to the add-in.</summary>
        public static Application NewExcel()
        {
            var app = new Application();
            app.Workbooks.Add();
            // Points the add-in at this Excel instance, so each test can start with a workbook of
            // its own.
            ExcelDnaUtil.Application = app;
            return app;
        }
    }
}
