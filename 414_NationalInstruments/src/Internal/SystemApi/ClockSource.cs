namespace NationalInstruments.Internal.SystemApi
{
    /// <summary>
    /// Describes the clock of a timing or synchronization resource.
    /// </summary>
    public enum ClockSource : int
    {
        /// <summary>
        /// Unknown Clock Source.
        /// </summary>
        Unknown = -1,
        /// <summary>
        /// Clock is generated on a device using an onboard oscillator.
        /// </summary>
        Internal = 0,
        /// <summary>
        /// Clock is mapped to the external clock connector on a device.
        /// </summary>
        ExternalBuiltInConnector = 1,
        /// <summary>
        /// Clock is delivered by an external timing module (expansion ports, bus backplanes, reference clock sources).
        /// </summary>
        ExternalTimingModule = 2
    }
}
