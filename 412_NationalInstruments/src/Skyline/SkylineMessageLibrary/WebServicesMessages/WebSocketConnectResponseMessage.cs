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
    /// Message that represents the body of a WebSocketConnectResponse.
    /// </summary>
    public class WebSocketConnectResponseBody
    {
        /// <summary>
        /// Property; Gets or sets an identifier for the websocket request connection.
        /// </summary>
        [JsonProperty("connectionId")]
        public string ConnectionId { get; set; }
    }

    /// <summary>
    /// Message that represents a WebSocketConnectResponse.
    /// </summary>
    [Message(Name = WebSocketConnectResponse.Name)]
    [SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1601:PartialElementsMustBeDocumented", Justification = "Documentation in partial element")]
    public class WebSocketConnectResponse : ResponseMessage
    {
        /// <summary>
        /// Name of the Message
        /// </summary>
        public new const string Name = "WebSocketConnectResponse";

        /// <summary>
        /// Converters for WebSocketConnectResponse
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// Lazy loaded message body.
        /// </summary>
        private WebSocketConnectResponseBody _body;

        /// <summary>
        /// Initializes a new instance of the <see cref="WebSocketConnectResponse"/> class.
        /// </summary>
        /// <param name="message"><see cref="GenericMessage" /> to parse</param>
        public WebSocketConnectResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WebSocketConnectResponse"/> class.
        /// </summary>
        /// <param name="routingSource">A <see cref="IRoutingSource" /> object from an existing message</param>
        /// <param name="connectionId">Property; Gets or sets an identifier for the websocket request connection.</param>
        public WebSocketConnectResponse(IRoutingSource routingSource, string connectionId)
            : base(WebSocketConnectResponse.Name, "application/json", routingSource.ReplyTo)
        {
            // The correlation id must be copied from the request so the caller can match this
            // connect response to its request.
            this.CorrelationId = routingSource.CorrelationId;
            // ConnectionId is stored in the lazily created JSON body.
            this.ConnectionId = connectionId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WebSocketConnectResponse"/> class for an error response
        /// </summary>
        /// <param name="routingSource">Routing source to construct Routing header for this response message</param>
        /// <param name="error">Error passed back from the service</param>
        public WebSocketConnectResponse(IRoutingSource routingSource, Error error)
            : base(WebSocketConnectResponse.Name, "application/json", routingSource.ReplyTo)
        {
            // The error response keeps the correlation id so a failed connect can still be matched
            // to its request.
            this.CorrelationId = routingSource.CorrelationId;
            // No connection id is set on this path, so ConnectionId stays null in the body.
            this.Error = error;
        }

        /// <summary>
        /// Gets or sets an identifier for the websocket request connection.
        /// </summary>
        [JsonIgnore]
        public string ConnectionId
        {
            get { return this.MessageBody.ConnectionId; }
            set { this.MessageBody.ConnectionId = value; }
        }

        /// <summary>
        /// Gets the body of the message from JSON content.
        /// </summary>
        [JsonIgnore]
        private WebSocketConnectResponseBody MessageBody
        {
            get
            {
                // The body is deserialized on first access and cached from then on.
                if (this._body == null)
                {
                    var json = this.BodyString;
                    // An empty body gives a blank object, so ConnectionId is null.
                    this._body = string.IsNullOrEmpty(json)
                        ? new WebSocketConnectResponseBody()
                        : JsonConvert.DeserializeObject<WebSocketConnectResponseBody>(json, _converters);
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
            // Serializes the current cached body, including any change made through the
            // ConnectionId setter.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.MessageBody, _converters));
        }

        /// <summary>
        /// Changes the JSON formatting in a GenericMessage so that it can be parsed by LabVIEW (uses LabVIEW JSON formatting).
        /// </summary>
        /// <param name="generic">The generic message to change the formatting in</param>
        public static void ToLv(GenericMessage generic)
        {
            // Converts the body from standard JSON to the LabVIEW format, in place.
            WebSocketConnectResponseBody body = JsonConvert.DeserializeObject<WebSocketConnectResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Changes the JSON formatting in a GenericMessage so that it can be parsed by C# (uses default JSON formatting).
        /// </summary>
        /// <param name="generic">The generic message to change the formatting in</param>
        public static void FromLv(GenericMessage generic)
        {
            // Converts the body from the LabVIEW format back to standard JSON, in place.
            WebSocketConnectResponseBody body = JsonConvert.DeserializeObject<WebSocketConnectResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Converts message body to string, for logging purposes. Does not include the base message.
        /// </summary>
        /// <returns>A string representation of the message body</returns>
        public string GetBodyLogString()
        {
            StringBuilder msgStr = new StringBuilder(string.Empty);
            // The trailing " | " matches the separator used in the other body log strings.
            msgStr.AppendFormat(CultureInfo.InvariantCulture, "ConnectionId={0} | ", this.ConnectionId);

            return msgStr.ToString();
        }
    }
}
