using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Factory for creating RcxKeywordInitializer instances.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IInitializeEnvoy))]
    [BindsToModelDefinitionType("UdrDefinition", "http://www.ni.com/LabVIEW.VI")]
    public class RcxKeywordInitializerFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates a new <see cref="EnvoyService"/>.
        /// </summary>
        /// <returns>The newly created service.</returns>
        /// <remarks>
        /// The base class will set the <see cref="EnvoyService.AssociatedEnvoy"/> of the newly created service to
        /// the associated <see cref="Envoy"/>.
        /// </remarks>
        protected override EnvoyService CreateService()
        {
            // The base class then sets AssociatedEnvoy on the service it returns.
            return Host.CreateInstance<RcxKeywordInitializer>();
        }
    }
}
