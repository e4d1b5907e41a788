namespace NationalInstruments.Switch.SystemDesign.SystemManagement
{
    // This enumeration also exists in the unmanaged code.
    internal enum SwitchBlockConfigurationAnalogBusReservationType
    {
        /// <summary>
        /// The values are passed straight to native code, so they must keep matching the unmanaged
        /// definition.
        /// </summary>
        DoNotCare = -1,

        ReservedExclusive = 1,

        ReservedShared = 2
    }
}
