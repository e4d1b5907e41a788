using System;

namespace NationalInstruments.Switch.SystemDesign.SystemManagement
{
    // This enumeration also exists in the unmanaged code.
    [Serializable]
    internal enum SwitchBlockConfigurationOpenResult
    {
        Undefined = -1,

        /// <summary>
        /// Success is 11, not 0. The values are set natively, so test against the named members
        /// only.
        /// </summary>
        Success = 11,

        ReadWriteSessionAlreadyOpen = 21,

        ReadOnlySessionAlreadyOpen = 31,

        InternalError = 501,
    }
}
