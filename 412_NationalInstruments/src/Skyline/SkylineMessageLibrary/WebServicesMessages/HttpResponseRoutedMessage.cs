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
    /// Message that represents the body of an HttpResponseRoutedMessage.
    /// </summary>
    public class HttpResponseRoutedMessageBody
    {
        /// <summary>
        /// Property; Gets or sets an identifier of the HTTP request.
        /// </summary>
        [JsonProperty("requestId")]
        public string RequestId { get; set; }

        /// <summary>
        /// Property; Gets or sets the data of the HTTP response.
        /// </summary>
        [JsonProperty("response")]
        public ResponseData Response { get; set; }
    }

    /// <summary>
    /// Message that represents an HttpResponseRoutedMessage.
    /// </summary>
    [Message(Name = HttpResponseRoutedMessage.Name)]
    public class HttpResponseRoutedMessage : RoutedMessage
    {
        /// <summary>
        /// Name of the Message
        /// </summary>
        public new const string Name = "HttpResponseRoutedMessage";

        /// <summary>
        /// Converters for HttpResponseRoutedMessage
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// Lazy loaded message body.
        /// </summary>
        private HttpResponseRoutedMessageBody _body;

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpResponseRoutedMessage"/> class.
        /// </summary>
        /// <param name="message"><see cref="GenericMessage" /> to parse</param>
        public HttpResponseRoutedMessage(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpResponseRoutedMessage"/> class.
        /// </summary>
        /// <param name="routingSource">A <see cref="IRoutingSource" /> object from an existing message</param>
        /// <param name="requestId">Property; Gets or sets an identifier of the HTTP request</param>
        /// <param name="response">Property; Gets or sets the data of the HTTP response</param>
        public HttpResponseRoutedMessage(IRoutingSource routingSource, string requestId, ResponseData response)
            : base(HttpResponseRoutedMessage.Name, "application/json", routingSource.ReplyTo)
        {
            // Both fields are stored in the JSON body object, not in message properties.
            this.RequestId = requestId;
            // Response may be null; the body then serializes it as a null field.
            this.Response = response;
        }

        /// <summary>
        /// Gets or sets an identifier of the HTTP request.
        /// </summary>
        [JsonIgnore]
        public string RequestId
        {
            get { return this.MessageBody.RequestId; }
            set { this.MessageBody.RequestId = value; }
        }

        /// <summary>
        /// Gets or sets the data of the HTTP response.
        /// </summary>
        [JsonIgnore]
        public ResponseData Response
        {
            get { return this.MessageBody.Response; }
            set { this.MessageBody.Response = value; }
        }

        /// <summary>
        /// Gets the body of the message from JSON content.
        /// </summary>
        [JsonIgnore]
        private HttpResponseRoutedMessageBody MessageBody
        {
            get
            {
                // The body is deserialized on first use and then reused, so setters modify this
                // cached copy.
                if (this._body == null)
                {
                    var json = this.BodyString;
                    // An empty body gives a blank object, so RequestId and Response read as null.
                    this._body = string.IsNullOrEmpty(json)
                        ? new HttpResponseRoutedMessageBody()
                        : JsonConvert.DeserializeObject<HttpResponseRoutedMessageBody>(json, _converters);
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
            // Serializes the current state of the cached body, including any changes made through
            // the setters.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.MessageBody, _converters));
        }

        /// <summary>
        /// Changes the JSON formatting in a GenericMessage so that it can be parsed by LabVIEW (uses LabVIEW JSON formatting).
        /// </summary>
        /// <param name="generic">The generic message to change the formatting in</param>
        public static void ToLv(GenericMessage generic)
        {
            // Reads standard JSON and replaces the message body with the LabVIEW-formatted
            // version.
            HttpResponseRoutedMessageBody body = JsonConvert.DeserializeObject<HttpResponseRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Changes the JSON formatting in a GenericMessage so that it can be parsed by C# (uses default JSON formatting).
        /// </summary>
        /// <param name="generic">The generic message to change the formatting in</param>
        public static void FromLv(GenericMessage generic)
        {
            // Reads LabVIEW-formatted JSON and replaces the message body with standard JSON.
            HttpResponseRoutedMessageBody body = JsonConvert.DeserializeObject<HttpResponseRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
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
            // Response is written with its ToString result, which is the type name unless
            // ResponseData overrides ToString.
            msgStr.AppendFormat(CultureInfo.InvariantCulture, "Response={0} | ", this.Response);

            return msgStr.ToString();
        }
    }
}
