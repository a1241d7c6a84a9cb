// Does Orchard Core's part in place of it: the tenant ("shell"), whose container holds the host's
// services and those of the enabled features' startups, the site settings store, and the sign-in
// stand-in that makes every request the site's Administrator.
using System.Reflection;
using System.Security.Claims;
using Newtonsoft.Json.Linq;
using OrchardCore.Environment.Shell;
using OrchardCore.Modules;
using OrchardCore.Security.Permissions;
using OrchardCore.Settings;
using Manifest = OrchardCore.Modules.Manifest;

namespace Host
{
    public class Shell : IShellHost
    {
        private readonly IServiceCollection _hostServices;
        private readonly List<Type> _startups;
        private IServiceProvider _services;

        public Shell(IServiceCollection hostServices, IEnumerable<Assembly> modules)
        {
            _hostServices = hostServices;
            Features = modules.SelectMany(x => x.GetCustomAttributes<Manifest.FeatureAttribute>()).ToList();
            _startups = modules.SelectMany(x => x.GetTypes()).Where(x => x.IsSubclassOf(typeof(OrchardCore.Modules.StartupBase))).ToList();
        }

        /// <summary>
        /// Every feature the modules declare is enabled, in the order declared.
        /// </summary>
        public List<Manifest.FeatureAttribute> Features { get; }

        public Task ReloadShellContextAsync(ShellSettings settings)
        {
            _services = Build();
            return Task.CompletedTask;
        }

        private IServiceProvider Build()
        {
            IServiceCollection services = new ServiceCollection();
            foreach (var service in _hostServices)
            {
                services.Add(service);
            }

            foreach (var feature in Features)
            {
                foreach (var startup in _startups.Where(x => x.GetCustomAttribute<FeatureAttribute>()?.FeatureName == feature.Id))
                {
                    ((OrchardCore.Modules.StartupBase)Activator.CreateInstance(startup)).ConfigureServices(services);
                }
            }

            return services.BuildServiceProvider();
        }

        /// <summary>
        /// Runs the request in a scope of the tenant's container, as the Administrator holding what
        /// the permission providers grant that role.
        /// </summary>
        public async Task InvokeAsync(HttpContext context, RequestDelegate next)
        {
            await using var scope = (_services ??= Build()).CreateAsyncScope();
            context.RequestServices = scope.ServiceProvider;
            var granted = scope.ServiceProvider.GetServices<IPermissionProvider>()
                .SelectMany(x => x.GetDefaultStereotypes()).Where(x => x.Name == "Administrator").SelectMany(x => x.Permissions);
            var claims = granted.Select(x => new Claim(Permission.ClaimType, x.Name)).Append(new Claim(ClaimTypes.Name, "Administrator"));
            context.User = new ClaimsPrincipal(new ClaimsIdentity(claims, "Administrator"));
            await next(context);
        }
    }

    /// <summary>
    /// The site settings, kept in memory for the life of the host.
    /// </summary>
    public class Site : ISite, ISiteService
    {
        public JObject Properties { get; } = new JObject();

        public Task<ISite> GetSiteSettingsAsync() => Task.FromResult<ISite>(this);
    }
}
