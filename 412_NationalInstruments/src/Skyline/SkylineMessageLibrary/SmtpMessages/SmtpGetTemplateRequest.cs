/*
 * Defines the request for one SMTP template by its Id, routed with the "Smtp" parameter. A new
 * request is built from an id, and a received one wraps a GenericMessage. Id reads and writes a
 * body object that is parsed lazily from BodyString and cached, and GetMessageBodyAsBytes writes
 * that cached body as UTF-8 JSON. ToLv and FromLv convert a GenericMessage's body bytes to and
 * from the LabVIEW JSON form.
 */
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.SmtpMessages
{
    [Message(Name = Name)]
    public class SmtpGetTemplateRequest : RequestMessage
    {
        public new const string Name = "SmtpGetTemplateRequest";
        private const string RoutingParam = "Smtp";
        /// <summary>
        /// Shared by all instances and taken once from MessageBase.DefaultConverters.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        private SmtpGetTemplateRequestBody _body;

        #region Constructors

        /// <summary>
        /// Wraps a received message; Id is parsed only when first read.
        /// </summary>
        public SmtpGetTemplateRequest(GenericMessage message) : base(message) { }

        public SmtpGetTemplateRequest(string id)
            : base(Name, "application/json", RoutingParam)
        {
            // Setting Id goes through MessageBody, which creates the empty body here because a
            // freshly built message has no body string yet.
            Id = id;
        }

        #endregion

        #region Properties

        [JsonIgnore]
        public string Id
        {
            get => MessageBody.Id;
            set => MessageBody.Id = value;
        }

        [JsonIgnore]
        private SmtpGetTemplateRequestBody MessageBody
        {
            get
            {
                // Parsing happens once; the cached body then stands in for BodyString in every
                // later read and write.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // A null or empty body string gives a new body with Id null.
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new SmtpGetTemplateRequestBody()
                        : JsonConvert.DeserializeObject<SmtpGetTemplateRequestBody>(bodyString, _converters);
                }

                return _body;
            }
        }

        #endregion

        #region Public Methods

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Writes the cached body, so an Id set after construction is what gets sent.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            // Converts the body from default-converter JSON to LabVIEW JSON in place on the
            // GenericMessage.
            var body = JsonConvert.DeserializeObject<SmtpGetTemplateRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // Converts LabVIEW JSON back to the default-converter form, again overwriting
            // BodyBytes.
            var body = JsonConvert.DeserializeObject<SmtpGetTemplateRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        public string GetBodyLogString()
        {
            var logMessage = string.Empty;
            // Uses the invariant culture, so the text does not vary with the machine locale; for
            // example, Id "abc" logs as "Id=abc | ".
            logMessage += string.Format(CultureInfo.InvariantCulture, "Id={0} | ", Id);
            return logMessage;
        }

        #endregion
    }

    public class SmtpGetTemplateRequestBody
    {
        /// <summary>
        /// For MongoDB, Id becomes the document _id and is stored as an ObjectId, so the string
        /// must be a valid ObjectId string when written as BSON. In JSON it is the key "id".
        /// </summary>
        [BsonId]
        [BsonRepresentation(MongoDB.Bson.BsonType.ObjectId)]
        [JsonProperty("id")]
        public string Id { get; set; }

    }
}
