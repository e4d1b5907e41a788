using System.Collections.Generic;
using System.Net;
using System.Text.Json.Serialization;

namespace NationalInstruments.SystemLink.ServiceBase
{
    /// <summary>
    /// The error a response carries: the full error name, its numeric code, the message, the
    /// resource it is about and the errors it groups.
    /// </summary>
    public class HttpError
    {
        public string Name { get; set; }

        public int Code { get; set; }

        public string Message { get; set; }

        public string ResourceType { get; set; }

        public string ResourceId { get; set; }

        public List<string> Args { get; set; }

        public List<HttpError> InnerErrors { get; set; }

        /// <summary>
        /// The status a response carrying this error answers with (not written out).
        /// </summary>
        [JsonIgnore]
        public HttpStatusCode StatusCode { get; set; } = HttpStatusCode.InternalServerError;
    }

    /// <summary>
    /// A response body that may carry an error.
    /// </summary>
    public class BaseResponse
    {
        public HttpError Error { get; set; }
    }
}
