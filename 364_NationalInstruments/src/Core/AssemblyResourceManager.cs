/*
 * Looks up a named string in an assembly by trying each embedded string table in turn. It returns
 * the first text found in the current UI culture. Tables that cannot be read are skipped. A
 * missing assembly, an empty name or a name found in no table gives null.
 */
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Reads the localized strings of an assembly from its string tables (its embedded .resources), in the current UI
    /// culture.
    /// </summary>
    [Export(typeof(IResourceManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class AssemblyResourceManager : IResourceManager
    {
        private const string ResourcesExtension = ".resources";

        /// <inheritdoc />
        public string LoadString(Assembly assembly, string name)
        {
            if (assembly == null || string.IsNullOrEmpty(name))
            {
                return null;
            }
            foreach (var resourceName in assembly.GetManifestResourceNames().Where(n => n.EndsWith(ResourcesExtension, System.StringComparison.Ordinal)))
            {
                // The base name is the resource name without its suffix, so App.Strings.resources
                // gives App.Strings.
                var manager = new ResourceManager(resourceName.Substring(0, resourceName.Length - ResourcesExtension.Length), assembly);
                try
                {
                    var text = manager.GetString(name, CultureInfo.CurrentUICulture);
                    if (text != null)
                    {
                        return text;
                    }
                }
                catch (MissingManifestResourceException)
                {
                }
            }
            // No table held the name.
            return null;
        }
    }
}
