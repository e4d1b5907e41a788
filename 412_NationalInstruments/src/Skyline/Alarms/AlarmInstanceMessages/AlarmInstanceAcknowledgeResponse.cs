using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.Alarms.AlarmInstanceMessages
{
    /// <summary>
    /// AlarmInstanceAcknowledgeResponse message body
    /// </summary>
    public class AlarmInstanceAcknowledgeResponseBody
    {
        /// <summary>
        /// Alarms that were successfully acknowledged
        /// </summary>
        [JsonProperty("acknowledged")]
        public List<string> Acknowledged { get; set; }

        /// <summary>
        /// Alarm ids that could not be found
        /// </summary>
        [JsonProperty("notFound")]
        public List<string> NotFound { get; set; }

        /// <summary>
        /// Alarms that were already acknowledged at the time of the request
        /// </summary>
        [JsonProperty("alreadyAcknowledged")]
        public List<string> AlreadyAcknowledged { get; set; }
    }


    /// <summary>
    /// AlarmInstanceAcknowledgeResponse message
    /// </summary>
    [Message(Name = AlarmInstanceAcknowledgeResponse.Name)]
    public class AlarmInstanceAcknowledgeResponse : ResponseMessage
    {
        /// <summary>
        /// Message name
        /// </summary>
        public const string Name = "AlarmInstanceAcknowledgeResponse";

        /// <summary>
        /// This holds the body, which is parsed lazily the first time it is read.
        /// </summary>
        private AlarmInstanceAcknowledgeResponseBody _body;
        private static readonly Newtonsoft.Json.JsonConverter[] _converters =
            NationalInstruments.Skyline.MessageBus.MessageBase.DefaultConverters;

        /// <summary>
        /// Constructor from GenericMessage
        /// </summary>
        public AlarmInstanceAcknowledgeResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor for successful response with fields
        /// </summary>
        public AlarmInstanceAcknowledgeResponse(
            IRoutingSource routingSource,
            List<string> acknowledged,
            List<string> notFound,
            List<string> alreadyAcknowledged)
                : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The reply is routed to the request's ReplyTo address and carries its correlation id.
            // The three lists are stored as the caller passed them.
            this.CorrelationId = routingSource.CorrelationId;
            this.Acknowledged = acknowledged;
            this.NotFound = notFound;
            this.AlreadyAcknowledged = alreadyAcknowledged;
        }

        /// <summary>
        /// Constructor for error response with fields
        /// </summary>
        public AlarmInstanceAcknowledgeResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // An error response leaves all three lists null.
            this.CorrelationId = routingSource.CorrelationId;
            this.Error = error;
        }

        /// <summary>
        /// Alarms that were successfully acknowledged
        /// </summary>
        [JsonIgnore]
        public List<string> Acknowledged
        {
            get
            {
                return MessageBody.Acknowledged;
            }
            set
            {
                MessageBody.Acknowledged = value;
            }
        }

        /// <summary>
        /// Alarm ids that could not be found
        /// </summary>
        [JsonIgnore]
        public List<string> NotFound
        {
            get
            {
                return MessageBody.NotFound;
            }
            set
            {
                MessageBody.NotFound = value;
            }
        }

        /// <summary>
        /// Alarms that were already acknowledged at the time of the request
        /// </summary>
        [JsonIgnore]
        public List<string> AlreadyAcknowledged
        {
            get
            {
                return MessageBody.AlreadyAcknowledged;
            }
            set
            {
                MessageBody.AlreadyAcknowledged = value;
            }
        }

        [JsonIgnore]
        private AlarmInstanceAcknowledgeResponseBody MessageBody
        {
            get
            {
                // The body is parsed once, and an empty body string gives three null lists.
                if (_body == null)
                {
                    var bodyString = this.BodyString;
                    _body = string.IsNullOrEmpty(bodyString) ?
                    new AlarmInstanceAcknowledgeResponseBody() :
                    JsonConvert.DeserializeObject<AlarmInstanceAcknowledgeResponseBody>(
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
            // This parses with the standard converters and writes with the LabVIEW converter,
            // replacing the message bytes.
            var standardBody = JsonConvert.DeserializeObject<AlarmInstanceAcknowledgeResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(standardBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Modifies a GenericMessage, changing field serialization from LabVIEW JSON to standard JSON
        /// </summary>
        /// <param name="generic">message to modify</param>
        public static void FromLv(GenericMessage generic)
        {
            // This parses the LabVIEW form and writes it back as standard JSON.
            var labviewBody = JsonConvert.DeserializeObject<AlarmInstanceAcknowledgeResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(labviewBody, _converters));
        }
        #endregion

        /// <summary>
        /// Creates a logging string for this message body
        /// </summary>
        /// <returns>Concatenated message body fields</returns>
        public string GetBodyLogString()
        {
            // The lists are formatted as their type name, so counts and ids do not appear in the
            // log line.
            return string.Empty
                + string.Format(CultureInfo.InvariantCulture, "Acknowledged={0} | ", this.Acknowledged)
                + string.Format(CultureInfo.InvariantCulture, "NotFound={0} | ", this.NotFound)
                + string.Format(CultureInfo.InvariantCulture, "AlreadyAcknowledged={0} | ", this.AlreadyAcknowledged)
                ;
        }
    }
}
