namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Specifies the explicit type of conflict that was identified.
    /// </summary>
    public enum ConflictType
    {
        /// <summary>
        /// Indicates that the startup application on the target is a different name than the one that would be deployed.
        /// </summary>
        StartupApplicationConflict,
        /// <summary>
        /// Indicates the target device contains a deployable item which conflicts with a deployable item on the development machine.
        /// </summary>
        RemoteTargetProtocolDeployableItemConflict,
        /// <summary>
        /// Indicates that a startup application is running on the target (named by the connection message's conflict box).
        /// </summary>
        StartupApplicationRunningInShipping
    }
}
