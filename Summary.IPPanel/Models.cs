/*
 * Holds the data shapes exchanged with the IPPanel service, the module's settings permission and
 * the base feature's service registration. The response classes share Status, Code and Messasge
 * from BaseResponseInfo, and each adds a Data object for its call. Startup wires the message and
 * credit services, the admin menu, the permission and the settings editor. It also binds
 * IPPanelSettings options to site settings through IPPanelSettingsConfiguration.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using OrchardCore.DisplayManagement.Handlers;
using OrchardCore.Modules;
using OrchardCore.Navigation;
using OrchardCore.Security.Permissions;
using OrchardCore.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Summary.IPPanel
{
    public class AuthModel
    {
        public string Token { get; set; }
    }
    public class SendMessageRequestInfo
    {
        public string ApiAddress { get; set; }
        public string Originator { get; set; }
        public string Recipients { get; set; }
        public string Message { get; set; }
    }
    public class BaseResponseInfo
    {
        public Status? Status { get; set; }
        public string Code { get; set; }
        public string Messasge { get; set; }
    }
    public class CreditResponseInfo : BaseResponseInfo
    {
        public CreditDataResponseInfo Data { get; set; }
    }
    public class CreditDataResponseInfo
    {
        public decimal Credit { get; set; }
    }
    public class MessageDetailsResponseInfo : BaseResponseInfo
    {
        public MessageDetailsDataResponseInfo Data { get; set; }
    }
    public class MessageDetailsDataResponseInfo
    {
        public MessageInfo Message { get; set; }
    }
    public class SendMessageResponseInfo : BaseResponseInfo
    {
        public SendMessageDataResponseInfo Data { get; set; }
    }
    public class SendMessageDataResponseInfo
    {
        /// <summary>
        /// Bulk_Id is a 64-bit integer here but a string in MessageInfo, so moving an id between
        /// the two needs a conversion.
        /// </summary>
        public Int64 Bulk_Id { get; set; }
    }

    public class MessageInfo
    {
        public string Bulk_Id { get; set; }
        public string Number { get; set; }
        public string Message { get; set; }
        public string Status { get; set; }
        public string Type { get; set; }
        public string Confirm_State { get; set; }
        /// <summary>
        /// Created_At and Sent_At are non-nullable, so an absent value can't be told apart from the
        /// DateTime default.
        /// </summary>
        public DateTime Created_At { get; set; }
        public DateTime Sent_At { get; set; }
        public string Recipients_Count { get; set; }
        public string Valid_Recipients_Count { get; set; }
        public string Page { get; set; }
        public string Cost { get; set; }
        public string Payback_Cost { get; set; }
        public string Description { get; set; }
    }

    public class Permissions : IPermissionProvider
    {
        /// <summary>
        /// Static, so Menu and the settings driver check the same permission object that
        /// GetPermissionsAsync publishes.
        /// </summary>
        internal static Permission ManageIPPanelSettings = new("ManageIPPanelSettings", "Manage IPPanel Settings");

        public Task<IEnumerable<Permission>> GetPermissionsAsync()
        {
            return Task.FromResult(new[]
            {
           ManageIPPanelSettings
        }.AsEnumerable());
        }

        /// <summary>
        /// Grants the permission to the Administrator role by default; other roles get it only when
        /// it is assigned to them.
        /// </summary>
        public IEnumerable<PermissionStereotype> GetDefaultStereotypes()
        {
            return new[]
            {
            new PermissionStereotype
            {
                Name = "Administrator",
                Permissions = new[]
                {
                    ManageIPPanelSettings
                },
            }
        };
        }
    }
    /// <summary>
    /// The literal feature id must equal IPPanel.Features.IPPanel; the task features register their
    /// activities in their own Startup classes.
    /// </summary>
    [Feature("Summary.IPPanel")]
    public class Startup : StartupBase
    {
        public override void ConfigureServices(IServiceCollection services)
        {
            services.AddScoped<Services.IMessageService, Services.MessageService>();
            services.AddScoped<Services.ICreditService, Services.CreditService>();
            services.AddScoped<INavigationProvider, Menu>();
            services.AddScoped<IPermissionProvider, Permissions>();

            //Settings
            services.AddScoped<IDisplayDriver<ISite>, Settings.IPPanelSettingsDisplayDriver>();
            // The transient configurator reads site settings whenever the options are built.
            // IOptions caches the result for the shell's lifetime, which is why the settings
            // driver reloads the shell after saving.
            services.AddTransient<IConfigureOptions<Settings.IPPanelSettings>, Settings.IPPanelSettingsConfiguration>();
            
        }
    }
}
