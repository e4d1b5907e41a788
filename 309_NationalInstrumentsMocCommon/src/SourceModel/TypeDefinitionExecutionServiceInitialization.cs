using Foundation;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Static execution service initialization class for type definition.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(IExecutionService))]
    [ProvidedInterface(typeof(IEnvoyPermissions))]
    [BindsToModelDefinitionType("NationalInstruments.MocCommon.Modeling.TypeDefinition")]
    [BindOnTargeted]
    public sealed class TypeDefinitionExecutionServiceInitialization : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates an instance of ExecutionService.
        /// </summary>
        /// <returns>The new service.</returns>
        protected override EnvoyService CreateService()
        {
            // Each envoy bound to the TypeDefinition model type gets its own service instance from
            // this factory.
            return new TypeDefinitionExecutionService();
        }
    }
}
