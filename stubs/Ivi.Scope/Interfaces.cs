// Stand-in for the IVI Foundation's IVI.NET oscilloscope class (Ivi.Scope): its interfaces, with the members the
// TelveRex driver implements.
using Ivi.Driver;

namespace Ivi.Scope
{
    /// <summary>An oscilloscope session of the IVI Scope class.</summary>
    public interface IIviScope : IIviDriver
    {
    }

    public interface IIviScopeAcquisition
    {
        void ConfigureRecord(PrecisionTimeSpan timePerRecord, int minimumNumberPoints, PrecisionTimeSpan acquisitionStartTime);

        Interpolation Interpolation { get; set; }

        int NumberOfAverages { get; set; }

        int NumberOfEnvelopes { get; set; }

        int NumberOfPointsMinimum { get; set; }

        int RecordLength { get; }

        SampleMode SampleMode { get; }

        PrecisionTimeSpan StartTime { get; set; }

        PrecisionTimeSpan TimePerRecord { get; set; }

        AcquisitionType Type { get; set; }
    }

    /// <summary>
    /// This stub lacks the range, offset, enabled and probe-attenuation properties of the IVI.NET
    /// channel interface, so those values can only be set here through the two Configure overloads.
    /// </summary>
    public interface IIviScopeChannel
    {
        void Configure(double range, double offset, VerticalCoupling coupling, bool probeAttenuationAuto, bool enabled);

        void Configure(double range, double offset, VerticalCoupling coupling, double probeAttenuation, bool enabled);

        VerticalCoupling Coupling { get; set; }

        double InputFrequencyMaximum { get; set; }

        IIviScopeChannelMeasurement Measurement { get; }

        bool ProbeAttenuationAuto { get; set; }
    }

    public interface IIviScopeChannelCollection : IIviRepeatedCapabilityCollection<IIviScopeChannel>
    {
    }

    public interface IIviScopeChannelMeasurement
    {
        IWaveform<byte> FetchWaveform(IWaveform<byte> waveform);

        IWaveform<short> FetchWaveform(IWaveform<short> waveform);

        IWaveform<int> FetchWaveform(IWaveform<int> waveform);

        IWaveform<double> FetchWaveform(IWaveform<double> waveform);

        PrecisionTimeSpan FetchWaveformMeasurement(TimeMeasurementFunction measurementFunction);

        double FetchWaveformMeasurement(MeasurementFunction measurementFunction);

        MinMaxWaveform<byte> FetchWaveformMinMax(MinMaxWaveform<byte> waveform);

        MinMaxWaveform<short> FetchWaveformMinMax(MinMaxWaveform<short> waveform);

        MinMaxWaveform<int> FetchWaveformMinMax(MinMaxWaveform<int> waveform);

        MinMaxWaveform<double> FetchWaveformMinMax(MinMaxWaveform<double> waveform);

        IWaveform<byte> ReadWaveform(PrecisionTimeSpan maximumTime, IWaveform<byte> waveform);

        IWaveform<short> ReadWaveform(PrecisionTimeSpan maximumTime, IWaveform<short> waveform);

        IWaveform<int> ReadWaveform(PrecisionTimeSpan maximumTime, IWaveform<int> waveform);

        IWaveform<double> ReadWaveform(PrecisionTimeSpan maximumTime, IWaveform<double> waveform);

        PrecisionTimeSpan ReadWaveformMeasurement(TimeMeasurementFunction measurementFunction, PrecisionTimeSpan maximumTime);

        double ReadWaveformMeasurement(MeasurementFunction measurementFunction, PrecisionTimeSpan maximumTime);

        MinMaxWaveform<byte> ReadWaveformMinMax(PrecisionTimeSpan maximumTime, MinMaxWaveform<byte> waveform);

        MinMaxWaveform<short> ReadWaveformMinMax(PrecisionTimeSpan maximumTime, MinMaxWaveform<short> waveform);

        MinMaxWaveform<int> ReadWaveformMinMax(PrecisionTimeSpan maximumTime, MinMaxWaveform<int> waveform);

        MinMaxWaveform<double> ReadWaveformMinMax(PrecisionTimeSpan maximumTime, MinMaxWaveform<double> waveform);
    }

    /// <summary>
    /// This stub has no Initiate, Abort or AutoSetup, unlike the IVI.NET measurement interface,
    /// which starts and stops acquisitions through them.
    /// </summary>
    public interface IIviScopeMeasurement
    {
        IWaveform<byte> CreateWaveformByte(int numberSamples);

        IWaveform<double> CreateWaveformDouble(int numberSamples);

        IWaveform<short> CreateWaveformInt16(int numberSamples);

        IWaveform<int> CreateWaveformInt32(int numberSamples);

        AcquisitionStatus Status();
    }

    /// <summary>
    /// This stub has only Configure, while the IVI.NET reference level also exposes the low, mid
    /// and high values as properties.
    /// </summary>
    public interface IIviScopeReferenceLevel
    {
        void Configure(double low, double mid, double high);
    }

    public interface IIviScopeTrigger
    {
        IIviScopeTriggerACLine ACLine { get; }

        void Configure(TriggerType type, PrecisionTimeSpan holdoff);

        bool Continuous { get; set; }

        TriggerCoupling Coupling { get; set; }

        IIviScopeTriggerEdge Edge { get; }

        IIviScopeTriggerGlitch Glitch { get; }

        PrecisionTimeSpan Holdoff { get; set; }

        TriggerModifier Modifier { get; set; }

        IIviScopeTriggerRunt Runt { get; }

        string Source { get; set; }

        IIviScopeTriggerTV TV { get; }

        TriggerType Type { get; set; }

        IIviScopeTriggerWidth Width { get; }
    }

    /// <summary>
    /// This interface is empty in this stub, while the IVI.NET AC-line trigger has its slope.
    /// </summary>
    public interface IIviScopeTriggerACLine
    {
    }

    public interface IIviScopeTriggerEdge
    {
        void Configure(string source, double level, Slope slope);

        Slope Slope { get; set; }
    }

    public interface IIviScopeTriggerGlitch
    {
        GlitchCondition Condition { get; set; }

        Polarity Polarity { get; set; }

        PrecisionTimeSpan Width { get; set; }
    }

    public interface IIviScopeTriggerRunt
    {
        Polarity Polarity { get; set; }

        double ThresholdHigh { get; set; }

        double ThresholdLow { get; set; }
    }

    public interface IIviScopeTriggerTV
    {
        void Configure(string source, TVSignalFormat signalFormat, TVTriggerEvent triggerEvent, TVTriggerPolarity polarity);

        int LineNumber { get; set; }

        TVTriggerPolarity Polarity { get; set; }

        TVSignalFormat SignalFormat { get; set; }

        TVTriggerEvent TriggerEvent { get; set; }
    }

    /// <summary>
    /// This interface is empty in this stub, while the IVI.NET width trigger has its condition,
    /// polarity and thresholds.
    /// </summary>
    public interface IIviScopeTriggerWidth
    {
    }
}
