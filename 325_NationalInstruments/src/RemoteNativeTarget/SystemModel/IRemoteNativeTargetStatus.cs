namespace NationalInstruments.RemoteNativeTarget.SystemModel
{
    /// <summary>
    /// The current status of a remote target.
    /// </summary>
    public interface IRemoteNativeTargetStatus
    {
        /// <summary>
        /// Both flags describe the current moment and can change between reads.
        /// </summary>
        bool IsRestartInProgress { get; }

        bool IsConnectionPermitted { get; }
    }
}
