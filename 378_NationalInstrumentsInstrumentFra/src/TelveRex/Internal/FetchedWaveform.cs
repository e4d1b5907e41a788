/*
 * Holds one fetched waveform and its timing as read-only values set once in the constructor. The
 * only derived value is TriggerPositionToFirstSampleInSeconds, which adds the trigger-to-reference
 * offset to the reference-to-first-sample offset only when the flag asks for it.
 */
using NationalInstruments.InstrumentFramework.Scope;

namespace NationalInstruments.InstrumentFramework.TelveRex.Internal
{
    internal sealed class FetchedWaveform : IFetchedWaveform
    {
        public FetchedWaveform(AcquisitionMode acquisitionMode, IWaveformData waveform, double absoluteTimeOfFirstSampleInSeconds, double referencePositionToFirstSampleInSeconds,
            double triggerPositionToReferencePositionInSeconds, bool needToAddTriggerDelayToRelativeInitialX, double sampleIntervalInSeconds)
        {
            AcquisitionMode = acquisitionMode;
            Waveform = waveform;
            AbsoluteTimeOfFirstSampleInSeconds = absoluteTimeOfFirstSampleInSeconds;
            ReferencePositionToFirstSampleInSeconds = referencePositionToFirstSampleInSeconds;
            SampleIntervalInSeconds = sampleIntervalInSeconds;
            if (needToAddTriggerDelayToRelativeInitialX)
            {
                // For example, a reference offset of -0.002 s and a trigger offset of 0.0005 s
                // give -0.0015 s.
                TriggerPositionToFirstSampleInSeconds = referencePositionToFirstSampleInSeconds + triggerPositionToReferencePositionInSeconds;
            }
            else
            {
                // Without the flag the trigger offset is ignored, and the trigger position equals
                // the reference position.
                TriggerPositionToFirstSampleInSeconds = referencePositionToFirstSampleInSeconds;
            }
        }

        public AcquisitionMode AcquisitionMode { get; }

        public IWaveformData Waveform { get; }

        public double AbsoluteTimeOfFirstSampleInSeconds { get; }

        public double ReferencePositionToFirstSampleInSeconds { get; }

        public double TriggerPositionToFirstSampleInSeconds { get; }

        public double SampleIntervalInSeconds { get; }
    }
}
