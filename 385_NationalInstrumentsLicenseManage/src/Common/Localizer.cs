using System.Reflection;
using System.Resources;

namespace NationalInstruments.LicenseManagement.UI.Common
{
    /// <summary>
    /// Helper class for getting UI strings.
    /// </summary>
    internal static class Localizer
    {
        /// <summary>
        /// Lazy defers creating the ResourceManager until the first lookup. The base name must
        /// match the embedded resource in this assembly, or every lookup throws
        /// MissingManifestResourceException.
        /// </summary>
        private static System.Lazy<ResourceManager> _ixridexResourceManager = new System.Lazy<ResourceManager>(() =>
            new ResourceManager("NationalInstruments.LicenseManagement.UI.LocalizedResources.LocalizedResources",
                Assembly.GetExecutingAssembly()));

        /// <summary>
        /// Gets the string.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>Localized string.</returns>
        public static string GetString(string name)
        {
            // A name that is not in the resources returns null rather than throwing.
            return _ixridexResourceManager.Value.GetString(name);
        }
    }
}
