// Stand-in for Orchard Core: the site settings and their sections, the shell (tenant) the modules
// reload, and the string conversion the tasks use.
using System;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using OrchardCore.Settings;

namespace OrchardCore.Settings
{
    /// <summary>
    /// The site settings; each section is kept in Properties under its type name.
    /// </summary>
    public interface ISite
    {
        JObject Properties { get; }
    }

    public interface ISiteService
    {
        Task<ISite> GetSiteSettingsAsync();
    }
}

namespace OrchardCore.Entities
{
    public static class SiteExtensions
    {
        /// <summary>
        /// A copy of the section stored under T's name, or a new T when none is stored.
        /// </summary>
        public static T As<T>(this ISite site) where T : new()
        {
            return site.Properties[typeof(T).Name] is JObject section ? section.ToObject<T>() : new T();
        }
    }
}

namespace OrchardCore.Environment.Shell
{
    public class ShellSettings
    {
        public string Name { get; set; }
    }

    public interface IShellHost
    {
        /// <summary>
        /// Later requests of the shell use a container built anew.
        /// </summary>
        Task ReloadShellContextAsync(ShellSettings settings);
    }
}

namespace OrchardCore.Mvc.Utilities
{
    public static class StringExtensions
    {
        /// <summary>
        /// The text as T (invariant culture); null when it is empty or does not convert.
        /// </summary>
        public static T? ConvertTo<T>(this string value) where T : struct
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }

            try
            {
                return (T)System.ComponentModel.TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(value);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
