using NationalInstruments.ProjectExplorer;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Matlab.SourceModel
{
    /// <summary>
    /// MEF factory that creates a IProjectItemInfo service.
    /// </summary>
    //This attribute must not be removed or changed! The ProjectExplorerNode dependency on the IProjectItemInfo requires its presence.
    [ExportEnvoyServiceFactory(typeof(IProjectItemInfo))]  //NOSONAR
    [ProvidedInterface(typeof(IProjectItemProvideContextMenuItems))]
    [BindsToModelDefinitionType("MatlabDefinition", "http://www.ni.com/Matlab")]
    public class MatlabProjectItemInfoServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// MATLAB definitions reuse the default source-file reference behaviour for project items,
        /// including context menu items.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return new ProjectItemInfoSourceFileReferenceDefaultService();
        }
    }
}
