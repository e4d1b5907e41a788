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
    /// Message that represents the body of an HttpAbortRequestRoutedMessage.
    /// </summary>
    public class HttpAbortRequestRoutedMessageBody
    {
        /// <summary>
        /// Property; Gets or sets an identifier of the HTTP request.
        /// </summary>
        [JsonProperty("requestId")]
        public string RequestId { get; set; }
    }

    /// <summary>
    /// Message that represents an HttpAbortRequestRoutedMessage.
    /// </summary>
    [Message(Name = HttpAbortRequestRoutedMessage.Name)]
    public class HttpAbortRequestRoutedMessage : RoutedMessage
    {
        /// <summary>
        /// Name of the Message
        /// </summary>
        public new const string Name = "HttpAbortRequestRoutedMessage";

        /// <summary>
        /// Converters for HttpAbortRequestRoutedMessage
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// Lazy loaded message body.
        /// </summary>
        private HttpAbortRequestRoutedMessageBody _body;

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpAbortRequestRoutedMessage"/> class.
        /// </summary>
        /// <param name="message"><see cref="GenericMessage" /> to parse</param>
        public HttpAbortRequestRoutedMessage(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpAbortRequestRoutedMessage"/> class.
        /// </summary>
        /// <param name="routingSource">A <see cref="IRoutingSource" /> object from an existing message</param>
        /// <param name="requestId">Property; Gets or sets an identifier of the HTTP request.</param>
        public HttpAbortRequestRoutedMessage(IRoutingSource routingSource, string requestId)
            : base(HttpAbortRequestRoutedMessage.Name, "application/json", routingSource.ReplyTo)
        {
            // Assigning RequestId goes through MessageBody, which creates the body object on first
            // use.
            this.RequestId = requestId;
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
        /// Gets the body of the message from JSON content.
        /// </summary>
        [JsonIgnore]
        private HttpAbortRequestRoutedMessageBody MessageBody
        {
            get
            {
                // The body is parsed once and cached, so later changes to the property values are
                // made on this object rather than on BodyString.
                if (this._body == null)
                {
                    var json = this.BodyString;
                    // An empty or missing body yields a blank object, so RequestId reads as null
                    // instead of throwing.
                    this._body = string.IsNullOrEmpty(json)
                        ? new HttpAbortRequestRoutedMessageBody()
                        : JsonConvert.DeserializeObject<HttpAbortRequestRoutedMessageBody>(json, _converters);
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
            // Serializes the cached object, so any values set since parsing are included in the
            // outgoing bytes.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.MessageBody, _converters));
        }

        /// <summary>
        /// Changes the JSON formatting in a GenericMessage so that it can be parsed by LabVIEW (uses LabVIEW JSON formatting).
        /// </summary>
        /// <param name="generic">The generic message to change the formatting in</param>
        public static void ToLv(GenericMessage generic)
        {
            // Reads standard JSON and writes it in the LabVIEW format; the message body is
            // replaced in place.
            HttpAbortRequestRoutedMessageBody body = JsonConvert.DeserializeObject<HttpAbortRequestRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Changes the JSON formatting in a GenericMessage so that it can be parsed by C# (uses default JSON formatting).
        /// </summary>
        /// <param name="generic">The generic message to change the formatting in</param>
        public static void FromLv(GenericMessage generic)
        {
            // The reverse of ToLv: reads the LabVIEW format and writes standard JSON back into the
            // same message.
            HttpAbortRequestRoutedMessageBody body = JsonConvert.DeserializeObject<HttpAbortRequestRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Converts message body to string, for logging purposes. Does not include the base message.
        /// </summary>
        /// <returns>A string representation of the message body</returns>
        public string GetBodyLogString()
        {
            StringBuilder msgStr = new StringBuilder(string.Empty);
            // Each field ends with " | " so that log lines from several messages can be
            // concatenated and still split apart.
            msgStr.AppendFormat(CultureInfo.InvariantCulture, "RequestId={0} | ", this.RequestId);

            return msgStr.ToString();
        }
    }
}
