using Microsoft.Extensions.DependencyInjection;
using OrchardCore.DisplayManagement.Handlers;
using OrchardCore.Modules;
using OrchardCore.Navigation;
using OrchardCore.Security.Permissions;
using OrchardCore.Settings;
using Summary.Belvatro.Services;
using Summary.Belvatro.Settings;

namespace Summary.Belvatro
{
    /// <summary>
    /// Registers these services only while the Summary.Belvatro feature is enabled.
    /// </summary>
    [Feature(Belvatro.Features.Belvatro)]
    public class Startup : StartupBase
    {
        public override void ConfigureServices(IServiceCollection services)
        {
            // The services are scoped and read BelvatroSettings through IOptions, so they see the
            // values current at their creation.
            services.AddScoped<IDocumentService, DocumentService>();
            services.AddScoped<IInvoiceService, InvoiceService>();
            services.AddScoped<IJobService, JobService>();
            services.AddScoped<INavigationProvider, Menu>();
            services.AddScoped<IPermissionProvider, Permissions>();
            services.AddScoped<IDisplayDriver<ISite>, BelvatroSettingsDisplayDriver>();
            // Fills BelvatroSettings from site settings whenever the options are built.
            services.AddTransient<Microsoft.Extensions.Options.IConfigureOptions<BelvatroSettings>, BelvatroSettingsConfiguration>();
        }
    }
}
