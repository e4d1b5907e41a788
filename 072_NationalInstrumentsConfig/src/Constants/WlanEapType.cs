using System;

namespace NationalInstruments.Config.Constants
{
    /// <summary>
    /// List of EAP types supported for a WLAN profile.
    /// </summary>
    [Flags]
    public enum WlanEapType : uint
    {
        /// <summary>
        /// No type specified.
        /// </summary>
        None = 0,

        /// <summary>
        /// EAP TLS
        /// </summary>
        EapTls = 1,

        /// <summary>
        /// EAP TTLS
        /// </summary>
        EapTtls = 2,

        /// <summary>
        /// EAP FAST
        /// </summary>
        EapFast = 4,

        /// <summary>
        /// Lightweight EAP
        /// </summary>
        Leap = 8,

        /// <summary>
        /// Protected EAP
        /// </summary>
        Peap = 16,

        /// <summary>
        /// All EAP types.
        /// </summary>
        All = 31
    }
}
