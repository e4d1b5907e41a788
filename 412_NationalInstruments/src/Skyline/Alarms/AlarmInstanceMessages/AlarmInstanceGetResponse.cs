using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.Alarms.AlarmInstanceMessages
{
    /// <summary>
    /// AlarmInstanceGetResponse message body
    /// </summary>
    public class AlarmInstanceGetResponseBody
    {
        /// <summary>
        /// The AlarmInstance being retrieved
        /// </summary>
        [JsonProperty("instance")]
        public AlarmInstance Instance { get; set; }
    }


    /// <summary>
    /// AlarmInstanceGetResponse message
    /// </summary>
    [Message(Name = AlarmInstanceGetResponse.Name)]
    public class AlarmInstanceGetResponse : ResponseMessage
    {
        /// <summary>
        /// Message name
        /// </summary>
        public const string Name = "AlarmInstanceGetResponse";

        private AlarmInstanceGetResponseBody _body;
        private static readonly Newtonsoft.Json.JsonConverter[] _converters =
            NationalInstruments.Skyline.MessageBus.MessageBase.DefaultConverters;

        /// <summary>
        /// Constructor from GenericMessage
        /// </summary>
        public AlarmInstanceGetResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor for successful response with fields
        /// </summary>
        public AlarmInstanceGetResponse(
            IRoutingSource routingSource,
            AlarmInstance instance)
                : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The correlation id is copied from the request so the reply can be matched to it.
            this.CorrelationId = routingSource.CorrelationId;
            this.Instance = instance;
        }

        /// <summary>
        /// Constructor for error response with fields
        /// </summary>
        public AlarmInstanceGetResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // An error response leaves Instance null.
            this.CorrelationId = routingSource.CorrelationId;
            this.Error = error;
        }

        /// <summary>
        /// The AlarmInstance being retrieved
        /// </summary>
        [JsonIgnore]
        public AlarmInstance Instance
        {
            get
            {
                return MessageBody.Instance;
            }
            set
            {
                MessageBody.Instance = value;
            }
        }

        [JsonIgnore]
        private AlarmInstanceGetResponseBody MessageBody
        {
            get
            {
                // This parses lazily, and an empty body string gives a body whose Instance is
                // null.
                if (_body == null)
                {
                    var bodyString = this.BodyString;
                    _body = string.IsNullOrEmpty(bodyString) ?
                    new AlarmInstanceGetResponseBody() :
                    JsonConvert.DeserializeObject<AlarmInstanceGetResponseBody>(
                        bodyString,
                        _converters);
                }
                return _body;
            }
        }
        #region Serialization/Deserialization

        /// <summary>
        /// Get the JSON byte array for this message body
        /// </summary>
        /// <returns>JSON bytes</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Modifies a GenericMessage, changing field serialization from standard JSON to LabVIEW JSON
        /// </summary>
        /// <param name="generic">message to modify</param>
        public static void ToLv(GenericMessage generic)
        {
            // The nested AlarmInstance is converted as well, because the whole body is run through
            // the LabVIEW converter.
            var standardBody = JsonConvert.DeserializeObject<AlarmInstanceGetResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(standardBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Modifies a GenericMessage, changing field serialization from LabVIEW JSON to standard JSON
        /// </summary>
        /// <param name="generic">message to modify</param>
        public static void FromLv(GenericMessage generic)
        {
            // This parses the LabVIEW form, including the nested instance, and writes it back as
            // standard JSON.
            var labviewBody = JsonConvert.DeserializeObject<AlarmInstanceGetResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(labviewBody, _converters));
        }
        #endregion

        /// <summary>
        /// Creates a logging string for this message body
        /// </summary>
        /// <returns>Concatenated message body fields</returns>
        public string GetBodyLogString()
        {
            // The instance is formatted with its own ToString, so this shows its fields only if
            // AlarmInstance overrides ToString.
            return string.Empty
                + string.Format(CultureInfo.InvariantCulture, "Instance={0} | ", this.Instance)
                ;
        }
    }
}
