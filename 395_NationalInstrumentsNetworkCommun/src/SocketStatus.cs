using NationalInstruments.NetworkCommunication.LogosXT.DSC;

namespace NationalInstruments.NetworkCommunication.LogosXT
{
    /// @brief Structure representing the connection status of a socket
    ///
    /// This structure holds the connection status together with the error which occurred, if any.
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "type is not intended to be comparable")]
    public struct SocketStatus
    {
        private readonly ConnectionStatus _status;
        private readonly DSC.StatusChain _error;
        /// @brief constructor for a status without error
        internal SocketStatus(ConnectionStatus status)
            : this(status, 0)
        {
        }

        /// @brief constructor for a status with an error code
        internal SocketStatus(ConnectionStatus status, int error)
        {
            _status = status;
            // An error of 0 means no error, which is the value the one-argument constructor
            // passes.
            _error = new StatusChain(error);
        }

        /// @brief status callback logos connection status
        public ConnectionStatus ConnectionStatus
        {
            get { return _status; }
        }

        /// @brief status callback logos connection error which occurred
        public DSC.StatusChain Error
        {
            get { return _error; }
        }
    }
}
