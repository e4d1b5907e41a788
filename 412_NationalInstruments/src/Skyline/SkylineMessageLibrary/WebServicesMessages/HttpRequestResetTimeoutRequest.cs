using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using System.Linq;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages
{
    /// <summary>
    /// Message that represents the body of the HttpRequestResetTimeoutRequest.
    /// </summary>
    public class HttpRequestResetTimeoutRequestBody
    {
        /// <summary>
        /// Property; Gets or sets the identifier of the HTTP request.
        /// </summary>
        [JsonProperty("requestId")]
        public string RequestId { get; set; }

        /// <summary>
        /// Property; Gets or sets the timeout in milliseconds.
        /// </summary>
        [JsonProperty("timeoutMilliseconds")]
        public int? TimeoutMilliseconds { get; set; }
    }

    /// <summary>
    /// Message that represents a HttpRequestResetTimeoutRequest.
    /// </summary>
    [Message(Name = HttpRequestResetTimeoutRequest.Name)]
    [SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1601:PartialElementsMustBeDocumented", Justification = "Documentation in partial element")]
    public class HttpRequestResetTimeoutRequest : RequestMessage
    {
        /// <summary>
        /// Name of the Message
        /// </summary>
        public new const string Name = "HttpRequestResetTimeoutRequest";

        /// <summary>
        /// Converters for HttpRequestResetTimeoutRequest
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// Lazy loaded message body.
        /// </summary>
        private HttpRequestResetTimeoutRequestBody _body;

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpRequestResetTimeoutRequest"/> class.
        /// </summary>
        /// <param name="message"><see cref="GenericMessage" /> to parse</param>
        public HttpRequestResetTimeoutRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpRequestResetTimeoutRequest"/> class.
        /// </summary>
        /// <param name="routingSource">A <see cref="IRoutingSource" /> object from an existing message</param>
        /// <param name="requestId">Property; Gets or sets the identifier of the HTTP request</param>
        /// <param name="timeoutMilliseconds">Property; Gets or sets the timeout in milliseconds</param>
        public HttpRequestResetTimeoutRequest(IRoutingSource routingSource, string requestId, int? timeoutMilliseconds)
            : base(HttpRequestResetTimeoutRequest.Name, "application/json", routingSource.ReplyTo)
        {
            // Both values go into the lazily created body object, not into message properties.
            this.RequestId = requestId;
            // A null timeout is kept as null, which is distinct from zero.
            this.TimeoutMilliseconds = timeoutMilliseconds;
        }

        /// <summary>
        /// Gets or sets the identifier of the HTTP request.
        /// </summary>
        [JsonIgnore]
        public string RequestId
        {
            get { return this.MessageBody.RequestId; }
            set { this.MessageBody.RequestId = value; }
        }

        /// <summary>
        /// Gets or sets the timeout in milliseconds.
        /// </summary>
        [JsonIgnore]
        public int? TimeoutMilliseconds
        {
            get { return this.MessageBody.TimeoutMilliseconds; }
            set { this.MessageBody.TimeoutMilliseconds = value; }
        }

        /// <summary>
        /// Gets the body of the message from JSON content.
        /// </summary>
        [JsonIgnore]
        private HttpRequestResetTimeoutRequestBody MessageBody
        {
            get
            {
                // The body is parsed only on first access; afterwards the getters and setters work
                // on this cached instance.
                if (this._body == null)
                {
                    var json = this.BodyString;
                    // A message with an empty body gets a blank body object, leaving RequestId and
                    // TimeoutMilliseconds null.
                    this._body = string.IsNullOrEmpty(json)
                        ? new HttpRequestResetTimeoutRequestBody()
                        : JsonConvert.DeserializeObject<HttpRequestResetTimeoutRequestBody>(json, _converters);
                }

                return this._body;
            }
        }

        /// <summary>
        /// Serializes the body of the message.
        /// </summary>
        /// <returns>Serialized body of the message</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Reserializing the cached object carries any changes made through the setters into
            // the outgoing bytes.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.MessageBody, _converters));
        }

        /// <summary>
        /// Changes the JSON formatting in a GenericMessage so that it can be parsed by LabVIEW (uses LabVIEW JSON formatting).
        /// </summary>
        /// <param name="generic">The generic message to change the formatting in</param>
        public static void ToLv(GenericMessage generic)
        {
            // Rewrites the body from standard JSON into the LabVIEW JSON format, in place.
            HttpRequestResetTimeoutRequestBody body = JsonConvert.DeserializeObject<HttpRequestResetTimeoutRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Changes the JSON formatting in a GenericMessage so that it can be parsed by C# (uses default JSON formatting).
        /// </summary>
        /// <param name="generic">The generic message to change the formatting in</param>
        public static void FromLv(GenericMessage generic)
        {
            // Converts LabVIEW-formatted JSON back to standard JSON, in place.
            HttpRequestResetTimeoutRequestBody body = JsonConvert.DeserializeObject<HttpRequestResetTimeoutRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Converts message body to string, for logging purposes. Does not include the base message.
        /// </summary>
        /// <returns>A string representation of the message body</returns>
        public string GetBodyLogString()
        {
            StringBuilder msgStr = new StringBuilder(string.Empty);
            msgStr.AppendFormat(CultureInfo.InvariantCulture, "RequestId={0} | ", this.RequestId);
            // A null timeout formats as an empty value, for example "TimeoutMilliseconds= | ".
            msgStr.AppendFormat(CultureInfo.InvariantCulture, "TimeoutMilliseconds={0} | ", this.TimeoutMilliseconds);

            return msgStr.ToString();
        }
    }
}
