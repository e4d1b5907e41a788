using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Defines a service that is associated with a single <see cref="Envoy"/> of a single <see cref="TypeDefinition"/>.
    /// This service is responsible for collection information about the type coming from the transaction.
    /// </summary>
    [Foundation.PreserveAttribute(AllMembers = true)]
    [ProvidedInterface(typeof(NationalInstruments.Design.IProvideDataType))]
    [ExportEnvoyServiceFactory(typeof(IMethodCallTarget))]
    [ProvidedInterface(typeof(IDependencyTargetExport))]
    [BindsToModelDefinitionType("NationalInstruments.MocCommon.Modeling.TypeDefinition")]
    [BindOnTargeted]
    public class GTypeDefinitionCacheServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Create a new service.
        /// </summary>
        /// <returns>The new service.</returns>
        protected override EnvoyService CreateService()
        {
            // Each targeted type definition envoy gets its own service instance, so the icon flags
            // it keeps are per envoy.
            return new GTypeDefinitionCacheService();
        }
    }
}
