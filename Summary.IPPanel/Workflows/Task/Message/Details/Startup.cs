/*
 * Registers the message-details task and its editor driver under the
 * Summary.IPPanel.GetMessageDetailsByTask feature.
 */
using Microsoft.Extensions.DependencyInjection;
using OrchardCore.Modules;
using OrchardCore.Workflows.Helpers;

namespace Summary.IPPanel.Workflows.Task.Message.Details
{
    [Feature(IPPanel.Features.GetMessageDetailsBy)]
    public class Startup : StartupBase
    {
        public override void ConfigureServices(IServiceCollection services)
        {
            // The feature id comes from IPPanel.Features, so a change there moves this
            // registration too.
            services.AddActivity<GetMessageDetailsByInIPPanelTask, GetMessageDetailsByInIPPanelTaskDisplay>();
        }
    }
}
