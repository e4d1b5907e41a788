using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Factory for <see cref="InteractiveAutoLayoutVIEnvoyService"/>.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(InteractiveAutoLayoutVIEnvoyService))]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    [BindOnLoaded]
    public class InteractiveAutoLayoutVIEnvoyServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates an instance of the <see cref="InteractiveAutoLayoutVIEnvoyService"/>.
        /// </summary>
        /// <returns>The created envoy service instance.</returns>
        protected override EnvoyService CreateService() =>
            Host.CreateInstance<InteractiveAutoLayoutVIEnvoyService>();
    }

    /// <summary>
    /// An Interactive Auto Layout Envoy for the VirtualInstrument (VI)
    /// </summary>
    public class InteractiveAutoLayoutVIEnvoyService : InteractiveAutoLayoutEnvoyService
    {
        /// <summary>
        /// Adds no behaviour of its own. The type exists so that the factory can export a
        /// VI-specific service.
        /// </summary>
        public InteractiveAutoLayoutVIEnvoyService()
        {
        }
    }
}
