/*
 * Adds an IPPanel entry under Configuration, then Settings, in the admin menu, linking to the site
 * settings page for the "IPPanel" group.
 */
using System.Threading.Tasks;
using Microsoft.Extensions.Localization;
using OrchardCore.Navigation;

namespace Summary.IPPanel
{
    public class Menu : INavigationProvider
    {
        private readonly IStringLocalizer<Menu> _localizer;

        public Menu(IStringLocalizer<Menu> localizer)
        {
            _localizer = localizer;
        }

        public Task BuildNavigationAsync(string name, NavigationBuilder builder)
        {
            // Only the menu named admin gets the entry, compared case-insensitively; any other
            // menu is left untouched.
            if (!string.Equals(name, "admin", System.StringComparison.OrdinalIgnoreCase))
            {
                return Task.CompletedTask;
            }
            else
            {
                // The groupId must match the settings driver's OnGroup value and its GroupId
                // check. The item is hidden from users without ManageIPPanelSettings.
                builder.Add(_localizer["Configuration"], configuration => configuration
                    .Add(_localizer["Settings"], settings => settings
                        .Add(_localizer["IPPanel"], _localizer["IPPanel"], itemBuilder => itemBuilder.Action("Index", "Admin", new { area = "OrchardCore.Settings", groupId = "IPPanel" })
                        .Permission(Permissions.ManageIPPanelSettings)
                        .LocalNav()))
                    );

                return Task.CompletedTask;
            }
        }
    }
}
