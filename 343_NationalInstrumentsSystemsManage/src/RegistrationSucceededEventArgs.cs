using System;
using NationalInstruments.SystemsManagement.SystemsManagementMessages;

namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// Provides data for the <see cref="SystemLink.RegistrationSucceeded"/> event.
    /// </summary>
    public class RegistrationSucceededEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RegistrationSucceededEventArgs"/> class.
        /// </summary>
        /// <param name="minionId">ID of the minion that was registered.</param>
        /// <param name="statusCode">HRESULT indicating the current status of the registration attempt.</param>
        public RegistrationSucceededEventArgs(string minionId, ErrorCode statusCode)
        {
            MinionId = minionId;
            StatusCode = statusCode;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegistrationSucceededEventArgs"/> class.
        /// </summary>
        /// <param name="broadcast">Broadcast message from the server.</param>
        internal RegistrationSucceededEventArgs(SystemsManagementRegistrationSucceededBroadcast broadcast)
        {
            // The broadcast must not be null, and the status code is cast without validation.
            MinionId = broadcast.Id;
            StatusCode = (ErrorCode)broadcast.StatusCode;
        }

        /// <summary>
        /// Gets the ID of the minion that was registered.
        /// </summary>
        public string MinionId { get; private set; }

        /// <summary>
        /// Gets the <see cref="ErrorCode"/> indicating the current status of the registration attempt.
        /// </summary>
        public ErrorCode StatusCode { get; private set; }
    }
}
