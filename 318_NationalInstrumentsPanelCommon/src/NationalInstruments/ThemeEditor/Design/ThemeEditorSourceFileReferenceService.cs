using NationalInstruments.ProjectExplorer;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ThemeEditor.Design
{
    /// <summary>
    /// Service to provide information about the ThemeEditorDefinition model and create a new instance of the ThemeEditorSourceFileReferenceService.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProjectItemInfo))]
    [ProvidedInterface(typeof(IProjectItemProvideContextMenuItems))]
    [BindsToModelDefinitionType("NationalInstruments.ThemeEditor.SourceModel.ThemeEditorDefinition")]
    public class ThemeEditorSourceFileReferenceServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates a new ThemeEditorSourceFileReference.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            // Created through Host so its dependencies are supplied by the composition container.
            return Host.CreateInstance<ThemeEditorSourceFileReferenceService>();
        }
}

    /// <summary>
    /// Runtime service to provide information about the ThemeEditorDefinition model.
    /// </summary>
    public class ThemeEditorSourceFileReferenceService : ProjectItemInfoSourceFileReferenceDefaultService
    {
    }
}
