using System;

namespace NationalInstruments.Config.Constants
{
    /// <summary>
    /// List of supported link speeds for a network adapter.
    /// </summary>
    [Flags]
    public enum TcpLinkSpeed : uint
    {
        /// <summary>
        /// No link speed specified.
        /// </summary>
        None = 0,

        /// <summary>
        /// Un-specified detection mode.
        /// </summary>
        Auto = 1,

        /// <summary>
        /// Half duplex at 10 Mbits/sec.
        /// </summary>
        TenMbHalf = 2,

        /// <summary>
        /// Full duplex at 10 Mbits/sec.
        /// </summary>
        TenMbFull = 4,

        /// <summary>
        /// Half duplex at 100 Mbits/sec.
        /// </summary>
        HundredMbHalf = 8,

        /// <summary>
        /// Full duplex at 100 Mbits/sec.
        /// </summary>
        HundredMbFull = 16,

        /// <summary>
        /// Half duplex at 1 Gbit/sec.
        /// </summary>
        GigabitHalf = 32,

        /// <summary>
        /// Full duplex at 1 Gbit/sec.
        /// </summary>
        GigabitFull = 64,

        /// <summary>
        /// 802.11a link speed
        /// </summary>
        Wls80211a = 131072,

        /// <summary>
        /// 802.11b link speed
        /// </summary>
        Wls80211b = 262144,

        /// <summary>
        /// 802.11g link speed
        /// </summary>
        Wls80211g = 524288,

        /// <summary>
        /// 802.11n link speed
        /// </summary>
        Wls80211n = 1048576,

        /// <summary>
        /// 802.11n 5Ghz link speed
        /// </summary>
        Wls80211n5GHz  = 2097152
    }
}
