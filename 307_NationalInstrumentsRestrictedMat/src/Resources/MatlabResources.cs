/*
 * Exports an IAssemblyResources part through MEF, tagged with an assembly name and an empty
 * resource prefix, whose GetResources returns one shared ResourceManager over the ContextHelp
 * resources embedded in this class's assembly.
 */
using System.ComponentModel.Composition;
using System.Reflection;
using System.Resources;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Matlab.Resources;

namespace NationalInstruments.Restricted.Matlab.Resources
{
    /// <summary>
    /// This MEF class ensures the MATLAB component resources are propagated through the system.
    /// </summary>
    [Export(typeof(IAssemblyResources))]
    [ExportMetadata("AssemblyName", "NationalInstruments.Matlab")]
    [ExportMetadata("ProvidedResourcesPrefix", "")]
    public class MatlabResources : IAssemblyResources
    {
        /// <summary>
        /// Static, so it is created once and shared by all instances; the base name must match the
        /// embedded resource's full name or lookups fail.
        /// </summary>
        static readonly ResourceManager _contextHelpResourceManager = new ResourceManager("NationalInstruments.Restricted.Matlab.Resources.ContextHelp.resources", typeof(MatlabResources).Assembly);

        public ResourceManager GetResources()
        {
            return _contextHelpResourceManager;
        }
    }
}
