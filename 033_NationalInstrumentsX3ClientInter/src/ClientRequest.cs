using System.Linq;

namespace NationalInstruments.X3.ClientInterfaces
{
    /// <summary>
    /// Class representing one request made to the IClient interface
    /// </summary>
    public abstract class ClientRequest
    {
        /// <summary>
        /// IP address or host name to access
        /// </summary>
        /// <remarks>
        /// This string is compared, somewhat ignoring case, with the strings in the ITransport.GenerateAddresses.
        /// </remarks>
        public string IPAddress { get; set; }

        /// <summary>
        /// Server will catch an exception thrown when processing this request and send it back to the client as an exception response 
        /// </summary>
        public bool CatchExceptionAndSendBackAsExceptionResponse { get; set; }
    }

    /// <summary>
    /// Class representing one response from the IClient interface
    /// </summary>
    public abstract class ClientResponse
    {
    }

    /// <summary>
    /// Sent in place of the normal response when the server caught an exception for a request that
    /// set CatchExceptionAndSendBackAsExceptionResponse. The exception is carried as text only.
    /// </summary>
    public class ExceptionResponse : ClientResponse
    {
        public string ExceptionString { get; set; }
    }
}
