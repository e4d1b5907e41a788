namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// The status a cached system connection .
    /// </summary>
    /// <seealso cref="NationalInstruments.SystemDiagram.Design.CachedSystemConnectionStatusInformation"/>
    internal enum CachedSystemConnectionStatus
    {
        /// <summary>
        /// The system is connecting.
        /// </summary>
        Connecting,

        /// <summary>
        /// The system connection credentials failed.
        /// </summary>
        CredentialsFailed,

        /// <summary>
        /// The system ping succeeded.
        /// </summary>
        PingSucceeded,

        /// <summary>
        /// The system target is offline.
        /// </summary>
        TargetOffline,

        /// <summary>
        /// The system connection failed.
        /// </summary>
        Failed,

        /// <summary>
        /// The system removal was requested.
        /// </summary>
        RemoveSystemRequested,

        /// <summary>
        /// The system connection should be attempted again.
        /// </summary>
        ReconnectSystemRequested,

        /// <summary>
        /// The system connection succeeded.
        /// </summary>
        Succeeded,

        /// <summary>
        /// The system connection was canceled.
        /// </summary>
        Canceled,
    }
}
