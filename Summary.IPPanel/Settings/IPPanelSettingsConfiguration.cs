/*
 * Fills the IPPanelSettings options from the IPPanel section of the site settings whenever those
 * options are built.
 */
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using OrchardCore.Entities;
using OrchardCore.Settings;
using OrchardCore.Modules;

namespace Summary.IPPanel.Settings
{
    public class IPPanelSettingsConfiguration : IConfigureOptions<IPPanelSettings>
    {
        private readonly ISiteService _site;
        private readonly ILogger<IPPanelSettingsConfiguration> _logger;

        public IPPanelSettingsConfiguration(ISiteService site, ILogger<IPPanelSettingsConfiguration> logger)
        {
            _site = site;
            _logger = logger;
        }

        public void Configure(IPPanelSettings options)
        {
            // Configure is synchronous, so the async site lookup is blocked on. As<T> returns a
            // new, empty section if none was saved, which leaves all three values null.
            var settings = _site.GetSiteSettingsAsync().GetAwaiter().GetResult().As<IPPanelSettings>();

            options.ApiAddress = settings.ApiAddress;
            options.Token = settings.Token;
            options.Originator = settings.Originator;
        }
    }
}
