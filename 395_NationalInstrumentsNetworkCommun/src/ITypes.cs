/*
 * Gathers the shared public types used across the library. These are the protocol and
 * connection-status enums, the numeric error codes, the delegate shapes for service connects,
 * lookups and status changes, and the service type strings and port number. None of it carries
 * behaviour; the values are only compared, passed or returned elsewhere.
 */
using NationalInstruments.NetworkCommunication.LogosXT.DSC;

namespace NationalInstruments.NetworkCommunication.LogosXT
{
    //This is the protocol used to communicate on each socket, not the version of
    //the underlying LogosXTProtocol.
    public enum ProtocolType
    {
        Unknown = 0,
        Logos = 1, //Logos has been deprecated, LogosXT is the current protocol
        LogosXT = 2,
        /// <summary>
        /// Has no explicit value, so it takes 3, one past LogosXT.
        /// </summary>
        LogosXTSilverlight
    }

    /// <summary>
    /// Every member has an explicit number from 0 to 7, so reordering the members does not change
    /// their values.
    /// </summary>
    public enum ConnectionStatus
    {
        Undefined = 0,
        Initial = 1,
        NameLookup = 2,
        ServiceLookup = 3,
        Connecting = 4,
        Connected = 5,
        Disconnected = 6,
        Dead = 7
    }

    /// <summary>
    /// Error numbers are plain int constants. WarnSendingToFast is the only positive one; all the
    /// others are negative.
    /// </summary>
    public static class ErrorCodes
    {
        public const int WarnSendingToFast = 180121605;
        public const int InternalError = -1967370240;
        public const int InsufficientMemory = -1967370239;
        public const int NumberOfSubscriptionsExceeded = -1967370238;
        public const int UserAbort = -2147467260;
        public const int Disconnected = -1967370237;
        public const int TransmitBufferFull = -1967370236;
        public const int InvalidMessageType = -1967370235;
        public const int InvalidDataEncoding = -1967370231;
        public const int UnableToBindPort = -1967370234;
        public const int ShutdownInProgress = -1967370233;
        public const int NoSuchName = -1967390712;
        public const int NoSuchService = -1967390703;
        public const int DuplicateServiceRegistration = -1967370224;
        public const int VersionMismatch = -1967390363;
        public const int TimerCreationFailed = -1967370232;
    }

    /// <summary>
    /// Receives the new socket and the client's protocol version byte, and answers with an
    /// OnServiceConnectResult.
    /// </summary>
    public delegate OnServiceConnectResult OnServiceConnectCallback(ISocket socket, byte clientProtocolVersion);

    public delegate void OnServiceLookupCompleteCallback(ServiceInfo service, StatusChain queryResult);

    public delegate void OnStatusChangeCallback(ConnectionStatus socketStatus, StatusChain socketError);

    public static class ServiceTypes
    {
        public const string ClassAds = @"CLASSADS";
        public const string ClassAdsServiceName = @"LogosClassifieds";
        public const string Process = @"PROCESS";
        public const string ControlEnvironmentRealTime = @"CONTROLENV_REALTIME";
        public const string ControlEnvironmentBrowser = @"CONTROLENV_BROWSER";
        public const string Dummy = @"LOGOS_INVALID_SERVICE_TYPE";
        public const int IPPortLogos = 2343;
    }
}
