/*
 * Shows and saves the Belvatro settings editor inside the site settings page. Both actions require
 * the ManageBelvatroSettings permission. Saving binds the posted form onto the stored section only
 * for the Belvatro group, then reloads the tenant so the options built from site settings are
 * recreated with the new values, and finally renders the editor again.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using OrchardCore.DisplayManagement.Entities;
using OrchardCore.DisplayManagement.Handlers;
using OrchardCore.DisplayManagement.Views;
using OrchardCore.Environment.Shell;
using OrchardCore.Settings;

namespace Summary.Belvatro.Settings
{
    /// <summary>
    /// Edits BelvatroSettings as a section of the site settings.
    /// </summary>
    public class BelvatroSettingsDisplayDriver : SectionDisplayDriver<ISite, BelvatroSettings>
    {
        private readonly IShellHost _host;
        private readonly ShellSettings _shell;
        private readonly IHttpContextAccessor _httpAccessor;
        private readonly IAuthorizationService _authorize;

        public BelvatroSettingsDisplayDriver(
            IShellHost host,
            ShellSettings settings,
            IHttpContextAccessor httpContext,
            IAuthorizationService authorize)
        {
            _host = host;
            _shell = settings;
            _httpAccessor = httpContext;
            _authorize = authorize;
        }

        public async override Task<IDisplayResult> EditAsync(BelvatroSettings settings, BuildEditorContext context)
        {
            var user = _httpAccessor.HttpContext?.User;

            // Returning null yields no shape, so unauthorized users, and requests without an HTTP
            // context, see no editor.
            if (user == null || !await _authorize.AuthorizeAsync(user, Permissions.ManageBelvatroSettings))
            {
                return null;
            }

            // Copies each field into the view model; OnGroup limits the shape to the settings page
            // opened with the Belvatro group, placed in the Content zone at position 5.
            return Initialize<BelvatroSettings>("BelvatroSettings_Edit", model =>
            {
                model.ApiAddress = settings.ApiAddress;
                model.UserName = settings.UserName;
                model.UserPassword = settings.UserPassword;
                model.SqlServerInstance = settings.SqlServerInstance;
                model.DbName = settings.DbName;
                model.DbUserName = settings.DbUserName;
                model.DbUserPassword = settings.DbUserPassword;
            }).Location("Content:5").OnGroup("Belvatro");
        }

        public async override Task<IDisplayResult> UpdateAsync(BelvatroSettings settings, BuildEditorContext context)
        {
            var user = _httpAccessor.HttpContext?.User;

            if (user == null || !await _authorize.AuthorizeAsync(user, Permissions.ManageBelvatroSettings))
            {
                return null;
            }

            // Saves for other settings groups also pass through this driver; skipping them keeps
            // those saves from binding here or reloading the shell.
            if (context.GroupId == "Belvatro")
            {
                await context.Updater.TryUpdateModelAsync(settings, Prefix);
                // Reloading the shell context makes the options rebuild from the newly saved
                // settings, so services created afterwards read the new values.
                await _host.ReloadShellContextAsync(_shell);
            }

            return await EditAsync(settings, context);
        }
    }
}
