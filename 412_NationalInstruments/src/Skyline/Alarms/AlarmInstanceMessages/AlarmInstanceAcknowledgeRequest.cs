using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.Alarms.AlarmInstanceMessages
{
    /// <summary>
    /// AlarmInstanceAcknowledgeRequest message body
    /// </summary>
    public class AlarmInstanceAcknowledgeRequestBody
    {
        /// <summary>
        /// Acknowledge AlarmInstance by Ids
        /// </summary>
        [JsonProperty("alarmIds")]
        public List<string> AlarmIds { get; set; }

        /// <summary>
        /// Force Clear of AlarmInstance
        /// </summary>
        [JsonProperty("forceClear")]
        public bool ForceClear { get; set; }

        /// <summary>
        /// Acknowledge AlarmInstance by Ids
        /// </summary>
        [JsonProperty("notes")]
        public List<AlarmNote> Notes { get; set; }

        /// <summary>
        /// Acknowledge AlarmInstance by Ids
        /// </summary>
        [JsonProperty("user")]
        public string User { get; set; }
    }


    /// <summary>
    /// AlarmInstanceAcknowledgeRequest message
    /// </summary>
    [Message(Name = AlarmInstanceAcknowledgeRequest.Name)]
    public class AlarmInstanceAcknowledgeRequest : RequestMessage
    {
        /// <summary>
        /// Message name
        /// </summary>
        public const string Name = "AlarmInstanceAcknowledgeRequest";

        /// <summary>
        /// Acknowledge requests share the same routing parameter as the other alarm instance
        /// requests.
        /// </summary>
        private const string RoutingParam = "AlarmInstance";
        private AlarmInstanceAcknowledgeRequestBody _body;
        private static readonly Newtonsoft.Json.JsonConverter[] _converters =
            NationalInstruments.Skyline.MessageBus.MessageBase.DefaultConverters;

        /// <summary>
        /// Constructor from GenericMessage
        /// </summary>
        public AlarmInstanceAcknowledgeRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor from fields
        /// </summary>
        public AlarmInstanceAcknowledgeRequest(
            List<string> alarmIds,
            bool forceClear,
            List<AlarmNote> notes,
            string user)
                : base(Name, "application/json", RoutingParam)
        {
            // Lists are stored as the caller passed them, so any change the caller makes to a list
            // later also shows in this message.
            this.AlarmIds = alarmIds;
            this.ForceClear = forceClear;
            this.Notes = notes;
            this.User = user;
        }

        /// <summary>
        /// Acknowledge AlarmInstance by Ids
        /// </summary>
        [JsonIgnore]
        public List<string> AlarmIds
        {
            get
            {
                return MessageBody.AlarmIds;
            }
            set
            {
                MessageBody.AlarmIds = value;
            }
        }

        /// <summary>
        /// Force Clear of AlarmInstance
        /// </summary>
        [JsonIgnore]
        public bool ForceClear
        {
            // ForceClear is a bool, so a body without the field reads as false.
            get
            {
                return MessageBody.ForceClear;
            }
            set
            {
                MessageBody.ForceClear = value;
            }
        }

        /// <summary>
        /// Acknowledge AlarmInstance by Ids
        /// </summary>
        [JsonIgnore]
        public List<AlarmNote> Notes
        {
            get
            {
                return MessageBody.Notes;
            }
            set
            {
                MessageBody.Notes = value;
            }
        }

        /// <summary>
        /// Acknowledge AlarmInstance by Ids
        /// </summary>
        [JsonIgnore]
        public string User
        {
            get
            {
                return MessageBody.User;
            }
            set
            {
                MessageBody.User = value;
            }
        }

        [JsonIgnore]
        private AlarmInstanceAcknowledgeRequestBody MessageBody
        {
            get
            {
                // The body is parsed once. An empty body string gives null lists, a null user and
                // ForceClear set to false.
                if (_body == null)
                {
                    var bodyString = this.BodyString;
                    _body = string.IsNullOrEmpty(bodyString) ?
                    new AlarmInstanceAcknowledgeRequestBody() :
                    JsonConvert.DeserializeObject<AlarmInstanceAcknowledgeRequestBody>(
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
            // This parses with the standard converters, then rewrites the message bytes with the
            // LabVIEW converter. The nested notes are converted too.
            var standardBody = JsonConvert.DeserializeObject<AlarmInstanceAcknowledgeRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(standardBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Modifies a GenericMessage, changing field serialization from LabVIEW JSON to standard JSON
        /// </summary>
        /// <param name="generic">message to modify</param>
        public static void FromLv(GenericMessage generic)
        {
            // This is the reverse of ToLv and rewrites the bytes as standard JSON.
            var labviewBody = JsonConvert.DeserializeObject<AlarmInstanceAcknowledgeRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(labviewBody, _converters));
        }
        #endregion

        /// <summary>
        /// Creates a logging string for this message body
        /// </summary>
        /// <returns>Concatenated message body fields</returns>
        public string GetBodyLogString()
        {
            // AlarmIds and Notes are lists, so they show as their type name, not their items.
            // ForceClear shows as True or False.
            return string.Empty
                + string.Format(CultureInfo.InvariantCulture, "AlarmIds={0} | ", this.AlarmIds)
                + string.Format(CultureInfo.InvariantCulture, "ForceClear={0} | ", this.ForceClear)
                + string.Format(CultureInfo.InvariantCulture, "Notes={0} | ", this.Notes)
                + string.Format(CultureInfo.InvariantCulture, "User={0} | ", this.User)
                ;
        }
    }
}
