using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Represents a class that hydrates a <see cref="NationalInstruments.SourceModel.Envoys.AssemblyLoaderDefinitionService"/>
    /// </summary>
    [ExportProjectServiceFactory("NationalInstruments.SourceModel.Envoys.ILoaderDefinitionService")]
    [BindsToModelDefinitionType("NationalInstruments.SourceModel.Envoys.AssemblyLoaderDefinition")]
    public class AssemblyLoaderDefinitionServiceInitialization : ProjectServiceInitialization<AssemblyLoaderDefinitionService>
    {

    }
}
