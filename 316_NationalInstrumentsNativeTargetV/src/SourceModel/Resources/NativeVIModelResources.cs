/*
 * Exports, through MEF, the context help resources of the NativeTarget VI assembly, using one
 * static ResourceManager that is built once and returned on every GetResources call.
 */
using System.ComponentModel.Composition;
using System.Resources;

using NationalInstruments.Core;

namespace NationalInstruments.NativeTarget.VI.SourceModel.Resources
{
    [Export(typeof(IAssemblyResources))]
    [ExportMetadata("AssemblyName", "NationalInstruments.NativeTarget.VI")]
    [ExportMetadata("ProvidedResourcesPrefix", "")]
    public class NativeVIModelResources : IAssemblyResources
    {
        private static readonly ResourceManager _contextHelpResourceManager =
            new ResourceManager("NationalInstruments.NativeTarget.VI.SourceModel.Resources.ContextHelp.resources",
                                typeof(NativeVIModelResources).Assembly);

        /// <summary>
        /// Implemented explicitly, so callers reach it only through the IAssemblyResources
        /// interface.
        /// </summary>
        ResourceManager IAssemblyResources.GetResources()
        {
            return _contextHelpResourceManager;
        }
    }
}
