// Written for the tree: the oscilloscope instrument class ("Scope") that the scope capability plug-in (378)
// implements and the host drives: input and trigger settings, the device's vertical, timing and trigger capabilities,
// and the fetched waveforms with their sample and peak-detect data, with the members the plug-in uses.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace NationalInstruments.InstrumentFramework.Scope
{
    /// <summary>
    /// A channel's input impedance. The capabilities the driver reports name 50 ohm and 1 megohm otherwise: those names
    /// are the same impedances.
    /// </summary>
    public enum InputImpedance
    {
        Fifty,
        OneK,
        OneHundredK,
        OneM,
        FiftyOhm = Fifty,
        OneMegaOhm = OneM,
        OneMegohm = OneM,
    }

    /// <summary>A channel's coupling; AC, DC and Ground are the capabilities' names for the same couplings.</summary>
    public enum ChannelCoupling
    {
        ACCoupled,
        DCCoupled,
        GroundCoupled,
        AC = ACCoupled,
        DC = DCCoupled,
        Ground = GroundCoupled,
    }

    /// <summary>
    /// The trigger's coupling. AC, DC and HighFrequencyReject are the capabilities' names for the AC, DC and
    /// noise-reject (high-frequency reject) couplings.
    /// </summary>
    public enum TriggerCoupling
    {
        ACCoupled,
        DCCoupled,
        Ground,
        LowFrequencyReject,
        NoiseReject,
        ACPlusHighFrequencyReject,
        AC = ACCoupled,
        DC = DCCoupled,
        HighFrequencyReject = NoiseReject,
    }

    /// <summary>
    /// The trigger types. The capabilities name the analog edge, window and hysteresis triggers as software reference
    /// triggers: those names are the same types.
    /// </summary>
    public enum TriggerType
    {
        Edge,
        Window,
        Hysteresis,
        Digital,
        Immediate,
        Software,
        Video,
        SoftwareReferenceEdge = Edge,
        SoftwareReferenceWindow = Window,
        SoftwareReferenceHysteresis = Hysteresis,
    }

    public enum TriggerEdge
    {
        Rising,
        Falling,
    }

    public enum TriggerWindowCondition
    {
        EnterWindow,
        LeaveWindow,
    }

    /// <summary>RealTime forces real-time sampling; Auto lets the driver interleave above the real-time rate.</summary>
    public enum SamplingMode
    {
        RealTime,
        Auto,
    }

    /// <summary>How samples are kept: each one (Sample, RealTime; Standard names sample data) or a minimum and maximum per interval.</summary>
    public enum AcquisitionMode
    {
        Sample,
        RealTime,
        PeakDetect,
        Standard = Sample,
    }

    /// <summary>A vertical range symmetric about zero, with the largest offset it allows.</summary>
    public interface IVerticalRange
    {
        double MaximumValue { get; }

        double MinimumValue { get; }

        double MaximumVerticalOffset { get; }

        /// <summary>The range as seen through a probe of the given attenuation.</summary>
        IVerticalRange AdjustedForAttenuation(double probeAttenuation);
    }

    /// <summary>The input settings a channel supports for one impedance and coupling.</summary>
    public interface IVerticalCapabilities
    {
        InputImpedance DefaultInputImpedance { get; }

        IList<InputImpedance> InputImpedances { get; }

        double MaximumPossibleBandwidth { get; }

        double DefaultBandwidth { get; }

        IList<double> Bandwidths { get; }

        IList<IVerticalRange> Ranges { get; }

        IList<ChannelCoupling> VerticalCouplings { get; }

        double MinimumVoltsPerDiv { get; }
    }

    /// <summary>
    /// The device's sample rates: real-time, random-interleaved (RIS) and time-interleaved (TIS, for one channel or a
    /// set of enabled channels, each set named by its channel numbers).
    /// </summary>
    public interface ITimingCapabilities
    {
        uint MinimumTimebaseDivisor { get; }

        uint MaximumTimebaseDivisor { get; }

        ulong MaximumRealTimeSampleRate { get; }

        ulong MaximumRisSampleRate { get; }

        ulong SingleChannelTISSampleRate { get; }

        IReadOnlyDictionary<string[], ulong> TISSampleRatesForChannelsEnabled { get; }

        bool SupportsRisSamplingMode { get; }

        bool SupportsTisSampleRate { get; }

        IList<string> ReferenceClockInputSources { get; }
    }

    /// <summary>The external trigger input's couplings and its range per input impedance.</summary>
    public sealed class ExternalTriggerCapabilities
    {
        public ExternalTriggerCapabilities(IList<TriggerCoupling> triggerCouplings, IReadOnlyDictionary<InputImpedance, IVerticalRange> rangesForInputImpedance)
        {
            TriggerCouplings = triggerCouplings;
            RangesForInputImpedance = rangesForInputImpedance;
        }

        public IList<TriggerCoupling> TriggerCouplings { get; }

        public IReadOnlyDictionary<InputImpedance, IVerticalRange> RangesForInputImpedance { get; }
    }

    public interface ITriggerCapabilities
    {
        IReadOnlyDictionary<TriggerType, IList<string>> SourcesForTriggerTypes { get; }

        IList<TriggerCoupling> TriggerCouplingsForInputChannel { get; }

        IList<string> DigitalTriggerSourcesSupportingRIS { get; }

        ExternalTriggerCapabilities ExternalTriggerCapabilities { get; }

        /// <summary>True when the driver counts the trigger delay into the post-trigger samples it returns.</summary>
        bool TriggerDelayAddsPostTriggerSamples { get; }

        /// <summary>True when the device's trigger lines are named RTSI rather than PXI trigger lines.</summary>
        bool UsesRTSI { get; }
    }

    /// <summary>A scope's device capabilities.</summary>
    public interface IDeviceCapabilities : InstrumentFramework.IDeviceCapabilities
    {
    }

    /// <summary>The samples of a fetched waveform.</summary>
    public interface IWaveformData
    {
        int Count { get; }
    }

    /// <summary>One sample per point.</summary>
    public sealed class SampleDataCollection : ReadOnlyCollection<double>, IWaveformData
    {
        public SampleDataCollection(IList<double> samples)
            : base(samples)
        {
        }
    }

    /// <summary>The smallest and largest sample of one interval.</summary>
    public struct PeakDetectData
    {
        public PeakDetectData(double minimum, double maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public double Minimum { get; }

        public double Maximum { get; }
    }

    /// <summary>One minimum and maximum per point.</summary>
    public sealed class PeakDetectDataCollection : List<PeakDetectData>, IWaveformData
    {
        public PeakDetectDataCollection(int capacity)
            : base(capacity)
        {
        }

        /// <summary>Each sample is its own interval: its minimum and maximum are the sample.</summary>
        public PeakDetectDataCollection(IEnumerable<double> samples)
        {
            foreach (double sample in samples)
            {
                Add(new PeakDetectData(sample, sample));
            }
        }
    }

    /// <summary>A fetched waveform: its data and timing, in seconds from its first sample.</summary>
    public interface IFetchedWaveform
    {
        AcquisitionMode AcquisitionMode { get; }

        IWaveformData Waveform { get; }

        double AbsoluteTimeOfFirstSampleInSeconds { get; }

        double ReferencePositionToFirstSampleInSeconds { get; }

        double TriggerPositionToFirstSampleInSeconds { get; }

        double SampleIntervalInSeconds { get; }
    }
}
