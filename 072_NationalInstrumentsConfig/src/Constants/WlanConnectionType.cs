using System;

namespace NationalInstruments.Config.Constants
{
    /// <summary>
    /// List of connection types for a WLAN connection.
    /// </summary>
    [Flags]
    public enum WlanConnectionType : uint
    {
        /// <summary>
        /// No type specified
        /// </summary>
        None = 0,

        /// <summary>
        /// Infrastructure connection type.
        /// </summary>
        Infrastructure = 1,

        /// <summary>
        /// Ad-Hoc connection type.
        /// </summary>
        AdHoc = 2
    }
}
