namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// The various options a user has in the resolution of a conflict.
    /// </summary>
    public enum ConflictResolutionOption
    {
        /// <summary>
        /// Indicates the conflict resolution choice has not yet been made.
        /// </summary>
        Unknown,
        /// <summary>
        /// Indicates that the deployment should be cleaned up before proceeding.
        /// </summary>
        CleanUpTarget,
        /// <summary>
        /// Indicates that we should disconnect the target
        /// </summary>
        DisconnectFromTarget
    }
}
