// Stand-in for the IVI Foundation's IVI.NET function-generator class (Ivi.Fgen): its interfaces, with the members the
// DrateMex driver implements.
using Ivi.Driver;

namespace Ivi.Fgen
{
    /// <summary>A function generator session of the IVI Fgen class.</summary>
    public interface IIviFgen : IIviDriver
    {
        string ReferenceClockSource { get; set; }

        IIviFgenOutput Output { get; }

        IIviFgenTrigger Trigger { get; }

        IIviFgenStandardWaveform StandardWaveform { get; }

        IIviFgenArbitrary Arbitrary { get; }

        IIviFgenAM AM { get; }

        IIviFgenFM FM { get; }

        IIviFgenDataMarkerCollection DataMarkers { get; }

        IIviFgenSparseMarkerCollection SparseMarkers { get; }

        IIviFgenSampleClock SampleClock { get; }

        OperationMode GetOperationMode(string channelName);

        void SetOperationMode(string channelName, OperationMode mode);
    }

    public interface IIviFgenOutput
    {
        int Count { get; }

        OutputMode OutputMode { get; set; }

        TerminalConfiguration GetTerminalConfiguration(string channelName);

        void SetTerminalConfiguration(string channelName, TerminalConfiguration configuration);
    }

    public interface IIviFgenTrigger
    {
        IIviFgenTriggerAdvance Advance { get; }

        IIviFgenTriggerHold Hold { get; }

        double InternalRate { get; set; }

        IIviFgenTriggerResume Resume { get; }

        IIviFgenTriggerStart Start { get; }

        IIviFgenTriggerStop Stop { get; }
    }

    public interface IIviFgenTriggerStart
    {
        void Configure(string channelName, string source, TriggerSlope slope);

        int GetBurstCount(string channelName);

        PrecisionTimeSpan GetDelay(string channelName);

        TriggerSlope GetSlope(string channelName);

        string GetSource(string channelName);

        double GetThreshold(string channelName);

        void SendSoftwareTrigger();

        void SetBurstCount(string channelName, int burstCount);

        void SetDelay(string channelName, PrecisionTimeSpan delay);

        void SetSlope(string channelName, TriggerSlope slope);

        void SetSource(string channelName, string source);

        void SetThreshold(string channelName, double threshold);
    }

    public interface IIviFgenTriggerAdvance
    {
    }

    public interface IIviFgenTriggerHold
    {
    }

    public interface IIviFgenTriggerResume
    {
    }

    public interface IIviFgenTriggerStop
    {
    }

    public interface IIviFgenStandardWaveform
    {
        void Configure(string channelName, StandardWaveform waveformFunction, double amplitude, double dcOffset, double frequency, double startPhase);

        StandardWaveform GetWaveformFunction(string channelName);

        void SetWaveformFunction(string channelName, StandardWaveform waveformFunction);
    }

    public interface IIviFgenArbitrary
    {
        BinaryAlignment BinaryAlignment { get; }

        int DataMask { get; set; }

        int SampleBitResolution { get; }

        IIviFgenArbitrarySequence Sequence { get; }

        IIviFgenArbitraryWaveform Waveform { get; }
    }

    public interface IIviFgenArbitraryWaveform
    {
        int CreateChannelWaveform<T>(string channelName, IWaveform<T> waveform);

        int CreateChannelWaveform(string channelName, int[] waveform);

        double GetFrequency(string channelName);

        void SetFrequency(string channelName, double frequency);
    }

    public interface IIviFgenArbitrarySequence
    {
        int DepthMax { get; }
    }

    public interface IIviFgenSampleClock
    {
        bool OutputEnabled { get; set; }

        SampleClockSource Source { get; set; }
    }

    /// <summary>
    /// This stub's AM interface declares no members, while the IVI.NET AM interface carries the
    /// amplitude-modulation settings, so none of them can be reached through it here.
    /// </summary>
    public interface IIviFgenAM
    {
    }

    /// <summary>
    /// This stub's FM interface declares no members, while the IVI.NET FM interface carries the
    /// frequency-modulation settings, so none of them can be reached through it here.
    /// </summary>
    public interface IIviFgenFM
    {
    }

    public interface IIviFgenDataMarkerCollection
    {
    }

    public interface IIviFgenSparseMarkerCollection
    {
    }
}
