/*
 * Adds one settings link to the admin navigation, nested under Configuration and Settings. The
 * link opens the site settings page filtered to the Belvatro group and is shown only to users
 * holding the module's permission.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Localization;
using OrchardCore.Navigation;
using OrchardCore.Settings;

namespace Summary.Belvatro
{
    /// <summary>
    /// Adds the Belvatro settings page to the admin menu under Configuration &gt; Settings.
    /// </summary>
    public class Menu : INavigationProvider
    {
        private readonly IStringLocalizer _localizer;

        public Menu(IStringLocalizer<Menu> localizer)
        {
            _localizer = localizer;
        }

        public Task BuildNavigationAsync(string name, NavigationBuilder builder)
        {
            // Other menus are left untouched; the comparison ignores case, so "Admin" also
            // matches.
            if (!string.Equals(name, "admin", System.StringComparison.OrdinalIgnoreCase))
            {
                return Task.CompletedTask;
            }

            // groupId must equal the group that BelvatroSettingsDisplayDriver passes to OnGroup
            // and checks in UpdateAsync, or that editor does not appear on the linked page.
            builder.Add(_localizer["Configuration"], configuration => configuration
                .Add(_localizer["Settings"], settings => settings
                    .Add(_localizer["حسابداری شایگان"], _localizer["حسابداری شایگان"], itemBuilder => itemBuilder.Action("Index", "Admin", new
                                {
                                    area = "OrchardCore.Settings",
                                    groupId = "Belvatro"
                                })
                            .Permission(Permissions.ManageBelvatroSettings)
                            .LocalNav())
                ));

            return Task.CompletedTask;
        }
    }
}
