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
    public class NotificationUpdateNotificationStrategyRequestBody
    {
        /// <summary>
        /// Gets or sets the update.id.
        /// </summary> 
        [JsonProperty(Constants.Id)]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the update.updates.
        /// </summary> 
        [JsonProperty(Constants.Updates)]
        public Updates Updates { get; set; }

        /// <summary>
        /// Gets or sets the displayName.
        /// </summary> 
        [JsonProperty(Constants.DisplayName)]
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary> 
        [JsonProperty(Constants.Description)]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the properties.
        /// </summary> 
        [JsonProperty(Constants.Properties)]
        public Dictionary<string, string> Properties { get; set; }

        /// <summary>
        /// Gets or sets the notificationConfigurations.
        /// </summary> 
        [JsonProperty(Constants.NotificationConfigurations)]
        public List<NotificationConfiguration> NotificationConfigurations { get; set; }
    }

    /// <summary>
    /// The request updates a notification strategy
    /// </summary> 
    [Message(Name = NotificationUpdateNotificationStrategyRequest.Name)]
    public class NotificationUpdateNotificationStrategyRequest : RequestMessage
    {
        /// <summary>
        /// Gets the message name.
        /// </summary> 
        public const string Name = "NotificationUpdateNotificationStrategyRequest";
        /// <summary>
        /// Every request in this service passes this same value to the base constructor as its
        /// routing parameter, so all of them go the same way on the bus.
        /// </summary>
        private const string RoutingParam = "Notification";
        /// <summary>
        /// These converters are shared by every instance. The same set is used both for parsing
        /// BodyString and for writing bytes, so the JSON shape stays the same in both directions.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        /// <summary>
        /// This stays null until MessageBody is first read. From then on it holds the only copy of
        /// the body that the properties read and write.
        /// </summary>
        private NotificationUpdateNotificationStrategyRequestBody _body;

        /// <summary>
        /// Initializes a new instance of the NotificationUpdateNotificationStrategyRequest class.
        /// </summary> 
        /// <param name="message">The GenericMessage.</param>
        public NotificationUpdateNotificationStrategyRequest(GenericMessage message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the NotificationUpdateNotificationStrategyRequest class.
        /// </summary> 
        public NotificationUpdateNotificationStrategyRequest(string id, Updates updates, string displayName, string description, Dictionary<string, string> properties, List<NotificationConfiguration> notificationConfigurations) : base(NotificationUpdateNotificationStrategyRequest.Name, "application/json", RoutingParam)
        {
            // Each setter goes through MessageBody. That read creates or parses the body first, so
            // these assignments never hit a null body.
            Id = id;
            Updates = updates;
            DisplayName = displayName;
            Description = description;
            Properties = properties;
            NotificationConfigurations = notificationConfigurations;
        }

        /// <summary>
        /// Gets or sets the update.id.
        /// </summary> 
        [JsonIgnore]
        public string Id
        {
            get { return MessageBody.Id; }
            set { MessageBody.Id = value; }
        }

        /// <summary>
        /// Gets or sets the update.updates.
        /// </summary> 
        [JsonIgnore]
        public Updates Updates
        {
            get { return MessageBody.Updates; }
            set { MessageBody.Updates = value; }
        }

        /// <summary>
        /// Gets or sets the displayName.
        /// </summary> 
        [JsonIgnore]
        public string DisplayName
        {
            get { return MessageBody.DisplayName; }
            set { MessageBody.DisplayName = value; }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary> 
        [JsonIgnore]
        public string Description
        {
            get { return MessageBody.Description; }
            set { MessageBody.Description = value; }
        }

        /// <summary>
        /// Gets or sets the properties.
        /// </summary> 
        [JsonIgnore]
        public Dictionary<string, string> Properties
        {
            get { return MessageBody.Properties; }
            set { MessageBody.Properties = value; }
        }

        /// <summary>
        /// Gets or sets the notificationConfigurations.
        /// </summary> 
        [JsonIgnore]
        public List<NotificationConfiguration> NotificationConfigurations
        {
            get { return MessageBody.NotificationConfigurations; }
            set { MessageBody.NotificationConfigurations = value; }
        }

        /// <summary>
        /// The body is parsed from BodyString only once and then cached. If BodyString changes
        /// after the first read, the properties and the bytes that are sent will not show that
        /// change.
        /// </summary>
        [JsonIgnore]
        private NotificationUpdateNotificationStrategyRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    // A null or empty body text gives a new body with every field at its default,
                    // so a freshly built message starts out blank and is not parsed.
                    var contentString = BodyString;
                    _body = string.IsNullOrEmpty(contentString) ? new NotificationUpdateNotificationStrategyRequestBody() : JsonConvert.DeserializeObject<NotificationUpdateNotificationStrategyRequestBody>(contentString, _converters);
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
            // The cached object is serialized, not BodyString. So the bytes sent are whatever the
            // properties hold right now.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// This rewrites generic.BodyBytes in place, from the bus JSON form into the graphical test
        /// program form. An empty body deserializes to null and is written back as the JSON literal
        /// null.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<NotificationUpdateNotificationStrategyRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// This is the reverse of ToLv. The text is read with the graphical test program converter
        /// and written back with the bus converters, replacing BodyBytes.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<NotificationUpdateNotificationStrategyRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Gets a log string describing this messages body content.
        /// </summary> 
        /// <returns>the message body content description string</returns>
        public string GetBodyLogString()
        {
            // Properties logs only its count, so none of its keys or values reach the log. If it
            // is null, nothing is printed after the equals sign. The invariant culture keeps the
            // output the same on every machine.
            return string.Empty
            + string.Format(CultureInfo.InvariantCulture, "Id={0} | ", Id)
            + string.Format(CultureInfo.InvariantCulture, "Updates={0} | ", Updates)
            + string.Format(CultureInfo.InvariantCulture, "DisplayName={0} | ", DisplayName)
            + string.Format(CultureInfo.InvariantCulture, "Description={0} | ", Description)
            + string.Format(CultureInfo.InvariantCulture, "Properties.Count={0} | ", Properties?.Count)
            + string.Format(CultureInfo.InvariantCulture, "NotificationConfigurations={0} | ", NotificationConfigurations)
            ;
        }
    }
}
