using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using Newtonsoft.Json;
using System.Text;
using System.Globalization;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages
{
    /// <summary>
    /// Message used to update the service manager group membership of the given service.
    /// The specified service needs to be locally loaded for the call to succeed.
    /// </summary>
    [Message(Name = Name)]
    public class SvcMgrUpdateServiceGroupRequest : RequestMessage
    {
        /// <summary>
        /// Message name. Used to register this message with the system.
        /// </summary>
        public const string Name = "SvcMgrUpdateServiceGroupRequest";
        /// <summary>
        /// Shares the default converters so ServiceGroup round-trips the same way as in the other
        /// service manager messages.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// Cached body; null until MessageBody is first read.
        /// </summary>
        private SvcMgrUpdateServiceGroupRequestBody _body = null;

        /// <summary>
        /// Creates an instance of the class from a <see cref="GenericMessage"/>
        /// </summary>
        /// <param name="message">GenericMessage containing the message content</param>
        public SvcMgrUpdateServiceGroupRequest(GenericMessage message) : base(message)
        {

        }

        /// <summary>
        /// Constructs a new instance of the message to send.
        /// </summary>
        /// <param name="sendTo">Recipient of the message.</param>
        /// <param name="serviceName">Name of the service to add to this service manager's group. Can be either the actual process name (without the ".exe" extension) or the service GUID. Using the process name is faster.</param>
        /// <param name="group">Group to join</param>
        public SvcMgrUpdateServiceGroupRequest(string sendTo, string serviceName, ServiceGroup group) : 
            base(Name, "application/json", sendTo)
        {
            // The first assignment creates the body object; the second reuses it, so both values
            // end up in the same body.
            ServiceName = serviceName;
            Group = group;
        }

        #region Read/write message body properties
        /// <summary>
        /// Name of the service to add to this service manager's group. Can be either the actual process name (without the ".exe" extension) or the service GUID. Using the process name is faster.
        /// </summary>
        [JsonIgnore]
        public string ServiceName
        {
            // Reading a received message parses the body once and caches it.
            get { return MessageBody.ServiceName; }
            set { MessageBody.ServiceName = value; }
        }

        /// <summary>
        /// Group to join
        /// </summary>
        [JsonIgnore]
        public ServiceGroup Group
        {
            // This is null when the received body has no "group" field or the body is empty.
            get { return MessageBody.Group; }
            set { MessageBody.Group = value; }
        }

        /// <summary>
        /// Container that will be serialized to JSON and written to the message body.
        /// </summary>
        [JsonIgnore]
        private SvcMgrUpdateServiceGroupRequestBody MessageBody
        {
            get
            {
                // Parsing happens only on first access; BodyString is not read again afterwards.
                if (_body == null)
                {
                    string content = BodyString;
                    // An empty body gives an object with both fields null, not an exception.
                    _body = (string.IsNullOrEmpty(content) ? new SvcMgrUpdateServiceGroupRequestBody() : JsonConvert.DeserializeObject<SvcMgrUpdateServiceGroupRequestBody>(content, _converters));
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
            // Serializes the current cached values, so properties set after construction are
            // included.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        /// <summary>
        /// Creates the binary data for a generic message based on LV JSON format
        /// </summary>
        /// <param name="generic">Generic message</param>
        public static void ToLv(GenericMessage generic)
        {
            // Converts standard JSON to LabVIEW format in place. Running it twice would feed
            // LabVIEW JSON to the standard parser.
            SvcMgrUpdateServiceGroupRequestBody body = JsonConvert.DeserializeObject<SvcMgrUpdateServiceGroupRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }
        /// <summary>
        /// Creates the binary data for a generic message based on LV JSON format
        /// </summary>
        /// <param name="generic">Generic message</param>
        public static void FromLv(GenericMessage generic)
        {
            // The reverse of ToLv, also done in place on BodyBytes.
            SvcMgrUpdateServiceGroupRequestBody body = JsonConvert.DeserializeObject<SvcMgrUpdateServiceGroupRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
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
            loggingString += string.Format(CultureInfo.InvariantCulture, "ServiceName={0} | ", ServiceName);
            // Group is formatted with its own ToString output, and null appears as an empty value.
            loggingString += string.Format(CultureInfo.InvariantCulture, "Group={0} | ", Group);
            return loggingString;
        }
    }

    #region Message body
    /// <summary>
    /// Definition of the request message body.
    /// </summary>
    public class SvcMgrUpdateServiceGroupRequestBody
    {
        /// <summary>
        /// Name of the service to add to this service manager's group. Can be either the actual process name (without the ".exe" extension) or the service GUID. Using the process name is faster.
        /// </summary>
        [JsonProperty("serviceName")]
        public string ServiceName { get; set; }

        /// <summary>
        /// Group to join
        /// </summary>
        [JsonProperty("group")]
        public ServiceGroup Group  { get; set; }
    }
    #endregion
}
