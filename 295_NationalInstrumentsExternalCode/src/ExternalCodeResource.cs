/*
 * Exports this assembly's context help strings through MEF as an IAssemblyResources part, tagged
 * with the assembly name and an empty resource prefix, and hands back one shared ResourceManager.
 */
using System.ComponentModel.Composition;
using System.Resources;
using NationalInstruments.Core;

namespace NationalInstruments.ExternalCode
{
    /// <summary>
    /// Resource object used for loaded resource dictionary
    /// </summary>
    [Export(typeof(IAssemblyResources))]
    [ExportMetadata("AssemblyName", "NationalInstruments.ExternalCode")]
    [ExportMetadata("ProvidedResourcesPrefix", "")] // root package
    public class ExternalCodeResource : IAssemblyResources
    {
        /// <summary>
        /// Created once at type initialization and bound to the ContextHelp resources embedded in
        /// this assembly.
        /// </summary>
        private static readonly ResourceManager _contextHelpResourceManager = new ResourceManager("NationalInstruments.ExternalCode.Resources.ContextHelp", typeof(ExternalCodeResource).Assembly);

        /// <inheritdoc />
        public ResourceManager GetResources()
        {
            // Every call returns the same instance.
            return _contextHelpResourceManager;
        }
    }
}
