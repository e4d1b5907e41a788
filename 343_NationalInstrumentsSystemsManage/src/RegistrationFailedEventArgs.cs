using System;
using NationalInstruments.SystemsManagement.SystemsManagementMessages;

namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// Provides data for the <see cref="SystemLink.RegistrationFailed"/> event.
    /// </summary>
    public class RegistrationFailedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RegistrationFailedEventArgs"/> class.
        /// </summary>
        /// <param name="requestId">ID of the failed request.</param>
        /// <param name="request">The information that was specified to <see cref="SystemLink.RegisterSystem"/>.</param>
        /// <param name="statusCode">HRESULT indicating the failure reason.</param>
        public RegistrationFailedEventArgs(string requestId, SystemCredentials request, ErrorCode statusCode)
        {
            RequestId = requestId;
            Request = request;
            StatusCode = statusCode;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegistrationFailedEventArgs"/> class.
        /// </summary>
        /// <param name="broadcast">Broadcast message from the server.</param>
        internal RegistrationFailedEventArgs(SystemsManagementRegistrationFailedBroadcast broadcast)
        {
            // The broadcast and its Request must not be null; both are dereferenced without a
            // check.
            RequestId = broadcast.RequestId;
            Request = new SystemCredentials(broadcast.Request);
            // The integer status code is cast to ErrorCode without checking, so a value the enum
            // does not define is kept as it is.
            StatusCode = (ErrorCode)broadcast.StatusCode;
        }

        /// <summary>
        /// Gets the ID of the failed request.
        /// </summary>
        public string RequestId { get; private set; }

        /// <summary>
        /// Gets the information that was specified to <see cref="SystemLink.RegisterSystem"/>.
        /// </summary>
        public SystemCredentials Request { get; private set; }

        /// <summary>
        /// Gets the <see cref="ErrorCode"/> indicating the failure reason.
        /// </summary>
        public ErrorCode StatusCode { get; private set; }
    }
}
