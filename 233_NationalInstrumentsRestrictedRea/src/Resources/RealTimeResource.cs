/*
 * Supplies the context-help ResourceManager for this assembly to MEF consumers of
 * IAssemblyResources, tagged with the assembly name and an empty resource prefix; GetResources
 * hands back one static instance that all callers share.
 */
using System.ComponentModel.Composition;
using System.Resources;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.RealTime.Resources
{
    [Export(typeof(IAssemblyResources))]
    [ExportMetadata("AssemblyName", "NationalInstruments.RealTime")]
    [ExportMetadata("ProvidedResourcesPrefix", "")]
    public class RealTimeResource : IAssemblyResources
    {
        private static readonly ResourceManager ContextHelpResourceManager =
            new ResourceManager("NationalInstruments.Restricted.RealTime.Resources.ContextHelp.resources", typeof(RealTimeResource).Assembly);

        public ResourceManager GetResources()
        {
            return ContextHelpResourceManager;
        }
    }
}
