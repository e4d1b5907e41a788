using System.Reflection;
using System.Resources;
using NationalInstruments.Core;
using NationalInstruments.HtmlControls.Resources.FrontPanel;
using System.ComponentModel.Composition;


namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{
    /// <summary>
    /// Class containing the supported resources for the Design Assembly.
    /// </summary>
    [Export(typeof(IAssemblyResources))]
    [ExportMetadata("AssemblyName", "NationalInstruments.Html.Controls.LabVIEW.Design")]
    [ExportMetadata("ProvidedResourcesPrefix", "")]
    public class HtmlControlsModelResources : IAssemblyResources
    {
        private static ResourceManager _contextHelpResourceManager;

        /// <summary>
        /// Initializes the <see cref="HtmlControlsModelResources"/> class.
        /// </summary>
        static HtmlControlsModelResources()
        {
            // Created once per type; every caller of GetResources gets this same manager over the
            // context help strings.
            _contextHelpResourceManager = new ResourceManager("NationalInstruments.HtmlControls.Resources.FrontPanel.ContextHelpStrings", typeof(ContextHelpStrings).Assembly);
        }

        /// <summary>
        /// Returns context help resources.
        /// </summary>
        /// <returns></returns>
        public ResourceManager GetResources()
        {
            return _contextHelpResourceManager;
        }
    }
}
