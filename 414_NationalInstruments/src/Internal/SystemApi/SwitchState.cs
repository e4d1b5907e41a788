using System;

namespace NationalInstruments.Internal.SystemApi
{
    /// <summary>
    /// Enum that represents a switch state
    /// </summary>
    public enum SwitchState : uint
    {
        /// <summary>
        /// Switch is disabled
        /// </summary>
        Disabled = 0,

        /// <summary>
        /// Switch is enabled
        /// </summary>
        Enabled = 1
    }
}
