using System.ComponentModel;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// Loads an <see cref="AnalogWaveformCollection{TData}"/> from one buffer that holds the samples of all its
    /// channels and records.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IAnalogWaveformCollectionService<TData>
    {
        void LoadDataNoChangedEvent(TData[] data, int channelCount, int recordCount, int sampleCount);

        void SetTimingNoChangedEvent(PrecisionWaveformTiming[] timings);

        void OnChanged(WaveformChangeType changeType);

        TData[] GetData();
    }
}
