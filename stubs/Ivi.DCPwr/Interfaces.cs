// Stand-in for the IVI Foundation's IVI.NET DC-power-supply class (Ivi.DCPwr): its interfaces, with the members the
// ZalvaRen driver implements.
using Ivi.Driver;

namespace Ivi.DCPwr
{
    /// <summary>A DC power supply session of the IVI DCPwr class.</summary>
    public interface IIviDCPwr : IIviDriver
    {
        IIviDCPwrOutputCollection Outputs { get; }

        IIviDCPwrTrigger Trigger { get; }
    }

    /// <summary>The outputs of a session, by name.</summary>
    public interface IIviDCPwrOutputCollection : IIviRepeatedCapabilityCollection<IIviDCPwrOutput>
    {
    }

    /// <summary>One output of a DC power supply.</summary>
    public interface IIviDCPwrOutput : IIviRepeatedCapabilityIdentification
    {
        double CurrentLimit { get; set; }

        CurrentLimitBehavior CurrentLimitBehavior { get; set; }

        bool Enabled { get; set; }

        bool OvpEnabled { get; set; }

        double OvpLimit { get; set; }

        string TriggerSource { get; set; }

        double TriggeredCurrentLimit { get; set; }

        double TriggeredVoltageLevel { get; set; }

        double VoltageLevel { get; set; }

        void ConfigureCurrentLimit(CurrentLimitBehavior behavior, double limit);

        void ConfigureOvp(bool enabled, double limit);

        void ConfigureRange(RangeType rangeType, double range);

        double Measure(MeasurementType measurementType);

        double QueryCurrentLimitMax(double voltageLevel);

        bool QueryState(OutputState outputState);

        double QueryVoltageLevelMax(double currentLimit);

        void ResetOutputProtection();
    }

    /// <summary>The trigger settings of the IVI DCPwr trigger extension group.</summary>
    public interface IIviDCPwrTrigger
    {
    }
}
