using System.Collections.Generic;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineUtilities.WebServices
{
    /// <summary>
    /// Represents an HTTP error.
    /// </summary>
    public class HttpError
    {
        private List<HttpError> _innerErrors;

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpError"/> class.
        /// </summary>
        [JsonConstructor]
        public HttpError() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpError"/> class.
        /// </summary>
        /// <param name="error">The Skyline error to wrap.</param>
        public HttpError(MessageBus.Error error)
        {
            Name = error.Name;
            // An error with no numeric code is reported as -1.
            Code = error.Code.NumericCode ?? -1;
            Message = error.Info;
            // Args is never null after construction, so the JSON always contains an array.
            Args = error.Args ?? new List<string>(0);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpError"/> class.
        /// </summary>
        /// <param name="name">The name of the error.</param>
        /// <param name="message">The error message.</param>
        /// <param name="code">The numeric code of the error.</param>
        /// <param name="args">The parameters of the error, if any.</param>
        public HttpError(string name, string message, int code, List<string> args)
        {
            Name = name;
            Code = code;
            Message = message;
            // A null args becomes an empty list, matching the other constructor.
            Args = args ?? new List<string>(0);
        }

        /// <summary>
        /// Gets or sets the name of the error.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the numeric code of the error.
        /// </summary>
        public int Code { get; set; }

        /// <summary>
        /// Gets or sets the human readable message of the error.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets parameters related to the error, if any.
        /// </summary>
        public List<string> Args { get; set; }

        /// <summary>
        /// Gets or sets the resource type, if any, that caused the error.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ResourceType { get; set; }

        /// <summary>
        /// Gets or sets the ID of the resource that caused the error.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ResourceId { get; set; }
        
        /// <summary>
        /// Gets any inner errors.
        /// </summary>
        public List<HttpError> InnerErrors
        {
            // Lazily allocate child error to avoid GC pressure
            get
            {
                // Reading this property allocates the list, so serializing always writes
                // InnerErrors as an empty array rather than null.
                if (_innerErrors == null)
                {
                    _innerErrors = new List<HttpError>(0);
                }

                return _innerErrors;
            }

            set
            {
                // Accepts null. The next read then replaces it with an empty list.
                _innerErrors = value;
            }
        }

        /// <summary>
        /// Adds an inner Skyline error.
        /// </summary>
        /// <param name="error">The Skyline error to add.</param>
        /// <param name="resourceType">The type of resource that caused the error.</param>
        /// <param name="resourceId">The ID of the resource that caused the error.</param>
        public void AddInnerError(MessageBus.Error error, string resourceType, string resourceId)
        {
            // Skips the getter and allocates here directly; the result is the same.
            if (_innerErrors == null)
            {
                _innerErrors = new List<HttpError>();
            }

            _innerErrors.Add(new HttpError(error)
            {
                ResourceType = resourceType,
                ResourceId = resourceId
            });
        }
    }
}
