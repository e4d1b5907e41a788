using System;
using NationalInstruments.SystemsManagement.SystemsManagementMessages;

namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// Provides data for the <see cref="SystemLink.RegistrationProgressReported"/> event.
    /// </summary>
    public class RegistrationProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RegistrationProgressEventArgs"/> class.
        /// </summary>
        /// <param name="requestId">ID of the updated request.</param>
        /// <param name="minionId">ID of the minion being registered by this request.</param>
        /// <param name="request">The information that was specified to <see cref="SystemLink.RegisterSystem"/>.</param>
        /// <param name="statusCode">HRESULT indicating the current status of the registration attempt.</param>
        public RegistrationProgressEventArgs(string requestId, string minionId, SystemCredentials request, ErrorCode statusCode)
        {
            RequestId = requestId;
            MinionId = minionId;
            Request = request;
            StatusCode = statusCode;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegistrationProgressEventArgs"/> class.
        /// </summary>
        /// <param name="broadcast">Broadcast message from the server.</param>
        internal RegistrationProgressEventArgs(SystemsManagementRegistrationProgressBroadcast broadcast)
        {
            // MinionId can be null in early progress broadcasts, and it is copied as it is.
            RequestId = broadcast.RequestId;
            MinionId = broadcast.Id;
            Request = new SystemCredentials(broadcast.Request);
            // The raw integer status is cast to ErrorCode without validation.
            StatusCode = (ErrorCode)broadcast.StatusCode;
        }

        /// <summary>
        /// Gets the ID of the updated request.
        /// </summary>
        public string RequestId { get; private set; }

        /// <summary>
        /// Gets the ID of the minion being registered by this request.
        /// </summary>
        /// <remarks>
        /// This property will be <see langword="null"/> until the server assigns an ID.
        /// </remarks>
        public string MinionId { get; private set; }

        /// <summary>
        /// Gets the information that was specified to <see cref="SystemLink.RegisterSystem"/>.
        /// </summary>
        public SystemCredentials Request { get; private set; }

        /// <summary>
        /// Gets the <see cref="ErrorCode"/> indicating the current status of the registration attempt.
        /// </summary>
        public ErrorCode StatusCode { get; private set; }
    }
}
