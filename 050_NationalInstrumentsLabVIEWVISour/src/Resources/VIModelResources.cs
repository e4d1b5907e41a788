using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using NationalInstruments.SourceModel.ResourceManager;

namespace NationalInstruments.LabVIEW.VI.SourceModel.Resources
{
    /// <summary>
    /// Provides access to the localized resources for the assembly.
    /// </summary>
    [Export(typeof(IAssemblyResources))]
    [ExportMetadata("ProvidedResourcesPrefix", "")]
    [ExportMetadata("AssemblyName", "NationalInstruments.LabVIEW.VI.SourceModel")]
    public class VIModelResources : IAssemblyResources
    {
        /// <summary>
        /// Static, so every exported instance shares one manager for the context-help resources.
        /// </summary>
        private static ResourceManager _contextHelpResourceManager;

        /// <summary>
        /// Constructs the resource manager when the assembly loads.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static VIModelResources()
        {
            // The base name must match the manifest name of the embedded resources file without
            // its extension; if it does not, the failure only appears when a resource is looked up.
            _contextHelpResourceManager = new ResourceManager("NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp", typeof(VIModelResources).Assembly);
        }

        /// <summary>
        /// Gets the resources.
        /// </summary>
        /// <returns>A resource manager.</returns>
        public ResourceManager GetResources()
        {
            // Returns the context-help manager only, even though the export advertises an empty
            // resources prefix.
            return _contextHelpResourceManager;
        }
    }
}
