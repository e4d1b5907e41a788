/*
 * Gives trigger kinds integer codes, several shared with other enums. None, 10230, matches
 * ScaleType. DigitalEdge, 10150, and Time, 15996, match SyncPulseType.
 */
namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the type of a trigger.
    /// </summary>
    internal enum TriggerType
    {
        /// <summary>
        /// default(TriggerType) is 0, which is not a member, so a field left unset does not read as
        /// None.
        /// </summary>
        None = 10230,
        AnalogLevel = 10101,
        AnalogWindow = 10103,
        DigitalBurstHandshaking = 10396,
        DigitalEdge = 10150,
        DigitalHandshaking = 10397,
        DigitalLevel = 10152,
        DigitalPattern = 10398,
        DigitalPatternChange = 10399,
        ExternalDigitalClock = 10400,
        Immediate = 10401,
        Rate = 10402,
        Software = 10292,
        SoftwareLevel = 14652,
        AnalogEdge = 10099,
        AnalogMultiEdge = 16108,
        OnDemand = 10403,
        Video = 10476,
        Interlocked = 12549,
        Time = 15996,
        Hysteresis = 16025
    }
}
