namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    // Written new: the value types of DAQmxSymbols' power-up, pull-up/pull-down, sensor power and reservation symbols,
    // which no part declares; the values are the ones the catalog items, the SCT window's plug-in side and the
    // resource change services name.

    /// <summary>The state a digital line takes at power-up.</summary>
    public enum DigitalPowerUpStatesEnum
    {
        Tristate,
        High,
        Low
    }

    /// <summary>The logic family of a device's digital power-up states.</summary>
    public enum DigitalPowerUpStateLogicFamilyEnum
    {
        LogicFamily2Point5V,
        LogicFamily3Point3V,
        LogicFamily5V
    }

    /// <summary>What a static analog output channel drives at power-up.</summary>
    public enum StaticAoPowerUpStatesEnum
    {
        Voltage,
        Current,
        HighImpedance
    }

    /// <summary>Whether a digital line is pulled up or down.</summary>
    public enum DigitalPullUpPullDownEnum
    {
        PullDown,
        PullUp
    }

    /// <summary>The kind of power a channel supplies to a sensor.</summary>
    public enum SensorPowerTypesEnum
    {
        DC,
        AC,
        BipolarDC
    }

    /// <summary>A device's reservation as the system API last reported it.</summary>
    public enum ReservationStatusEnum
    {
        Unknown,
        ByCurrentHost
    }

    /// <summary>A reservation change requested of a device.</summary>
    public enum RequestedReservationStatusEnum
    {
        Unreserve,
        ForceReserve
    }
}
