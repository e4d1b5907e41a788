namespace NationalInstruments.Switch.SystemDesign.SystemManagement
{
    // This enumeration also exists in the unmanaged code.
    internal enum SwitchBlockConfigurationSessionAccess
    {
        /// <summary>
        /// Passed by value to Open, so the numbers must match the unmanaged definition.
        /// </summary>
        Undefined = -1,

        Read = 0,

        ReadWrite = 1
    }
}
