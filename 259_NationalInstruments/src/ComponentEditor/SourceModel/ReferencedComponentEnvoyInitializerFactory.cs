using System.ComponentModel.Composition;

using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Provides definition for initializing a referenced component.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IInitializeEnvoy))]
    [BindsToModelDefinitionType("ReferencedComponentDefinition")]
    public class ReferencedComponentEnvoyInitializerFactory : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService() => Host.CreateInstance<ReferencedComponentEnvoyInitializer>();
    }
}
