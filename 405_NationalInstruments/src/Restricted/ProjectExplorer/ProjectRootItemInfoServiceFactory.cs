using Foundation;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.Restricted.ProjectExplorer.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.ProjectExplorer
{
    /// <summary>
    /// Written new (206's cache exports a factory of these provided interfaces bound to the project's explorer
    /// definition; the tree holds the service but no factory): creates the project root's item service.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportProjectServiceFactory(typeof(IProjectItemInfo))]
    [ProvidedInterface(typeof(IProjectItemProvideContextMenuItems))]
    [BindsToModelDefinitionType(ProjectDataManager.ModelDefinitionTypeString)]
    public class ProjectRootItemInfoServiceFactory : ProjectServiceFactory
    {
        /// <inheritdoc />
        protected override IProjectService CreateService()
        {
            return new ProjectRootItemInfoService();
        }
    }
}
