using System;

namespace NationalInstruments.RemoteConfiguration.Software
{
    /// <summary>
    /// How many of the target's software feeds can be reached.
    /// </summary>
    public enum FeedAccessibility
    {
        None,
        Some,
        All,
    }

    /// <summary>
    /// The ways the target can reach its software feeds: directly, from the host's local repository, or through the
    /// host as a proxy.
    /// </summary>
    [Flags]
    public enum FeedConnectionSources
    {
        None = 0,
        TargetConnection = 1,
        HostRepository = 2,
        HostProxy = 4,
    }

    /// <summary>
    /// The results of the feed host's web server and firewall operations (values chosen: the tree gives none).
    /// </summary>
    public enum FeedHostReturnCode
    {
        SUCCESS = 0,
        PORT_NOT_AVAILABLE,
        NO_AVAILABLE_PORTS,
        ADD_PORT_TO_FIREWALL_EXCEPTION_LIST_FAILED,
        NI_IPMSVC_ACCESS_DENIED,
        NI_IPMSVC_PORT_IS_BLOCKED_BY_SECURITY_RULES,
        INVALID_FEED_URI_FORMAT,
        ALREADY_EXISTING_WEB_SERVER,
    }

    /// <summary>
    /// A feed host operation that failed, with its return code.
    /// </summary>
    [Serializable]
    public class FeedHostException : Exception
    {
        public FeedHostException(FeedHostReturnCode returnCode)
            : base("The feed host failed: " + returnCode + ".")
        {
            ReturnCode = returnCode;
        }

        public FeedHostReturnCode ReturnCode { get; }
    }
}
