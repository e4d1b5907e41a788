// Stand-in for the IVI Foundation's IVI.NET DC-power-supply class (Ivi.DCPwr): the enums its interfaces take.
namespace Ivi.DCPwr
{
    /// <summary>What the output does when it reaches its current limit. A driver may pass the value on as it stands.</summary>
    public enum CurrentLimitBehavior
    {
        Regulate = 0,
        Trip = 1,
    }

    /// <summary>Which range an output's range setting selects. A driver may pass the value on as it stands.</summary>
    public enum RangeType
    {
        Current = 0,
        Voltage = 1,
    }

    /// <summary>What an output measures.</summary>
    public enum MeasurementType
    {
        Current,
        Voltage,
    }

    /// <summary>A state an output can be in.</summary>
    public enum OutputState
    {
        ConstantVoltage,
        ConstantCurrent,
    }
}
