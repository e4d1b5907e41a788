/*
 * Exports the assembly's context-help resources to the shell under the
 * "NationalInstruments.Matlab" assembly name with an empty resource prefix.
 */
using System.ComponentModel.Composition;
using System.Resources;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Matlab.Resources
{
    [Export(typeof(IAssemblyResources))]
    [ExportMetadata("AssemblyName", "NationalInstruments.Matlab")]
    [ExportMetadata("ProvidedResourcesPrefix", "")]
    public class MatlabResources : IAssemblyResources
    {
        /// <summary>
        /// A single static ResourceManager over the embedded ContextHelp resources is shared, so
        /// every instance's GetResources returns the same object.
        /// </summary>
        private readonly static ResourceManager _contextHelpResourceManager = new ResourceManager("NationalInstruments.Restricted.Matlab.Resources.ContextHelp.resources", typeof(MatlabResources).Assembly);

        public ResourceManager GetResources() => _contextHelpResourceManager;
    }
}
