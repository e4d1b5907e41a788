using System.ComponentModel;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// Loads a <see cref="ComplexWaveformCollection{TData}"/> from one buffer that holds the
    /// samples of all its channels and records.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IComplexWaveformCollectionService<TData>
    {
        void LoadData(TData[] data, int channelCount, int recordCount, int sampleCount);

        void LoadData(TData[] data, int channelCount, int recordCount, int[] indexes, int[] lengths);

        void LoadDataNoChangedEvent(TData[] data, int channelCount, int recordCount, int sampleCount);

        void LoadDataNoChangedEvent(TData[] data, int channelCount, int recordCount, int[] indexes, int[] lengths);

        void SetTimingNoChangedEvent(PrecisionWaveformTiming[] timings);

        void OnChanged(WaveformChangeType changeType);

        TData[] GetData();
    }
}
