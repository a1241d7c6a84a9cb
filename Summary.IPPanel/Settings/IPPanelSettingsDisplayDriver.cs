/*
 * Renders and saves the IPPanel section of the site settings on the admin settings screen. Both
 * EditAsync and UpdateAsync first check ManageIPPanelSettings against the current user, and they
 * return no shape when that check fails. UpdateAsync binds the posted values only for the IPPanel
 * group, reloads the tenant's shell, then rebuilds the editor through EditAsync.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Localization;
using OrchardCore.DisplayManagement.Entities;
using OrchardCore.DisplayManagement.Handlers;
using OrchardCore.DisplayManagement.Views;
using OrchardCore.Environment.Shell;
using OrchardCore.Settings;
using System;
using System.Threading.Tasks;

namespace Summary.IPPanel.Settings
{
    public class IPPanelSettingsDisplayDriver : SectionDisplayDriver<ISite, IPPanelSettings>
    {
        private readonly IShellHost _host;
        private readonly ShellSettings _shell;
        private readonly IHttpContextAccessor _httpAccessor;
        private readonly IAuthorizationService _authorize;

        public IPPanelSettingsDisplayDriver(IShellHost host,
            ShellSettings settings,
            IHttpContextAccessor httpContext,
            IAuthorizationService authorize)
        {
            _host = host;
            _shell = settings;
            _httpAccessor = httpContext;
            _authorize = authorize;
        }
        public override async Task<IDisplayResult> EditAsync(IPPanelSettings settings, BuildEditorContext context)
        {
            var user = _httpAccessor.HttpContext?.User;
            // A missing HttpContext, as outside a request, is treated like an unauthorized user.
            if (user == null || !await _authorize.AuthorizeAsync(user, Permissions.ManageIPPanelSettings))
            {
                return null;
            }

            // The group id here, the Menu link's groupId and the check in UpdateAsync must all
            // stay "IPPanel", or the editor won't appear on that page.
            return Initialize<IPPanelSettings>("IPPanelSettings_edit", model =>
            {
                model.ApiAddress = settings.ApiAddress;
                model.Token = settings.Token;
                model.Originator = settings.Originator;
            }).Location("Content:5").OnGroup("IPPanel");

        }

        public override async Task<IDisplayResult> UpdateAsync(IPPanelSettings settings, BuildEditorContext context)
        {
            var user = _httpAccessor.HttpContext?.User;
            if (user == null || !await _authorize.AuthorizeAsync(user, Permissions.ManageIPPanelSettings))
            {
                return null;
            }

            // Other settings groups post through this driver too; skipping them keeps their forms
            // from overwriting these values.
            if (context.GroupId == "IPPanel")
            {
                // Form fields are bound under the driver's Prefix, so the field names in the
                // editor view must use it.
                await context.Updater.TryUpdateModelAsync(settings, Prefix);

                // Reloading the shell discards options built from the old settings, so they are
                // rebuilt from the saved values.
                await _host.ReloadShellContextAsync(_shell);
            }

            // Returns the editor re-rendered with the updated values, or null when the user is
            // unauthorized.
            return await EditAsync(settings, context);
        }
    }
}
