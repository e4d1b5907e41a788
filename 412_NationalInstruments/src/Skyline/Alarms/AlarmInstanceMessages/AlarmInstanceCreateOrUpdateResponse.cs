using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.Alarms.AlarmInstanceMessages
{
    /// <summary>
    /// AlarmInstanceCreateOrUpdateResponse message body
    /// </summary>
    public class AlarmInstanceCreateOrUpdateResponseBody
    {
        /// <summary>
        /// InstanceId property of AlarmInstance Model
        /// </summary>
        [JsonProperty("instanceId")]
        public string InstanceId { get; set; }
    }


    /// <summary>
    /// AlarmInstanceCreateOrUpdateResponse message
    /// </summary>
    [Message(Name = AlarmInstanceCreateOrUpdateResponse.Name)]
    public class AlarmInstanceCreateOrUpdateResponse : ResponseMessage
    {
        /// <summary>
        /// Message name
        /// </summary>
        public const string Name = "AlarmInstanceCreateOrUpdateResponse";

        /// <summary>
        /// This holds the body, which is parsed lazily the first time MessageBody is read.
        /// </summary>
        private AlarmInstanceCreateOrUpdateResponseBody _body;
        private static readonly Newtonsoft.Json.JsonConverter[] _converters =
            NationalInstruments.Skyline.MessageBus.MessageBase.DefaultConverters;

        /// <summary>
        /// Constructor from GenericMessage
        /// </summary>
        public AlarmInstanceCreateOrUpdateResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor for successful response with fields
        /// </summary>
        public AlarmInstanceCreateOrUpdateResponse(
            IRoutingSource routingSource,
            string instanceId)
                : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The reply copies the request's correlation id so the caller can match it to its
            // request, and it goes to the request's ReplyTo address.
            this.CorrelationId = routingSource.CorrelationId;
            this.InstanceId = instanceId;
        }

        /// <summary>
        /// Constructor for error response with fields
        /// </summary>
        public AlarmInstanceCreateOrUpdateResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // An error response sets only Error. InstanceId is left unset, and the body is still
            // built when it is read.
            this.CorrelationId = routingSource.CorrelationId;
            this.Error = error;
        }

        /// <summary>
        /// InstanceId property of AlarmInstance Model
        /// </summary>
        [JsonIgnore]
        public string InstanceId
        {
            get
            {
                return MessageBody.InstanceId;
            }
            set
            {
                MessageBody.InstanceId = value;
            }
        }

        [JsonIgnore]
        private AlarmInstanceCreateOrUpdateResponseBody MessageBody
        {
            get
            {
                // The first read parses BodyString, and an empty string gives a blank body. After
                // that, the cached _body is used.
                if (_body == null)
                {
                    var bodyString = this.BodyString;
                    _body = string.IsNullOrEmpty(bodyString) ?
                    new AlarmInstanceCreateOrUpdateResponseBody() :
                    JsonConvert.DeserializeObject<AlarmInstanceCreateOrUpdateResponseBody>(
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
            // This converts standard JSON to LabVIEW JSON. It parses with the default converters
            // and then serializes with the LabVIEW converter, rewriting the bytes in place.
            var standardBody = JsonConvert.DeserializeObject<AlarmInstanceCreateOrUpdateResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(standardBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Modifies a GenericMessage, changing field serialization from LabVIEW JSON to standard JSON
        /// </summary>
        /// <param name="generic">message to modify</param>
        public static void FromLv(GenericMessage generic)
        {
            // This converts LabVIEW JSON back to standard JSON, using the same converters as ToLv
            // in the reverse order.
            var labviewBody = JsonConvert.DeserializeObject<AlarmInstanceCreateOrUpdateResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(labviewBody, _converters));
        }
        #endregion

        /// <summary>
        /// Creates a logging string for this message body
        /// </summary>
        /// <returns>Concatenated message body fields</returns>
        public string GetBodyLogString()
        {
            return string.Empty
                + string.Format(CultureInfo.InvariantCulture, "InstanceId={0} | ", this.InstanceId)
                ;
        }
    }
}
