using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// A service factory to instantiate numeric profiling services.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(INumericProfilingService))]
    [PartMetadataAttribute("ExportIdentifier", "{1EBE324F-2314-48A8-A923-D9E9B87442EE}")]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    [BindOnTargetedAttribute]
    public class NumericProfilingServiceInitialization : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates a new uninitialized service instance of the expected type managed by this factory to be initialized by the environment
        /// </summary>
        /// <returns></returns>
        protected override EnvoyService CreateService()
        {
            // Returns a new, uninitialized instance on each call. Initialization is left to the
            // environment, as the summary states.
            return new NumericProfilingService();
        }
    }
}
