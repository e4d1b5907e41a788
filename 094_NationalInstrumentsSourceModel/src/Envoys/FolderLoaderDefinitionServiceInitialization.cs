/*
 * Registers FolderLoaderDefinitionService as the ILoaderDefinitionService factory for items bound
 * to the folder loader definition type; the generic base does the work.
 */
namespace NationalInstruments.SourceModel.Envoys
{
    [ExportProjectServiceFactory("NationalInstruments.SourceModel.Envoys.ILoaderDefinitionService")]
    [BindsToModelDefinitionType(FolderLoaderDefinition.FolderModelDefinitionTypeString)]
    public class FolderLoaderDefinitionServiceInitialization : ProjectServiceInitialization<FolderLoaderDefinitionService>
    {

    }
}
