using System;

namespace NationalInstruments.Config.Constants
{
    /// <summary>
    /// List of supported WLAN Quality of Service Priority classes.
    /// </summary>
    [Flags]
    public enum WlanQoSPriorityClass : uint
    {
        /// <summary>
        /// QoS disabled.
        /// </summary>
        Disabled = 1,

        /// <summary>
        /// Background Traffic, Screen Updates etc.
        /// </summary>
        LowBackground = 2,

        /// <summary>
        /// Normal Best Effort Priority 
        /// </summary>
        NormalBestEffort = 4,

        /// <summary>
        /// High Priority Video Traffic 
        /// </summary>
        HighVideo = 8,

        ///<summary>
        ///Critical Priority Voice Traffic
        ///</summary>
        CriticalVoice = 16

    }
}
