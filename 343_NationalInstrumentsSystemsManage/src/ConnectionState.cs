namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// Connection state of the minion.
    /// </summary>
    public enum ConnectionState
    {
        /// <summary>
        /// Key has been accepted by the master but no communication with the minion has yet occurred.
        /// </summary>
        Approved,
        /// <summary>
        /// Unresponsive.
        /// </summary>
        Disconnected,
        /// <summary>
        /// Key has been accepted and the minion has sent a request for updated property bag values.
        /// </summary>
        ConnectedUpdatePending,
        /// <summary>
        /// Key has been accepted and the minion's property bag is up to date.
        /// </summary>
        ConnectedUpdateSuccessful,
        /// <summary>
        /// Key has been accepted and the minion failed to complete the update properties request.
        /// </summary>
        ConnectedUpdateFailed,
        /// <summary>
        /// The minion does not support UpdateProperties calls and must be updated.
        /// </summary>
        Unsupported,
        /// <summary>
        /// The connection state after migration has completed and before registration has completed.
        /// </summary>
        Activated,
    }
}
