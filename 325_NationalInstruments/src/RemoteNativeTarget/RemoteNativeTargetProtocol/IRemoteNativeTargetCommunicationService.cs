namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Encapsulates all of the services that the protocol requires to function. Custom implementations
    /// are allowed but discouraged.
    /// </summary>
    public interface IRemoteNativeTargetCommunicationService
    {
        /// <summary>
        /// Provides information about the status of connections and errors thereof.
        /// </summary>
        ITargetCommunicationManager CommunicationManager { get; }
    }
}
