/*
 * Registers the send-message task and its editor driver when the Summary.IPPanel.SendMessageTask
 * feature is enabled.
 */
using Microsoft.Extensions.DependencyInjection;
using OrchardCore.Modules;
using OrchardCore.Workflows.Helpers;

namespace Summary.IPPanel.Workflows.Task.SendMessage
{
    [Feature(IPPanel.Features.SendMessage)]
    public class Startup : StartupBase
    {
        public override void ConfigureServices(IServiceCollection services)
        {
            services.AddActivity<SendMessageInIPPanelTask, SendMessageInIPPanelTaskDisplay>();
        }
    }
}
