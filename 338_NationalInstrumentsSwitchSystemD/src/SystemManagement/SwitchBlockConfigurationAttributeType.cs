namespace NationalInstruments.Switch.SystemDesign.SystemManagement
{
    // This enumeration also exists in the unmanaged code.
    internal enum SwitchBlockConfigurationAttributeType
    {
        /// <summary>
        /// The numbers cross the native boundary and must match the unmanaged definition.
        /// </summary>
        Undefined = -1,
        
        Carrier = 0,
        
        Device = 1,
        
        Card = 2
    }
}
