using Newtonsoft.Json;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.FileIngestion.FileIngestionMessages
{
    /// <summary>
    /// The wrapper object around the actual message data.
    /// </summary>
    public class FileCancelRoutedMessageBody
    {
        /// <summary>
        /// The ID of the file whose processing is cancelled.
        /// </summary>
        [JsonProperty("id")]
        [BsonRepresentation(BsonType.ObjectId)]
        [BsonId]
        public string Id { get; set; }

    }

    /// <summary>
    /// This message is used to signal the file ingestion system to cancel all file processing for a particular file.
    /// </summary>
    [Message(Name = "FileCancelRoutedMessage")]
    public class FileCancelRoutedMessage : RoutedMessage
    {
        /// <summary>
        /// The name of the message
        /// </summary>
        public const string Name = "FileCancelRoutedMessage";
        /// <summary>
        /// Every body read and write in this class goes through this shared set, so ToLv, FromLv,
        /// MessageBody and GetMessageBodyAsBytes all agree on the JSON shape.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        private FileCancelRoutedMessageBody _body;
        
        /// <summary>
        /// The constructor in charge of creating an incoming message from a generic message.
        /// </summary>
        /// <param name="message">The generic message.</param>
        public FileCancelRoutedMessage(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Sets up a new request or response where applicable
        /// </summary>
        /// <param name="routingSource">The source information</param>
		/// <param name="id">The ID of the file whose processing is cancelled.</param>
        public FileCancelRoutedMessage(IRoutingSource routingSource, string id)
            : base("FileCancelRoutedMessage", "application/json", routingSource.ReplyTo)
        {
            // This assignment goes through MessageBody, which finds no body string on a freshly
            // built message and so creates an empty body before the Id is stored.
            Id = id;
        }

        /// <summary>
        /// The ID of the file whose processing is cancelled.
        /// </summary>
        [JsonIgnore]
        public string Id
        {
            get => MessageBody.Id; set => MessageBody.Id = value;
        }

        #region Internal message handling
        [JsonIgnore]
        private FileCancelRoutedMessageBody MessageBody
        {
            get
            {
                // The body is parsed once and cached, so later edits to Id persist into
                // GetMessageBodyAsBytes instead of being lost to a fresh parse.
                if(_body == null)
                {
                    var bodyString = BodyString;
                    // A null or empty body string yields a default body with a null Id rather than
                    // a deserialization failure.
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new FileCancelRoutedMessageBody() : JsonConvert.DeserializeObject<FileCancelRoutedMessageBody>(bodyString, _converters);
                }

                return _body;
            }
        }
        #endregion
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so any Id set after construction is what gets sent.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        #region LabVIEW converters
		/// <summary>
        /// LabVIEW converter for messages from task execution (desktop) to application server (web).
		/// </summary>
		/// <param name="generic">The generic message.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Parses with the default converters and rewrites the same message's bytes in LabVIEW
            // form, so calling this twice on one message would misread the body.
            var body = JsonConvert.DeserializeObject<FileCancelRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);        
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// LabVIEW converter for messages from task execution (web) to application server (desktop).
        /// </summary>
        /// <param name="generic">The generic message.</param>
		public static void FromLv(GenericMessage generic)
        {
            // The reverse of ToLv: reads the LabVIEW form and writes the default form back into
            // the same message.
            var body = JsonConvert.DeserializeObject<FileCancelRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }
        #endregion LabVIEW converters

        public string GetBodyLogString()
        {
            var bodyString = string.Empty;
            // The Id is formatted with the invariant culture so the log text does not vary with
            // the machine's locale.
            bodyString += string.Format(CultureInfo.InvariantCulture, "Id={0} | ", Id);
            return bodyString;
        }

    }

}
