using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.Alarms.AlarmInstanceMessages
{
    /// <summary>
    /// AlarmInstanceCreateOrUpdateRequest message body
    /// </summary>
    public class AlarmInstanceCreateOrUpdateRequestBody
    {
        /// <summary>
        /// Create or update an alarm instance given an alarm definition Id
        /// </summary>
        [JsonProperty("transition")]
        public AlarmTransition Transition { get; set; }

        /// <summary>
        /// Create or update an alarm instance given an alarm definition Id
        /// </summary>
        [JsonProperty("alarmId")]
        public string AlarmId { get; set; }

        /// <summary>
        /// Create or update an alarm instance given an alarm definition Id
        /// </summary>
        [JsonProperty("createdBy")]
        public string CreatedBy { get; set; }

        /// <summary>
        /// Create or update an alarm instance given an alarm definition Id
        /// </summary>
        [JsonProperty("notificationStrategyIds")]
        public List<string> NotificationStrategyIds { get; set; }

        /// <summary>
        /// Channel property of AlarmInstance Model
        /// </summary>
        [JsonProperty("channel")]
        public string Channel { get; set; }

        /// <summary>
        /// ResourceType property of AlarmInstance Model
        /// </summary>
        [JsonProperty("resourceType")]
        public string ResourceType { get; set; }

        /// <summary>
        /// Condition property of AlarmInstance Model
        /// </summary>
        [JsonProperty("condition")]
        public string Condition { get; set; }

        /// <summary>
        /// DisplayName property of AlarmInstance Model
        /// </summary>
        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        /// <summary>
        /// Description property of AlarmInstance Model
        /// </summary>
        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// Properties property of AlarmInstance Model
        /// </summary>
        [JsonProperty("properties")]
        public Dictionary<string, string> Properties { get; set; }

        /// <summary>
        /// Keywords property of AlarmInstance Model
        /// </summary>
        [JsonProperty("keywords")]
        public List<string> Keywords { get; set; }

        /// <summary>
        /// WorkspaceId property of AlarmInstance Model
        /// </summary>
        [JsonProperty("workspaceId")]
        public string WorkspaceId { get; set; }
    }


    /// <summary>
    /// AlarmInstanceCreateOrUpdateRequest message
    /// </summary>
    [Message(Name = AlarmInstanceCreateOrUpdateRequest.Name)]
    public class AlarmInstanceCreateOrUpdateRequest : RequestMessage
    {
        /// <summary>
        /// Message name
        /// </summary>
        public const string Name = "AlarmInstanceCreateOrUpdateRequest";

        /// <summary>
        /// Every request in this family uses the same routing parameter, so all of them go to the
        /// same alarm instance handler.
        /// </summary>
        private const string RoutingParam = "AlarmInstance";
        /// <summary>
        /// This holds the parsed body. It stays null until MessageBody is first read, and from then
        /// on it is the only copy that the accessors read and write.
        /// </summary>
        private AlarmInstanceCreateOrUpdateRequestBody _body;
        private static readonly Newtonsoft.Json.JsonConverter[] _converters =
            NationalInstruments.Skyline.MessageBus.MessageBase.DefaultConverters;

        /// <summary>
        /// Constructor from GenericMessage
        /// </summary>
        public AlarmInstanceCreateOrUpdateRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor from fields
        /// </summary>
        public AlarmInstanceCreateOrUpdateRequest(
            AlarmTransition transition,
            string alarmId,
            string createdBy,
            List<string> notificationStrategyIds,
            string channel,
            string resourceType,
            string condition,
            string displayName,
            string description,
            Dictionary<string, string> properties,
            List<string> keywords,
            string workspaceId)
                : base(Name, "application/json", RoutingParam)
        {
            // Each assignment goes through MessageBody. The first one creates an empty body,
            // because a message built from fields has no body string yet.
            this.Transition = transition;
            this.AlarmId = alarmId;
            this.CreatedBy = createdBy;
            this.NotificationStrategyIds = notificationStrategyIds;
            this.Channel = channel;
            this.ResourceType = resourceType;
            this.Condition = condition;
            this.DisplayName = displayName;
            this.Description = description;
            this.Properties = properties;
            this.Keywords = keywords;
            this.WorkspaceId = workspaceId;
        }

        /// <summary>
        /// Create or update an alarm instance given an alarm definition Id
        /// </summary>
        [JsonIgnore]
        public AlarmTransition Transition
        {
            get
            {
                return MessageBody.Transition;
            }
            set
            {
                MessageBody.Transition = value;
            }
        }

        /// <summary>
        /// Create or update an alarm instance given an alarm definition Id
        /// </summary>
        [JsonIgnore]
        public string AlarmId
        {
            get
            {
                return MessageBody.AlarmId;
            }
            set
            {
                MessageBody.AlarmId = value;
            }
        }

        /// <summary>
        /// Create or update an alarm instance given an alarm definition Id
        /// </summary>
        [JsonIgnore]
        public string CreatedBy
        {
            get
            {
                return MessageBody.CreatedBy;
            }
            set
            {
                MessageBody.CreatedBy = value;
            }
        }

        /// <summary>
        /// Create or update an alarm instance given an alarm definition Id
        /// </summary>
        [JsonIgnore]
        public List<string> NotificationStrategyIds
        {
            get
            {
                return MessageBody.NotificationStrategyIds;
            }
            set
            {
                MessageBody.NotificationStrategyIds = value;
            }
        }

        /// <summary>
        /// Channel property of AlarmInstance Model
        /// </summary>
        [JsonIgnore]
        public string Channel
        {
            get
            {
                return MessageBody.Channel;
            }
            set
            {
                MessageBody.Channel = value;
            }
        }

        /// <summary>
        /// ResourceType property of AlarmInstance Model
        /// </summary>
        [JsonIgnore]
        public string ResourceType
        {
            get
            {
                return MessageBody.ResourceType;
            }
            set
            {
                MessageBody.ResourceType = value;
            }
        }

        /// <summary>
        /// Condition property of AlarmInstance Model
        /// </summary>
        [JsonIgnore]
        public string Condition
        {
            get
            {
                return MessageBody.Condition;
            }
            set
            {
                MessageBody.Condition = value;
            }
        }

        /// <summary>
        /// DisplayName property of AlarmInstance Model
        /// </summary>
        [JsonIgnore]
        public string DisplayName
        {
            get
            {
                return MessageBody.DisplayName;
            }
            set
            {
                MessageBody.DisplayName = value;
            }
        }

        /// <summary>
        /// Description property of AlarmInstance Model
        /// </summary>
        [JsonIgnore]
        public string Description
        {
            get
            {
                return MessageBody.Description;
            }
            set
            {
                MessageBody.Description = value;
            }
        }

        /// <summary>
        /// Properties property of AlarmInstance Model
        /// </summary>
        [JsonIgnore]
        public Dictionary<string, string> Properties
        {
            get
            {
                return MessageBody.Properties;
            }
            set
            {
                MessageBody.Properties = value;
            }
        }

        /// <summary>
        /// Keywords property of AlarmInstance Model
        /// </summary>
        [JsonIgnore]
        public List<string> Keywords
        {
            get
            {
                return MessageBody.Keywords;
            }
            set
            {
                MessageBody.Keywords = value;
            }
        }

        /// <summary>
        /// WorkspaceId property of AlarmInstance Model
        /// </summary>
        [JsonIgnore]
        public string WorkspaceId
        {
            get
            {
                return MessageBody.WorkspaceId;
            }
            set
            {
                MessageBody.WorkspaceId = value;
            }
        }

        /// <summary>
        /// This parses the body lazily, the first time it is needed. After that, changes made
        /// through the properties stay in _body, and later changes to BodyString are not seen.
        /// </summary>
        [JsonIgnore]
        private AlarmInstanceCreateOrUpdateRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = this.BodyString;
                    // An empty or null body string gives a new body with every field at its
                    // default, such as a null list or a zero transition. It does not throw.
                    _body = string.IsNullOrEmpty(bodyString) ?
                    new AlarmInstanceCreateOrUpdateRequestBody() :
                    JsonConvert.DeserializeObject<AlarmInstanceCreateOrUpdateRequestBody>(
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
            // This serializes whatever is in _body. A message made from a GenericMessage and never
            // read is therefore parsed once and then written back out.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Modifies a GenericMessage, changing field serialization from standard JSON to LabVIEW JSON
        /// </summary>
        /// <param name="generic">message to modify</param>
        public static void ToLv(GenericMessage generic)
        {
            // This reads the body with the standard converters and writes it out with the LabVIEW
            // converter. The order matters, because swapping the two converters would change the
            // format the wrong way round.
            var standardBody = JsonConvert.DeserializeObject<AlarmInstanceCreateOrUpdateRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            // The bytes of the given message are replaced in place, and any instance already
            // wrapping it does not see the change.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(standardBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Modifies a GenericMessage, changing field serialization from LabVIEW JSON to standard JSON
        /// </summary>
        /// <param name="generic">message to modify</param>
        public static void FromLv(GenericMessage generic)
        {
            // This is the mirror image of ToLv. It parses with the LabVIEW converter, then writes
            // with the standard converters.
            var labviewBody = JsonConvert.DeserializeObject<AlarmInstanceCreateOrUpdateRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(labviewBody, _converters));
        }
        #endregion

        /// <summary>
        /// Creates a logging string for this message body
        /// </summary>
        /// <returns>Concatenated message body fields</returns>
        public string GetBodyLogString()
        {
            // The line has the form "Name=value | " for each field, with a trailing separator at
            // the end. Lists show their type name rather than their items. Properties is logged as
            // a count, and a null dictionary counts as 0.
            return string.Empty
                + string.Format(CultureInfo.InvariantCulture, "Transition={0} | ", this.Transition)
                + string.Format(CultureInfo.InvariantCulture, "AlarmId={0} | ", this.AlarmId)
                + string.Format(CultureInfo.InvariantCulture, "CreatedBy={0} | ", this.CreatedBy)
                + string.Format(CultureInfo.InvariantCulture, "NotificationStrategyIds={0} | ", this.NotificationStrategyIds)
                + string.Format(CultureInfo.InvariantCulture, "Channel={0} | ", this.Channel)
                + string.Format(CultureInfo.InvariantCulture, "ResourceType={0} | ", this.ResourceType)
                + string.Format(CultureInfo.InvariantCulture, "Condition={0} | ", this.Condition)
                + string.Format(CultureInfo.InvariantCulture, "DisplayName={0} | ", this.DisplayName)
                + string.Format(CultureInfo.InvariantCulture, "Description={0} | ", this.Description)
                + string.Format(CultureInfo.InvariantCulture, "Properties.Count={0} | ", this.Properties == null ? 0 : this.Properties.Count)
                + string.Format(CultureInfo.InvariantCulture, "Keywords={0} | ", this.Keywords)
                + string.Format(CultureInfo.InvariantCulture, "WorkspaceId={0} | ", this.WorkspaceId)
                ;
        }
    }
}
