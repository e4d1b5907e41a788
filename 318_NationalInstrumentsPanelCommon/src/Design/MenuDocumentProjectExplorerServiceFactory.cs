/*
 * Its attributes mark this as an envoy service factory for IProjectItemInfo, bound to the
 * MenuDefinition model type in the PanelCommon namespace. When asked for a service, it hands back
 * the menu document project explorer service.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Project Explorer service factory for the MenuDocument
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProjectItemInfo))]
    [BindsToModelDefinitionType("MenuDefinition", "http://www.ni.com/PanelCommon")]
    public class MenuDocumentProjectExplorerServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // Each call builds a new instance, so no service object is shared between calls.
            return new MenuDocumentProjectExplorerService();
        }
    }
}
