/*
 * Defines the integer-backed enumerations for settings, states and signal names in this namespace,
 * each member with an explicit value, so code converting to or from raw integers depends on these
 * exact numbers and not on member order. Several types start above zero, so a default-initialized
 * DelayUnits or TriggerType field holds 0, which matches no named member.
 */
namespace NationalInstruments.ModularInstruments.DrateMex
{
    #pragma warning disable 0108

    public enum AnalogPath
    {
        Main = 0,
        Direct = 1,
        FixedLowGain = 2,
        FixedHighGain = 3,
    }

    public enum BusType
    {
        Invalid = 0,
        AT = 1,
        Pci = 2,
        Pxi = 3,
        Vxi = 4,
        PCCard = 5,
        Pxie = 6,
    }

    public enum ByteOrder
    {
        LittleEndian = 0,
        BigEndian = 1,
    }

    public enum ClockMode
    {
        HighResolution = 0,
        DivideDown = 1,
        Automatic = 2,
    }

    public enum DelayUnits
    {
        SampleClockPeriods = 101,
        Seconds = 102,
    }

    public enum DigitalEdge
    {
        Rising = 101,
        Falling = 102,
    }

    /// <summary>
    /// Values are spaced out (0, 100, 200, 600, 1000), so a state read as an integer must be
    /// compared with these named values, never used as a consecutive index.
    /// </summary>
    public enum HardwareState
    {
        Idle = 0,
        WaitingForStartTrigger = 100,
        Running = 200,
        Done = 600,
        HardwareError = 1000,
    }

    /// <summary>
    /// IdleBehavior and WaitBehavior reuse the numbers 400 and 401 but are separate types, so
    /// passing a value from one to the other needs an explicit cast.
    /// </summary>
    public enum IdleBehavior
    {
        HoldLastValue = 400,
        JumpToValue = 401,
    }

    public enum LogicLevel
    {
        High = 101,
        Low = 102,
    }

    public enum OspDataProcessingMode
    {
        Real = 0,
        Complex = 1,
    }

    public enum OspFirFilterType
    {
        Flat = 0,
        RaisedCosine = 1,
        RootRaisedCosine = 2,
        Gaussian = 3,
        Custom = 4,
    }

    public enum OspMode
    {
        IntermediateFrequency = 0,
        Baseband = 1,
    }

    /// <summary>
    /// Only 0 and 2 are named, so casting any other integer, such as 1, yields a value matching
    /// neither member.
    /// </summary>
    public enum OspOverflowErrorReporting
    {
        Error = 0,
        Disabled = 2,
    }

    /// <summary>
    /// Each member is a single bit, so overflows combine with bitwise OR; for example 17 is 1 | 16,
    /// meaning PrefilterGainI and FirFilterI together, so tests should mask or use HasFlag rather
    /// than equality.
    /// </summary>
    [System.FlagsAttribute]
    public enum OspOverflowStatus
    {
        None = 0,
        PrefilterGainI = 1,
        PrefilterGainQ = 2,
        PrefilterOffsetI = 4,
        PrefilterOffsetQ = 8,
        FirFilterI = 16,
        FirFilterQ = 32,
        CicFilterI = 64,
        CicFilterQ = 128,
        ComplexData = 256,
        CFirFilterI = 512,
        CFirFilterQ = 1024,
        Equalizer = 2048,
    }

    public enum OutputBehavior
    {
        Pulse = 101,
        Level = 102,
        Toggle = 103,
    }

    public enum OutputMode
    {
        Function = 0,
        Arbitrary = 1,
        Sequence = 2,
        FrequencyList = 101,
        Script = 102,
    }

    public enum PulseWidthUnits
    {
        SampleClockPeriods = 101,
        Seconds = 102,
    }

    public enum SignalSource
    {
        MarkerEvent = 1001,
        SyncOut = 1002,
        OnboardReferenceClock = 1019,
        StartTrigger = 1004,
        SampleClockTimebase = 1006,
        SampleClock = 101,
        ReferenceClock = 102,
        ScriptTrigger = 103,
        ReadyForStartEvent = 105,
        StartedEvent = 106,
        DoneEvent = 107,
        DataMarkerEvent = 108,
    }

    /// <summary>
    /// Noise and User have no case in the TypeConverter mapping to the IVI enum, so converting them
    /// takes its fallback branch.
    /// </summary>
    public enum StandardWaveform
    {
        Sine = 1,
        Square = 2,
        Triangle = 3,
        RampUp = 4,
        RampDown = 5,
        DC = 6,
        Noise = 101,
        User = 102,
    }

    public enum TerminalConfiguration
    {
        SingleEnded = 300,
        Differential = 301,
    }

    public enum TriggerMode
    {
        Single = 1,
        Continuous = 2,
        Stepped = 3,
        Burst = 4,
    }

    public enum TriggerType
    {
        None = 101,
        DigitalEdge = 102,
        DigitalLevel = 103,
        SoftwareEdge = 104,
    }

    public enum WaitBehavior
    {
        HoldLastValue = 400,
        JumpToValue = 401,
    }

    public enum WaveformWritePosition
    {
        Start = 0,
        Current = 1,
    }

    #pragma warning restore 0108
}
