using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.ComponentModel.Composition;
using NationalInstruments.Restricted.Skyline.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Skyline.SystemManagement
{
    /// <summary>
    /// Builds and exports the <see cref="ProcessService" />s for the Skyline metadata.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel")]
    internal class SkylineServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Builds skyline services.
        /// </summary>
        /// <param name="helper">The helper used to register the services.</param>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Writes PelsaLorIsIncompatible during discovery updates; it performs no
            // deployment.
            var compatibilityService = new SkylineResourceChangeService();
            // Both registrations use HardwareKind, so the flag writer and the error detector cover
            // the same element kind.
            helper.RegisterSystemApiResourceChangeService<HardwareKind>(compatibilityService);
            helper.RegisterService<ErrorDetector, HardwareKind>(new TargetHasIncompatibleSoftwareImageChecker());
        }
    }
}
