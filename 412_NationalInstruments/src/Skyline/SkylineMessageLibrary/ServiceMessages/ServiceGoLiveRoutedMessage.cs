using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using Newtonsoft.Json;
using System.Text;
using System.Globalization;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.ServiceMessages
{
    /// <summary>
    /// Used to trigger a service to start going live.  Send this after a service knows that it's ready to go live.
    ///
    /// This is a routed message, which means that the message will be sent to exactly one service with the appropriate
    /// service class/name.  For example, if a client wishes to have the Tag Service go live then they would create a
    /// <see cref="ServiceGoLiveRoutedMessage"/> message that has the recipient set to the Tag Service class or name, e.g.
    /// "Tag Service".  The system Message Hub will find exactly one instance of the Tag Service and send this message to it.
    /// </summary>
    [Message(Name = Name)]
    public class ServiceGoLiveRoutedMessage : RoutedMessage
    {
        /// <summary>
        /// Message name. Used to register this message with the system.
        /// </summary>
        public const string Name = "ServiceGoLiveRoutedMessage";
        /// <summary>
        /// These converters are also used by FromLv output, so the non-LabVIEW side always sees one
        /// consistent JSON shape.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// Null until the first property access, which either parses the received body or creates
        /// an empty one.
        /// </summary>
        private ServiceGoLiveRoutedMessageBody _body = null;

        /// <summary>
        /// Creates an instance of the class from a <see cref="GenericMessage"/>
        /// </summary>
        /// <param name="message">GenericMessage containing the message content</param>
        public ServiceGoLiveRoutedMessage(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Constructs a new instance of the message to send.
        /// </summary>
        /// <param name="sendTo">Recipient of the message.</param>
        /// <param name="serviceGuid">Service GUID</param>
        public ServiceGoLiveRoutedMessage(string sendTo, string serviceGuid) : 
            base(Name, "application/json", sendTo)
        {
            // Creating the body here guarantees that a constructed message always serializes a
            // body object.
            ServiceGuid = serviceGuid;
        }

        #region Read/write message body properties
        /// <summary>
        /// GUID of the service looking to go live.
        /// </summary>
        [JsonIgnore]
        public string ServiceGuid
        {
            // On a received message, this is null if the body was empty or had no "serviceGuid"
            // field.
            get { return MessageBody.ServiceGuid; }
            set { MessageBody.ServiceGuid = value; }
        }

        /// <summary>
        /// Container that will be serialized to JSON and written to the message body.
        /// </summary>
        [JsonIgnore]
        private ServiceGoLiveRoutedMessageBody MessageBody
        {
            get
            {
                // The body is parsed once; edits made through properties afterwards affect only
                // the cached copy.
                if (_body == null)
                {
                    string content = BodyString;
                    // Treats an empty body as a default object rather than passing an empty string
                    // to the deserializer.
                    _body = (string.IsNullOrEmpty(content) ? new ServiceGoLiveRoutedMessageBody() : JsonConvert.DeserializeObject<ServiceGoLiveRoutedMessageBody>(content, _converters));
                }
                return _body;
            }
        }

        #endregion

        #region Conversion methods
        /// <summary>
        /// Override for the method to create the body content of the message.
        /// </summary>
        /// <returns>The message body as a byte array.</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // The output is built from the cached object, so it reflects property sets made after
            // construction.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        /// <summary>
        /// Creates the binary data for a generic message based on LV JSON format
        /// </summary>
        /// <param name="generic">Generic message</param>
        public static void ToLv(GenericMessage generic)
        {
            // Standard to LabVIEW JSON, overwriting BodyBytes, so it must run only once per
            // message.
            ServiceGoLiveRoutedMessageBody body = JsonConvert.DeserializeObject<ServiceGoLiveRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }
        /// <summary>
        /// Creates the binary data for a generic message based on LV JSON format
        /// </summary>
        /// <param name="generic">Generic message</param>
        public static void FromLv(GenericMessage generic)
        {
            // LabVIEW JSON back to the standard shape, also overwriting BodyBytes.
            ServiceGoLiveRoutedMessageBody body = JsonConvert.DeserializeObject<ServiceGoLiveRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }
        #endregion

        /// <summary>
        /// Logging string
        /// </summary>
        /// <returns></returns>
        public string GetBodyLogString()
        {
            string loggingString = string.Empty;
            // The invariant culture keeps the log format the same on every machine.
            loggingString += string.Format(CultureInfo.InvariantCulture, "ServiceGuid={0} | ", ServiceGuid);
            return loggingString;
        }
    }

    #region Message body
    /// <summary>
    /// Definition of the request message body.
    /// </summary>
    public class ServiceGoLiveRoutedMessageBody
    {
        /// <summary>
        /// GUID of the service looking to go live.
        /// </summary>
        [JsonProperty("serviceGuid")]
        public string ServiceGuid { get; set; }
    }
    #endregion
}
