// Stand-in for Orchard Core: the admin menu's navigation builder, permissions, the permission
// providers' stereotypes and the permission check.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization.Infrastructure;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Localization;
using OrchardCore.Security.Permissions;

namespace OrchardCore.Navigation
{
    public interface INavigationProvider
    {
        Task BuildNavigationAsync(string name, NavigationBuilder builder);
    }

    /// <summary>
    /// Items added twice under the same caption are merged, so providers share their parents.
    /// </summary>
    public class NavigationBuilder
    {
        public List<NavigationItemBuilder> Items { get; } = new List<NavigationItemBuilder>();

        public NavigationBuilder Add(LocalizedString caption, Action<NavigationItemBuilder> itemBuilder)
        {
            return Add(caption, null, itemBuilder);
        }

        public NavigationBuilder Add(LocalizedString caption, string position, Action<NavigationItemBuilder> itemBuilder)
        {
            // The stub merges items with the same caption text as they are added, and the first
            // add's position stays. Orchard Core adds a new item on every call and merges
            // same-caption items later when it builds the menu.
            var item = Items.FirstOrDefault(x => x.Text.Value == caption.Value);
            if (item == null)
            {
                Items.Add(item = new NavigationItemBuilder(caption, position));
            }

            itemBuilder(item);
            return this;
        }
    }

    public class NavigationItemBuilder : NavigationBuilder
    {
        public NavigationItemBuilder(LocalizedString text, string position)
        {
            Text = text;
            Position = position;
        }

        public LocalizedString Text { get; }
        public string Position { get; }
        public RouteValueDictionary RouteValues { get; private set; }
        public List<Permission> Permissions { get; } = new List<Permission>();
        public bool IsLocalNav { get; private set; }

        public NavigationItemBuilder Action(string action, string controller, object values)
        {
            RouteValues = new RouteValueDictionary(values) { ["action"] = action, ["controller"] = controller };
            return this;
        }

        public NavigationItemBuilder Permission(Permission permission)
        {
            Permissions.Add(permission);
            return this;
        }

        public NavigationItemBuilder LocalNav()
        {
            IsLocalNav = true;
            return this;
        }
    }
}

namespace OrchardCore.Security.Permissions
{
    public class Permission
    {
        /// <summary>
        /// A user holds a permission as a claim of this type whose value is the permission's name.
        /// </summary>
        public const string ClaimType = "Permission";

        public Permission(string name, string description)
        {
            Name = name;
            Description = description;
        }

        public string Name { get; }
        public string Description { get; }
    }

    /// <summary>
    /// The permissions a role (Name) gets by default.
    /// </summary>
    public class PermissionStereotype
    {
        public string Name { get; set; }
        public IEnumerable<Permission> Permissions { get; set; }
    }

    public interface IPermissionProvider
    {
        Task<IEnumerable<Permission>> GetPermissionsAsync();

        IEnumerable<PermissionStereotype> GetDefaultStereotypes();
    }
}

namespace Microsoft.AspNetCore.Authorization
{
    public static class PermissionAuthorizationServiceExtensions
    {
        public static async Task<bool> AuthorizeAsync(this IAuthorizationService service, ClaimsPrincipal user, Permission permission)
        {
            // The user passes only when they hold a claim for this exact permission name. Orchard
            // Core also honours permissions that imply the checked one.
            var requirement = new ClaimsAuthorizationRequirement(Permission.ClaimType, new[] { permission.Name });
            return (await service.AuthorizeAsync(user, null, new[] { requirement })).Succeeded;
        }
    }
}
