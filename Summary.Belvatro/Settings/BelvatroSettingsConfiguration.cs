/*
 * Fills the BelvatroSettings options from the stored site settings section each time the options
 * are built, copying each of the seven fields one by one.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using OrchardCore.Entities;
using OrchardCore.Settings;

namespace Summary.Belvatro.Settings
{
    public class BelvatroSettingsConfiguration : IConfigureOptions<BelvatroSettings>
    {
        private readonly ISiteService _site;
        private readonly ILogger _logger;

        public BelvatroSettingsConfiguration(ISiteService site, ILogger<BelvatroSettingsConfiguration> logger)
        {
            _site = site;
            _logger = logger;
        }

        public void Configure(BelvatroSettings options)
        {
            // Configure is synchronous, so this blocks on the asynchronous site settings read;
            // As<T> returns the section stored for BelvatroSettings.
            var settings = _site.GetSiteSettingsAsync().GetAwaiter().GetResult().As<BelvatroSettings>();

            options.ApiAddress = settings.ApiAddress;
            options.UserName = settings.UserName;
            options.UserPassword = settings.UserPassword;
            options.SqlServerInstance = settings.SqlServerInstance;
            options.DbName = settings.DbName;
            options.DbUserName = settings.DbUserName;
            options.DbUserPassword = settings.DbUserPassword;
        }
    }
}
