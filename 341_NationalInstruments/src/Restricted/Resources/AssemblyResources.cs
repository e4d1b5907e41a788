using NationalInstruments.Core;
using System.ComponentModel.Composition;
using System.Resources;

namespace NationalInstruments.Restricted.Resources
{
    /// <summary>
    /// Assembly resources for the SystemDesigner server
    /// </summary>
    [Export(typeof(IAssemblyResources))]
    [ExportMetadata("AssemblyName", "NationalInstruments.SystemDesigner")]
    [ExportMetadata("ProvidedResourcesPrefix", "")]
    public class AssemblyResources : IAssemblyResources
    {
        /// <summary>
        /// Static initializer
        /// </summary>
        static AssemblyResources()
        {
            // One ResourceManager is created per process by the static constructor and shared by
            // every exported instance.
            _resourceManager = new ResourceManager("NationalInstruments.Restricted.SystemDiagram.SourceModel.Resources.MessageResources", typeof(AssemblyResources).Assembly);
        }

        /// <summary>
        /// Gets the <see cref="ResourceManager"/> for this assembly
        /// </summary>
        /// <returns>The resources for the current assembly</returns>
        public ResourceManager GetResources() => _resourceManager;

        /// <summary>
        /// Resources injected by exporting the IAssemblyResources interface
        /// </summary>
        private static readonly ResourceManager _resourceManager;
    }
}
