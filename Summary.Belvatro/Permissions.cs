/*
 * Declares the single permission that guards the Belvatro settings menu item and editor, and
 * grants it by default to the Administrator role.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using OrchardCore.Security.Permissions;

namespace Summary.Belvatro
{
    public class Permissions : IPermissionProvider
    {
        /// <summary>
        /// It is static so that Menu and the display driver share this one instance.
        /// </summary>
        internal static Permission ManageBelvatroSettings = new Permission("ManageBelvatroSettings", "Manage Belvatro Settings");

        public Task<IEnumerable<Permission>> GetPermissionsAsync()
        {
            return Task.FromResult(new[] { ManageBelvatroSettings }.AsEnumerable());
        }

        public IEnumerable<PermissionStereotype> GetDefaultStereotypes()
        {
            return new[]
            {
                new PermissionStereotype
                {
                    Name = "Administrator",
                    Permissions = new[] { ManageBelvatroSettings }
                },
            };
        }
    }
}
