/*
 * Builds one process-wide dependency injection provider on first read of Container and returns
 * that same provider afterwards. It registers the GAEB parsers and import services, the company,
 * invoice, settings, charge and payment data services, the validator, and pairs of windows and
 * view models. Windows and controls are transient, so each resolve creates a new one, while
 * services and view models are scoped.
 */
using Microsoft.Extensions.DependencyInjection;
using System;

using ZugferdAddIn.GAEB;
using ZugferdAddIn.UI.View;
using ZugferdAddIn.UI.ViewModel;
using ZugferdAddIn.Validator;

namespace ZugferdAddIn;
public static class AddInScope
{
    private static readonly object _lock = new object();

    /// <summary>
    /// Backing field for Container. It stays null until Container is first read, and because it is
    /// public, any assignment replaces the provider that Container returns from then on.
    /// </summary>
    public static IServiceProvider? _container;

    public static IServiceProvider Container
    {
        get
        {
            // This first check lets every read after creation skip the lock.
            if (_container == null)
            {
                lock (_lock)
                {
                    // Checked again inside the lock so that two threads which both saw null build
                    // only one provider.
                    if (_container == null)
                    {
                        _container = CreateContainer();
                    }
                }
            }

            return _container;
        }
    }

    private static ServiceProvider CreateContainer()
    {
        var services = new ServiceCollection();
        // Each parser interface maps to a transient type, so every resolve gets a fresh parser
        // with no state left from earlier imports.
        services.AddTransient<IParserService, GAEBDefinition>();
        services.AddTransient<IGAEB90ParserService, GAEB90Parser>();
        services.AddTransient<IGAEB2000ParserService, GAEB2000Parser>();
        services.AddTransient<IGAEBXMLParserService, GAEBXMLParser>();
        services.AddTransient<ImportGAEB>();
        services.AddScoped<ImportManagerService>();

        services.AddScoped<CompanyDataService>();
        services.AddScoped<InvoiceDataService>();
        services.AddScoped<GeneralSettingsService>();
        services.AddScoped<AdditionalChargesDataService>();
        services.AddScoped<AdvancedPaymentDataService>();

        services.AddScoped<Validator.Validator>();

        services.AddScoped<SideViewViewModel>();
        services.AddTransient<SideView>();

        services.AddScoped<WindowCompanyDataViewModel>();
        services.AddTransient<WindowCompanyData>();
        services.AddTransient<WindowInvoiceSettings>();

        services.AddScoped<WindowInvoiceSettingViewModel>();
        services.AddTransient<WindowGeneralSettings>();
        services.AddScoped<WindowGeneralSettingsViewModel>();
        
        services.AddTransient<WindowProfileSelection>();
        services.AddScoped<WindowProfileSelectionViewModel>();

        services.AddTransient<WindowAdditionalCharges>();
        services.AddScoped<WindowAdditionalChargesViewModel>();

        services.AddTransient<WindowAdvancedPayment>();
        services.AddScoped<WindowAdvancedPaymentViewModel>();

        services.AddTransient<WindowCheck>();
        services.AddScoped<WindowCheckViewModel>();


        services.AddTransient<WorkflowStatusControl>();
        services.AddScoped<WorkflowStatusViewModel>();

        services.AddTransient<ZUGFerdUI>();

        // Built with default options, so scopes are not validated and scoped services resolved
        // directly from this provider come from its root scope, one instance each for the
        // provider's lifetime.
        return services.BuildServiceProvider();
    }
}
