using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Globalization;
using System.Collections.Generic;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{

    /// <summary>
    /// The body encapsulates the parameters of the request.
    /// </summary> 
    public class NotificationApplyNotificationStrategiesRequestBody
    {
        /// <summary>
        /// Gets or sets the applyRequest.ids.
        /// </summary> 
        [JsonProperty("ids")]
        public List<string> Ids { get; set; }

        /// <summary>
        /// Gets or sets the applyRequest.messageTemplateSubstitutionFields.
        /// </summary> 
        [JsonProperty("messageTemplateSubstitutionFields")]
        public Dictionary<string, string> MessageTemplateSubstitutionFields { get; set; }
    }

    /// <summary>
    /// Dispatches the request notifications to the applied strategies regardless of the chosen subscription.
    /// </summary> 
    [Message(Name = NotificationApplyNotificationStrategiesRequest.Name)]
    public class NotificationApplyNotificationStrategiesRequest : RequestMessage
    {
        /// <summary>
        /// Gets the message name.
        /// </summary> 
        public const string Name = "NotificationApplyNotificationStrategiesRequest";
        /// <summary>
        /// This routing value is the same one used by the other notification requests.
        /// </summary>
        private const string RoutingParam = "Notification";
        /// <summary>
        /// These converters are shared by every instance and used both to read and to write the
        /// body.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        private NotificationApplyNotificationStrategiesRequestBody _body;

        /// <summary>
        /// Initializes a new instance of the NotificationApplyNotificationStrategiesRequest class.
        /// </summary> 
        /// <param name="message">The GenericMessage.</param>
        public NotificationApplyNotificationStrategiesRequest(GenericMessage message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the NotificationApplyNotificationStrategiesRequest class.
        /// </summary> 
        public NotificationApplyNotificationStrategiesRequest(List<string> ids, Dictionary<string, string> messageTemplateSubstitutionFields) : base(NotificationApplyNotificationStrategiesRequest.Name, "application/json", RoutingParam)
        {
            // Both collections are stored as given, without a copy. Changing them before the
            // message is sent changes what gets sent.
            Ids = ids;
            MessageTemplateSubstitutionFields = messageTemplateSubstitutionFields;
        }

        /// <summary>
        /// Gets or sets the applyRequest.ids.
        /// </summary> 
        [JsonIgnore]
        public List<string> Ids
        {
            get { return MessageBody.Ids; }
            set { MessageBody.Ids = value; }
        }

        /// <summary>
        /// Gets or sets the applyRequest.messageTemplateSubstitutionFields.
        /// </summary> 
        [JsonIgnore]
        public Dictionary<string, string> MessageTemplateSubstitutionFields
        {
            get { return MessageBody.MessageTemplateSubstitutionFields; }
            set { MessageBody.MessageTemplateSubstitutionFields = value; }
        }

        /// <summary>
        /// The body is parsed once from BodyString and cached. Later changes to BodyString are not
        /// seen.
        /// </summary>
        [JsonIgnore]
        private NotificationApplyNotificationStrategiesRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    // Null or empty body text gives a body where Ids and the substitution fields
                    // are both null.
                    var contentString = BodyString;
                    _body = string.IsNullOrEmpty(contentString) ? new NotificationApplyNotificationStrategiesRequestBody() : JsonConvert.DeserializeObject<NotificationApplyNotificationStrategiesRequestBody>(contentString, _converters);
                }

                return _body;
            }
        }

        /// <summary>
        /// Gets the MessageBody as a byte array.
        /// </summary> 
        /// <returns>The message body as a byte array</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // This serializes the cached body, so the property values are what gets sent.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// This rewrites BodyBytes in place into the graphical test program form. An empty body is
        /// written as the JSON literal null.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<NotificationApplyNotificationStrategiesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// This reverses ToLv and overwrites BodyBytes with the bus JSON form.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<NotificationApplyNotificationStrategiesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Gets a log string describing this messages body content.
        /// </summary> 
        /// <returns>the message body content description string</returns>
        public string GetBodyLogString()
        {
            // Only the number of substitution fields is logged, never their keys or values. For
            // example, three fields log Count=3, and a null dictionary logs nothing after the
            // equals sign.
            return string.Empty
            + string.Format(CultureInfo.InvariantCulture, "Ids={0} | ", Ids)
            + string.Format(CultureInfo.InvariantCulture, "MessageTemplateSubstitutionFields.Count={0} | ", MessageTemplateSubstitutionFields?.Count)
            ;
        }
    }
}
