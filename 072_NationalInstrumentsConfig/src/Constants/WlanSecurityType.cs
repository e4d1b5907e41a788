using System;

namespace NationalInstruments.Config.Constants
{
    /// <summary>
    /// List of security types supported for a WLAN connection profile.
    /// </summary>
    [Flags]
    public enum WlanSecurityType : uint
    {
        /// <summary>
        /// No security type specified.
        /// </summary>
        None = 0,

        /// <summary>
        /// No security supported.
        /// </summary>
        NotSupported = 1,

        /// <summary>
        /// Open security mode.
        /// </summary>
        Open = 2,

        /// <summary>
        /// WEP security mode.
        /// </summary>
        Wep = 4,

        /// <summary>
        /// WPA Pre-shared Key security mode.
        /// </summary>
        WpaPsk = 8,

        /// <summary>
        /// WPA EAP security mode.
        /// </summary>
        WpaEap = 16,

        /// <summary>
        /// WPA2 Pre-shared Key security mode.
        /// </summary>
        Wpa2Psk = 32,

        /// <summary>
        /// WPA2 EAP security mode.
        /// </summary>
        Wpa2Eap = 64,

        /// <summary>
        /// All supported security modes.
        /// </summary>
        All = 126
    }
}
