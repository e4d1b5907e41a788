/*
 * Wraps a driver waveform info record, forwards its timing fields, and decides once at
 * construction whether the trigger delay must still be added to the relative initial X.
 */
using NationalInstruments.InstrumentFramework.Scope;
using NationalInstruments.ModularInstruments.TelveRex;

namespace NationalInstruments.InstrumentFramework.TelveRex.Internal
{
    internal sealed class WaveformInformation
    {
        public WaveformInformation(ScopeWaveformInfo waveformInfo, ITriggerCapabilities triggerCapabilities, NationalInstruments.ModularInstruments.TelveRex.TelveRex session)
        {
            RawInfo = waveformInfo;

            bool triggerDelayAddsSamples = triggerCapabilities.TriggerDelayAddsPostTriggerSamples;
            bool simulate = session.DriverOperation.Simulate;
            // This is true when simulating or when the trigger capabilities say the delay adds no
            // post-trigger samples. For example, real hardware whose delay adds samples gives
            // false, while simulation gives true either way. A null triggerCapabilities or session
            // throws here.
            NeedToAddTriggerDelayToRelativeInitialX = simulate || !triggerDelayAddsSamples;
        }

        public ScopeWaveformInfo RawInfo { get; }

        public bool NeedToAddTriggerDelayToRelativeInitialX { get; }

        public double AbsoluteInitialX
        {
            get { return RawInfo.AbsoluteInitialX; }
        }

        public double RelativeInitialX
        {
            get { return RawInfo.RelativeInitialX; }
        }

        public double XIncrement
        {
            get { return RawInfo.XIncrement; }
        }
    }
}
