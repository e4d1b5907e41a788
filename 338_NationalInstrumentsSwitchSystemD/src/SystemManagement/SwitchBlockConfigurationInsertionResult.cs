/*
 * Lists the outcomes that InsertDeviceWithUniqueName returns through its out parameter, so each
 * number must stay unchanged. Values in the 1000s are warnings, the 2000s are errors, and 3000 is
 * an internal software failure.
 */
using System;

namespace NationalInstruments.Switch.SystemDesign.SystemManagement
{
    // This enumeration also exists in the unmanaged code.
    [Serializable]
    internal enum SwitchBlockConfigurationInsertionResult
    {
        Undefined = -1,

        Success = 1,

        WarningInvalidCombination = 1000,

        WarningCardNotPresent = 1010,

        ErrorCardInUse = 2000,

        ErrorNoCardInSlot = 2010,

        ErrorCardInvalid = 2020,

        ErrorCardUnsupported = 2030,

        ErrorInvalidDeviceName = 2040,

        ErrorInvalidSlotNumber = 2050,

        ErrorEmptyDevice = 2060,

        ErrorInternalSoftware = 3000,
    }
}
