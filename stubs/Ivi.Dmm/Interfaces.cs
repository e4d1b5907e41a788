// Stand-in for the IVI Foundation's IVI.NET digital-multimeter class (Ivi.Dmm): its interfaces, with the members the
// SelbeDor driver implements.
using Ivi.Driver;

namespace Ivi.Dmm
{
    /// <summary>A digital multimeter session of the IVI Dmm class.</summary>
    public interface IIviDmm : IIviDriver
    {
        IIviDmmAC AC { get; }

        IIviDmmAdvanced Advanced { get; }

        Auto AutoRange { get; set; }

        IIviDmmFrequency Frequency { get; }

        IIviDmmMeasurement Measurement { get; }

        MeasurementFunction MeasurementFunction { get; set; }

        double Range { get; set; }

        double Resolution { get; set; }

        IIviDmmTemperature Temperature { get; }

        IIviDmmTrigger Trigger { get; }

        void Configure(MeasurementFunction measurementFunction, Auto autoRange, double resolution);

        void Configure(MeasurementFunction measurementFunction, double range, double resolution);
    }

    public interface IIviDmmAC
    {
        double FrequencyMax { get; set; }

        double FrequencyMin { get; set; }

        void ConfigureBandwidth(double minimumFrequency, double maximumFrequency);
    }

    public interface IIviDmmAdvanced
    {
        double ApertureTime { get; }

        ApertureTimeUnits ApertureTimeUnits { get; }

        Auto AutoZero { get; set; }

        double PowerlineFrequency { get; set; }
    }

    public interface IIviDmmFrequency
    {
        bool VoltageAutoRange { get; set; }

        double VoltageRange { get; set; }
    }

    public interface IIviDmmMeasurement
    {
        void Abort();

        double Fetch(PrecisionTimeSpan maximumTime);

        double[] FetchMultiPoint(PrecisionTimeSpan maximumTime);

        double[] FetchMultiPoint(PrecisionTimeSpan maximumTime, int numberOfMeasurements);

        void Initiate();

        bool IsOutOfRange(double measurementValue);

        bool IsOverRange(double measurementValue);

        bool IsUnderRange(double measurementValue);

        double Read(PrecisionTimeSpan maximumTime);

        double[] ReadMultiPoint(PrecisionTimeSpan maximumTime);

        double[] ReadMultiPoint(PrecisionTimeSpan maximumTime, int numberOfMeasurements);

        void SendSoftwareTrigger();
    }

    public interface IIviDmmTemperature
    {
        IIviDmmRtd Rtd { get; }

        IIviDmmThermistor Thermistor { get; }

        IIviDmmThermocouple Thermocouple { get; }

        TransducerType TransducerType { get; set; }
    }

    public interface IIviDmmRtd
    {
        double Alpha { get; set; }

        double Resistance { get; set; }

        void Configure(double alpha, double resistance);
    }

    /// <summary>
    /// Empty in this stub, whereas the real Ivi.Dmm thermistor interface has a Resistance property
    /// for the thermistor's resistance.
    /// </summary>
    public interface IIviDmmThermistor
    {
    }

    public interface IIviDmmThermocouple
    {
        double FixedReferenceJunction { get; set; }

        ReferenceJunctionType ReferenceJunctionType { get; set; }

        ThermocoupleType Type { get; set; }

        void Configure(ThermocoupleType type, ReferenceJunctionType referenceJunctionType);
    }

    public interface IIviDmmTrigger
    {
        PrecisionTimeSpan Delay { get; set; }

        bool DelayAuto { get; set; }

        string MeasurementCompleteDestination { get; set; }

        IIviDmmMultiPoint MultiPoint { get; }

        Slope Slope { get; set; }

        string Source { get; set; }

        void Configure(string triggerSource, PrecisionTimeSpan triggerDelay);

        void Configure(string triggerSource, bool autoTriggerDelay);
    }

    public interface IIviDmmMultiPoint
    {
        int SampleCount { get; set; }

        PrecisionTimeSpan SampleInterval { get; set; }

        string SampleTrigger { get; set; }

        int TriggerCount { get; set; }

        void Configure(int triggerCount, int sampleCount, string sampleTrigger, PrecisionTimeSpan sampleInterval);
    }
}
