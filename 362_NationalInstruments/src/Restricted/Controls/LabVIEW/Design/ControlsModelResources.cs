/*
 * Exports, through MEF, an IAssemblyResources part tagged with this assembly's name and an empty
 * resource prefix. The part hands out the ResourceManager for the front-panel context help
 * strings.
 */
namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{
    using NationalInstruments.Core;
    using NationalInstruments.Controls.LabVIEW.Design.Resources.FrontPanel;
    using System.ComponentModel.Composition;
    using System.Reflection;
    using System.Resources;

    [Export(typeof(IAssemblyResources))]
    [ExportMetadata("AssemblyName", "NationalInstruments.Controls.LabVIEW.Design")]
    [ExportMetadata("ProvidedResourcesPrefix", "")]
    public class ControlsModelResources : IAssemblyResources
    {
        private static ResourceManager _contextHelpResourceManager;

        /// <summary>
        /// The manager is built once in the static constructor, and the same instance goes to every
        /// caller. It looks up its resource set in the assembly that contains ContextHelpStrings.
        /// </summary>
        static ControlsModelResources()
        {
            _contextHelpResourceManager = new ResourceManager("NationalInstruments.Controls.LabVIEW.Design.Resources.FrontPanel.ContextHelpStrings", typeof(ContextHelpStrings).Assembly);
        }

        public ResourceManager GetResources()
        {
            return _contextHelpResourceManager;
        }
    }
}
