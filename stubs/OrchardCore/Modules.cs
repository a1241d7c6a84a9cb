// Stand-in for Orchard Core: module startups, the feature a startup belongs to, and the manifest
// attributes a module declares itself and its features with.
using System;
using Microsoft.Extensions.DependencyInjection;

namespace OrchardCore.Modules
{
    /// <summary>
    /// Adds a feature's services to the tenant's container when the feature is enabled.
    /// </summary>
    public abstract class StartupBase
    {
        public abstract void ConfigureServices(IServiceCollection services);
    }

    /// <summary>
    /// Names the feature whose enabling runs the startup it is put on.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class FeatureAttribute : Attribute
    {
        public FeatureAttribute(string featureName)
        {
            FeatureName = featureName;
        }

        public string FeatureName { get; }
    }
}

namespace OrchardCore.Modules.Manifest
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class ModuleAttribute : Attribute
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Category { get; set; }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class FeatureAttribute : Attribute
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Category { get; set; }
        public string[] Dependencies { get; set; } = Array.Empty<string>();
    }
}
