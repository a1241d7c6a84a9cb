/*
 * Registers the credit task and its editor driver when the Summary.IPPanel.GetCreditTask feature
 * is enabled.
 */
using Microsoft.Extensions.DependencyInjection;
using OrchardCore.Modules;
using OrchardCore.Workflows.Helpers;

namespace Summary.IPPanel.Workflows.Task.Credit.Get
{
    [Feature(IPPanel.Features.GetCredit)]
    public class Startup : StartupBase
    {
        public override void ConfigureServices(IServiceCollection services)
        {
            services.AddActivity<GetCreditInIPPanelTask, GetCreditInIPPanelTaskDisplay>();
        }
    }
}
