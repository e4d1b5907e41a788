using System;

namespace NationalInstruments.Config.Certificates.Models
{
    /// <summary>
    /// Represents a set of event data for <see cref="CertificateManagementModel.ResetComplete"/> event.
    /// </summary>
    public class RequestCompleteEventArgs: EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RequestCompleteEventArgs"/> class.
        /// </summary>
        /// <param name="response">The response received when a request was completed.</param>
        public RequestCompleteEventArgs(RequestResponse response)
        {
            // Response is set once here and stays fixed afterwards, since the setter is private;
            // handlers read the result of the completed request from it.
            Response = response;
        }

        /// <summary>
        /// Gets the response received when a request was completed.
        /// </summary>
        public RequestResponse Response { get; private set; }
    }
}
