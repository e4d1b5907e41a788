using System;
using NationalInstruments.Restricted;

namespace NationalInstruments
{
    /// <summary>The eight states a digital signal can be forced to or compared with.</summary>
    public enum DigitalState : byte
    {
        ForceDown = 0,
        ForceUp = 1,
        ForceOff = 2,
        CompareLow = 3,
        CompareHigh = 4,
        CompareUnknown = 5,
        CompareOff = 6,
        CompareValid = 7,
    }

    /// <summary>How the samples of a waveform are spaced in time.</summary>
    public enum WaveformSampleIntervalMode
    {
        /// <summary>The samples have no interval; only a start time may be known.</summary>
        None = 0,

        /// <summary>The samples are a fixed interval apart.</summary>
        Regular = 1,

        /// <summary>Each sample has its own time stamp.</summary>
        Irregular = 2,
    }

    /// <summary>A waveform: samples that can be made read-only, with services for the data infrastructure.</summary>
    public interface IWaveform : IServiceProvider
    {
        int SampleCount { get; }

        /// <summary>Gets the type of the waveform's samples.</summary>
        Type DataType { get; }

        bool IsReadOnly { get; }

        /// <summary>Gets the custom properties of the waveform, by name.</summary>
        ExtendedPropertyDictionary ExtendedProperties { get; }

        void MakeSamplesReadOnly();
    }

    /// <summary>A waveform whose samples carry timing.</summary>
    public interface ITimedWaveform : IWaveform
    {
        /// <summary>Gets the timing of the samples, with precision time stamps and intervals.</summary>
        PrecisionWaveformTiming PrecisionTiming { get; set; }
    }

    /// <summary>What the data infrastructure asks of a waveform timing.</summary>
    internal interface IWaveformTimingInternal
    {
        bool HasTimeStamps();

        bool HasSampleInterval();
    }

    /// <summary>Tells which samples of a waveform changed and what about them changed.</summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class WaveformChangedEventArgs<TData> : EventArgs
    {
        public WaveformChangedEventArgs(ITimedWaveform waveform, WaveformChangeType changeType)
            : this(waveform, 0, 0, changeType)
        {
        }

        public WaveformChangedEventArgs(ITimedWaveform waveform, int sampleIndex)
            : this(waveform, sampleIndex, 1, WaveformChangeType.Data)
        {
        }

        public WaveformChangedEventArgs(ITimedWaveform waveform, int sampleIndex, int sampleCount)
            : this(waveform, sampleIndex, sampleCount, WaveformChangeType.Data)
        {
        }

        public WaveformChangedEventArgs(ITimedWaveform waveform, int sampleIndex, int sampleCount, WaveformChangeType changeType)
        {
            if (waveform == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("waveform");
            }
            Waveform = waveform;
            SampleIndex = sampleIndex;
            SampleCount = sampleCount;
            ChangeType = changeType;
        }

        public ITimedWaveform Waveform { get; }

        public int SampleIndex { get; }

        public int SampleCount { get; }

        public WaveformChangeType ChangeType { get; }
    }

    /// <summary>Tells which samples of a spectrum changed and what about them changed.</summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class SpectrumChangedEventArgs<TData> : EventArgs
    {
        public SpectrumChangedEventArgs(Spectrum<TData> spectrum, SpectrumChangeType changeType)
            : this(spectrum, 0, 0, changeType)
        {
        }

        public SpectrumChangedEventArgs(Spectrum<TData> spectrum, int sampleIndex, int sampleCount)
            : this(spectrum, sampleIndex, sampleCount, SpectrumChangeType.Data)
        {
        }

        public SpectrumChangedEventArgs(Spectrum<TData> spectrum, int sampleIndex, int sampleCount, SpectrumChangeType changeType)
        {
            if (spectrum == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("spectrum");
            }
            Spectrum = spectrum;
            SampleIndex = sampleIndex;
            SampleCount = sampleCount;
            ChangeType = changeType;
        }

        public Spectrum<TData> Spectrum { get; }

        public int SampleIndex { get; }

        public int SampleCount { get; }

        public SpectrumChangeType ChangeType { get; }
    }
}

namespace NationalInstruments.Restricted
{
    /// <summary>What changed in a digital waveform.</summary>
    [Flags]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public enum DigitalChangeType
    {
        SampleData = 1,
        SignalData = 2,
        Metadata = 4,
    }

    /// <summary>Handles a change of a digital waveform.</summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public delegate void DigitalWaveformChangedEventHandler(object sender, DigitalWaveformChangedEventArgs e);

    /// <summary>Direct access to the sample storage of an analog waveform.</summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface IAnalogWaveformService2<TData>
    {
        ArraySegment<TData> GetBuffer();

        event EventHandler<WaveformChangedEventArgs<TData>> Changed;

        /// <summary>Makes <paramref name="sampleCount"/> samples of <paramref name="data"/> from <paramref name="sampleIndex"/> on the samples, without copying them.</summary>
        void LoadData(TData[] data, int sampleIndex, int sampleCount);

        /// <summary>Makes all of <paramref name="data"/> the samples, without copying them.</summary>
        void LoadData(TData[] data);

        /// <summary>Wraps all of <paramref name="data"/> without raising the Changed event.</summary>
        void LoadDataNoChangedEvent(TData[] data);

        /// <summary>Resizes the samples to <paramref name="requestedSize"/> and returns their storage to write into; no Changed event is raised.</summary>
        ArraySegment<TData> RequestBuffer(int requestedSize);

        /// <summary>Tells the readers of the samples that they are about to change; no Changed event is raised.</summary>
        void InvalidateData();

        void SetTimingNoChangedEvent(WaveformTiming timing);

        void SetTimingNoChangedEvent(PrecisionWaveformTiming timing);

        /// <summary>Raises the Changed event.</summary>
        void OnChanged(WaveformChangedEventArgs<TData> e);
    }
}

namespace NationalInstruments.DataInfrastructure
{
    /// <summary>How the time dimension of a waveform is decomposed into a buffer.</summary>
    internal enum WaveformTimingKind
    {
        Index = 0,
        DateTime = 1,
        PrecisionDateTime = 2,
        TimeSpan = 3,
        PrecisionTimeSpan = 4,
    }
}
