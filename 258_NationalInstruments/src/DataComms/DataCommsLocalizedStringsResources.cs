/*
 * Exposes the assembly's localized string table through a MEF export of IAssemblyResources, tagged
 * with the DataComms assembly name and an empty resource prefix.
 */
using NationalInstruments.Core;
using System.ComponentModel.Composition;
using System.Resources;

namespace NationalInstruments.DataComms
{
    /// <summary>
    /// Component that provides string resources
    /// </summary>
    [Export(typeof(IAssemblyResources))]
    [ExportMetadata("AssemblyName", "NationalInstruments.DataComms")]
    [ExportMetadata("ProvidedResourcesPrefix", "")]
    public class DataCommsLocalizedStringsResources : IAssemblyResources
    {
        /// <summary>
        /// Static, so it is built once when the class is first used, and every exported instance
        /// hands back this same ResourceManager.
        /// </summary>
        static ResourceManager localizedStrings = new ResourceManager
            (
                "NationalInstruments.Restricted.DataComms.Resources.LocalizedStrings",
                typeof(DataCommsLocalizedStringsResources).Assembly
            );

        /// <inheritdoc/>
        public ResourceManager GetResources()
        {
            return localizedStrings;
        }
    }
}
