using System;

namespace NationalInstruments.NetworkVariable
{
    /// <summary>
    /// Specifies the type of an item found while browsing the network.
    /// </summary>
    public enum BrowserItemType
    {
        /// <summary>
        /// Values are not contiguous and are compared as exact values, not as flags.
        /// </summary>
        Undefined = 0,
        Machine = 1,
        Process = 2,
        Folder = 4,
        Item = 7,
        Range = 8,
        ImplicitItem = 17,
        Root = 255,
    }

    /// <summary>
    /// Specifies the status of data read from a buffered subscriber.
    /// </summary>
    public enum BufferedSubscriberDataStatus
    {
        /// <summary>
        /// Starts at 1, so a default zero value is not a defined status.
        /// </summary>
        New = 1,
        None = 2,
        Stale = 3,
        Dropped = 4,
    }

    /// <summary>
    /// Specifies whether a binding only reads or both reads and writes.
    /// </summary>
    public enum NetworkVariableBindingMode
    {
        /// <summary>
        /// Create treats any value other than Read as ReadWrite.
        /// </summary>
        Read = 0,
        ReadWrite = 1,
    }

    /// <summary>
    /// Specifies the quality of network variable data.
    /// </summary>
    [Flags]
    public enum NetworkVariableDataQualities : long
    {
        /// <summary>
        /// Good is zero, so it cannot be tested with HasFlag, which always returns true for zero.
        /// Test for Good by comparing equal to zero.
        /// </summary>
        Good = 0L,
        Stale = 1L << 0,
        SensorFailure = 1L << 1,
        DeviceFailure = 1L << 2,
        ServerFailure = 1L << 3,
        NetworkFailure = 1L << 4,
        NonExistent = 1L << 5,
        NoKnownValue = 1L << 6,
        Inactive = 1L << 7,
        Forced = 1L << 8,
        LowLimited = 1L << 9,
        HighLimited = 1L << 10,
        Constant = 1L << 11,
        SensorInaccurate = 1L << 12,
        EULimitsExceeded = 1L << 13,
        Subnormal = 1L << 14,
        MathException = 1L << 15,
        CommLinkFailure = 1L << 16,
        Connecting = 1L << 17,
        DnsFailure = 1L << 18,
        HostUnreachable = 1L << 19,
        ServiceLookupFailure = 1L << 20,
        Disconnected = 1L << 21,
        ProcessFailure = 1L << 22,
        ResolveUrlFailure = 1L << 23,
        AccessDenied = 1L << 24,
        InvalidUrl = 1L << 25,
        AppDefined1 = 1L << 26,
        AppDefined2 = 1L << 27,
        AppDefined3 = 1L << 28,
        InAlarm = 1L << 29,
        SubscribeFailed = 1L << 30,
        ExtendedInfo = 1L << 31,
        /// <summary>
        /// From this bit on, values go beyond 32 bits, so the underlying type must stay long.
        /// </summary>
        ReadBufferFull = 1L << 32,
        ReadBufferOverflow = 1L << 33,
        ServerWriteBufferFull = 1L << 34,
        ServerWriteBufferOverflow = 1L << 35,
    }
}
