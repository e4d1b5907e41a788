// Stand-in for the data-logging program's core: the processing-element supervisor's feature toggle that the DAQmx
// provider's (371) output channels read, in the form of the provider's own toggles (FlexLoggerDAQmxFeatureToggles).
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Restricted.FeatureToggles
{
    /// <summary>
    /// The supervisor's toggles: whether an output's timestamp gates the updates of its tags.
    /// </summary>
    [ExportFeatureToggles]
    public sealed class PefSupervisorFeatureToggles : FeatureTogglesProvider<PefSupervisorFeatureToggles>
    {
        public const string TimestampTagCallbacks = "PefSupervisor.FeatureToggle.TimestampTagCallbacks";

        private static readonly FeatureToggleValueCache _timestampTagCallbacks = CreateFeatureToggleValueCache(TimestampTagCallbacks);

        /// <summary>Gets a value indicating whether tag updates wait for their timestamp.</summary>
        public static bool IsTimestampTagCallbacksEnabled => _timestampTagCallbacks.IsEnabled;
    }
}
