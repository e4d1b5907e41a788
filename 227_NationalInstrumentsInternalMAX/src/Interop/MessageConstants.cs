using NationalInstruments.Internal.MAX.Hosting;

namespace NationalInstruments.Internal.MAX.Interop
{
    /// <summary>
    /// Provides defines for message content exchanged between MAX and MAX managed applications.
    /// </summary>
    public static class MessageConstants
    {
        /// <summary>
        /// Contains the message specified when an editor wants to apply the changes that it has made.
        /// </summary>
        public const string ApplyRequested = "NI:MAX:ViewApply";

        /// <summary>
        /// Contains the message specified when an editor wants to revert the changes that it has made.
        /// </summary>
        public const string RevertRequested = "NI:MAX:ViewRevert";

        /// <summary>
        /// Contains the message specified when an operation has started.
        /// </summary>
        public const string OperationStarted = "NI:MAX:OperationStarted";

        /// <summary>
        /// Contains the message specified when an operation is complete.
        /// </summary>
        public const string OperationCompleted = "NI:MAX:OperationCompleted";

        /// <summary>
        /// Contains the message specified when the edit state has changed.
        /// </summary>
        public const string PermissionsUpdated = "NI:MAX:PermissionsUpdated";

        /// <summary>
        /// Contains the message specified when the Firmware status has changed.
        /// </summary>
        public const string FirmwareStatusUpdated = "NI:MAX:FirmwareStatusUpdated";

        /// <summary>
        /// This windows message indicates a request to refresh the initially connected state.
        /// </summary>
        public static readonly int RefreshConnectedState = ViewHost.WmUser + 1105;
    }
}
