namespace NationalInstruments.RemoteNativeTarget.SystemModel
{
    /// <summary>
    /// Provides the information and status of a remote target.
    /// </summary>
    public interface IRemoteNativeTargetInformationService
    {
        /// <summary>
        /// Information describes the target; status reports restart progress and whether connecting
        /// is permitted.
        /// </summary>
        IRemoteNativeTargetInformation TargetInformation { get; }

        IRemoteNativeTargetStatus TargetStatus { get; }
    }
}
