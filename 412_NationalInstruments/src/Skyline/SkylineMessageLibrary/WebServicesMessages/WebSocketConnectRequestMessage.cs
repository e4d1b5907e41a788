using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using System.Linq;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages
{
    /// <summary>
    /// Message that represents the body of a WebSocket.
    /// </summary>
    public class WebSocketConnectRequestBody
    {
        /// <summary>
        /// Property; Gets or sets the request of the WebSocket.
        /// </summary>
        [JsonProperty("request")]
        public RequestData Request { get; set; }
    }

    /// <summary>
    /// Message that represents a WebSocket.
    /// </summary>
    [Message(Name = WebSocketConnectRequest.Name)]
    [SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1601:PartialElementsMustBeDocumented", Justification = "Documentation in partial element")]
    public class WebSocketConnectRequest : RequestMessage
    {
        /// <summary>
        /// Name of the Message
        /// </summary>
        public new const string Name = "WebSocketConnectRequest";

        /// <summary>
        /// Routing message param on which 'WebSocketConnect' requests are routed
        /// </summary>
        private const string RoutingParam = "WebServices";

        /// <summary>
        /// Converters for WebSocketConnectRequest
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// Lazy loaded message body.
        /// </summary>
        private WebSocketConnectRequestBody _body;

        /// <summary>
        /// Initializes a new instance of the <see cref="WebSocketConnectRequest"/> class.
        /// </summary>
        /// <param name="message"><see cref="GenericMessage" /> to parse</param>
        public WebSocketConnectRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WebSocketConnectRequest"/> class.
        /// </summary>
        /// <param name="request">Property; Gets or sets an request of a WebSocketConnectRequest message body.</param>
        public WebSocketConnectRequest(RequestData request)
            : base(WebSocketConnectRequest.Name, "application/json", RoutingParam)
        {
            // This constructor takes no routing source, so the request is addressed to the fixed
            // "WebServices" routing parameter.
            this.Request = request;
        }

        /// <summary>
        /// Gets or sets a request of a WebSocketConnectRequest message body.
        /// </summary>
        [JsonIgnore]
        public RequestData Request
        {
            get { return this.MessageBody.Request; }
            set { this.MessageBody.Request = value; }
        }

        /// <summary>
        /// Gets the body of the message from JSON content.
        /// </summary>
        [JsonIgnore]
        private WebSocketConnectRequestBody MessageBody
        {
            get
            {
                // The body is parsed once and cached, so Request works on that cached instance.
                if (this._body == null)
                {
                    var json = this.BodyString;
                    // An empty body gives a blank object with a null Request.
                    this._body = string.IsNullOrEmpty(json)
                        ? new WebSocketConnectRequestBody()
                        : JsonConvert.DeserializeObject<WebSocketConnectRequestBody>(json, _converters);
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
            // Serializes the cached body, so a Request set after construction is included in the
            // output.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.MessageBody, _converters));
        }

        /// <summary>
        /// Changes the JSON formatting in a GenericMessage so that it can be parsed by LabVIEW (uses LabVIEW JSON formatting).
        /// </summary>
        /// <param name="generic">The generic message to change the formatting in</param>
        public static void ToLv(GenericMessage generic)
        {
            // Rewrites the body from standard JSON into the LabVIEW format, in place.
            WebSocketConnectRequestBody body = JsonConvert.DeserializeObject<WebSocketConnectRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, MessageBus.JsonConverters.LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Changes the JSON formatting in a GenericMessage so that it can be parsed by C# (uses default JSON formatting).
        /// </summary>
        /// <param name="generic">The generic message to change the formatting in</param>
        public static void FromLv(GenericMessage generic)
        {
            // Rewrites the body from the LabVIEW format back into standard JSON, in place.
            WebSocketConnectRequestBody body = JsonConvert.DeserializeObject<WebSocketConnectRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), MessageBus.JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Converts message body to string, for logging purposes. Does not include the base message.
        /// </summary>
        /// <returns>A string representation of the message body</returns>
        public string GetBodyLogString()
        {
            StringBuilder msgStr = new StringBuilder(string.Empty);
            // Request is logged with its ToString result, which is the type name unless
            // RequestData overrides ToString.
            msgStr.AppendFormat(CultureInfo.InvariantCulture, "Request={0} | ", this.Request);

            return msgStr.ToString();
        }
    }
}
