/*
 * Exports, through MEF composition, the resource provider for the NationalInstruments.VI assembly,
 * along with metadata naming that assembly and its resource prefix. It hands out the context-help
 * resource manager.
 */
using System.ComponentModel.Composition;
using System.Resources;

using NationalInstruments.Core;


namespace NationalInstruments.VI.Resources
{
    [Export(typeof(IAssemblyResources))]
    [ExportMetadata("AssemblyName", "NationalInstruments.VI")]
    [ExportMetadata("ProvidedResourcesPrefix", "")]
    public class VIModelResources : IAssemblyResources
    {
        /// <summary>
        /// The field is static readonly, so every instance and every GetResources call shares the
        /// same ResourceManager.
        /// </summary>
        private static readonly ResourceManager _contextHelpResourceManager = new ResourceManager("NationalInstruments.VI.SourceModel.Resources.ContextHelp.resources", typeof(VIModelResources).Assembly);
        public ResourceManager GetResources()
        {
            return _contextHelpResourceManager;
        }
    }
}
