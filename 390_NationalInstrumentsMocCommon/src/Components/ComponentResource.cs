/*
 * Exposes this assembly's embedded context-help resources to MEF, which finds the class through
 * its IAssemblyResources export and its assembly-name and empty-prefix metadata, and hands callers
 * one shared ResourceManager.
 */
using System.ComponentModel.Composition;
using System.Resources;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Components
{
    [Export(typeof(IAssemblyResources))]
    [ExportMetadata("AssemblyName", "NationalInstruments.MocCommon.Components")]
    [ExportMetadata("ProvidedResourcesPrefix", "")]
#pragma warning disable CA1812 // Instantiated through MEF
    internal class ComponentResource : IAssemblyResources
    {
        /// <summary>
        /// Static, so every MEF-created instance returns the same manager, which looks up the named
        /// resources in this class's own assembly.
        /// </summary>
        private static readonly System.Resources.ResourceManager _contextHelpResourceManager =
            new System.Resources.ResourceManager(
                "NationalInstruments.MocCommon.Components.Resources.ContextHelp.resources", typeof(ComponentResource).Assembly);

        public System.Resources.ResourceManager GetResources()
        {
            return _contextHelpResourceManager;
        }
    }
}
