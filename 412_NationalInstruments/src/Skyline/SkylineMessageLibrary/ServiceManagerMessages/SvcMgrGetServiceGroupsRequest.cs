using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using Newtonsoft.Json;
using System.Text;
using System.Globalization;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages
{
    /// <summary>
    /// Message used to retrieve the collection of groups the specified service belongs to.
    /// The specified service needs to be locally loaded for the call to succeed.
    /// </summary>
    [Message(Name = Name)]
    public class SvcMgrGetServiceGroupsRequest : RequestMessage
    {
        /// <summary>
        /// Message name. Used to register this message with the system.
        /// </summary>
        public const string Name = "SvcMgrGetServiceGroupsRequest";
        /// <summary>
        /// The body is serialized and parsed with this same converter set in every direction that
        /// does not involve LabVIEW, so both ends of the bus read the same JSON shape.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// Stays null until first use; MessageBody then fills it from the received body or creates
        /// an empty one for a message being built.
        /// </summary>
        private SvcMgrGetServiceGroupsRequestBody _body = null;

        /// <summary>
        /// Creates an instance of the class from a <see cref="GenericMessage"/>
        /// </summary>
        /// <param name="message">GenericMessage containing the message content</param>
        public SvcMgrGetServiceGroupsRequest(GenericMessage message) : base(message)
        {

        }

        /// <summary>
        /// Constructs a new instance of the message to send.
        /// </summary>
        /// <param name="sendTo">Recipient of the message.</param>
        /// <param name="serviceName">Name of the service used to get the services group list. Can be either the actual process name (without the ".exe" extension) or the service GUID. Using the process name is faster.</param>
        public SvcMgrGetServiceGroupsRequest(string sendTo, string serviceName) : 
            base(Name, "application/json", sendTo)
        {
            // Setting this property forces MessageBody to create the body object, so a freshly
            // built message never serializes a null body.
            ServiceName = serviceName;
        }

        #region Read/write message body properties
        /// <summary>
        /// Name of the service used to get the services group list. Can be either the actual process name (without the ".exe" extension) or the service GUID. Using the process name is faster.
        /// </summary>
        [JsonIgnore]
        public string ServiceName
        {
            // Reading the name from a received message parses the whole body on first access;
            // after that the cached object is used.
            get { return MessageBody.ServiceName; }
            set {  MessageBody.ServiceName = value; }
        }

        /// <summary>
        /// Container that will be serialized to JSON and written to the message body.
        /// </summary>
        [JsonIgnore]
        private SvcMgrGetServiceGroupsRequestBody MessageBody
        {
            get
            {
                // The body is parsed only once per instance. Later changes to BodyString are not
                // seen, and later property sets edit only the cached object.
                if (_body == null)
                {
                    string content = BodyString;
                    // An empty or missing body yields a fresh object with a null ServiceName
                    // instead of a deserialization failure.
                    _body = (string.IsNullOrEmpty(content) ? new SvcMgrGetServiceGroupsRequestBody() : JsonConvert.DeserializeObject<SvcMgrGetServiceGroupsRequestBody>(content, _converters));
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
            // Serializes the cached body object, not BodyString, so values set through properties
            // are what get sent.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        /// <summary>
        /// Creates the binary data for a generic message based on LV JSON format
        /// </summary>
        /// <param name="generic">Generic message</param>
        public static void ToLv(GenericMessage generic)
        {
            // Parses the standard JSON body and writes it back in LabVIEW form. This replaces
            // BodyBytes in place, so calling it twice would parse LabVIEW JSON as standard JSON.
            SvcMgrGetServiceGroupsRequestBody body = JsonConvert.DeserializeObject<SvcMgrGetServiceGroupsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }
        /// <summary>
        /// Creates the binary data for a generic message based on LV JSON format
        /// </summary>
        /// <param name="generic">Generic message</param>
        public static void FromLv(GenericMessage generic)
        {
            // This is the reverse of ToLv: LabVIEW JSON in, standard JSON out. It also replaces
            // BodyBytes in place.
            SvcMgrGetServiceGroupsRequestBody body = JsonConvert.DeserializeObject<SvcMgrGetServiceGroupsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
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
            // The invariant culture keeps log text the same on every machine. A null name formats
            // as an empty value.
            loggingString += string.Format(CultureInfo.InvariantCulture, "ServiceName={0} | ", ServiceName);
            return loggingString;
        }
    }
}
