/*
 * Defines a workflow request whose JSON body holds a workflow name, a node name and a timeout in
 * seconds. The message keeps one lazily built body object. The typed properties read and write
 * that object, GetMessageBodyAsBytes serializes it, and the first access parses BodyString to
 * create it. Two static helpers rewrite a GenericMessage's raw bytes between the default JSON form
 * and the LabVIEW form, and GetBodyLogString flattens the fields into one line for session logs.
 */
using System.Globalization;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.WorkflowMessages
{
    public class WorkflowOfferToDecideRequestBody
    {
        [JsonProperty("workflowName")]
        public string WorkflowName { get; set; }

        [JsonProperty("nodeName")]
        public string NodeName { get; set; }
        /// <summary>
        /// When the JSON omits timeoutSeconds the value stays 0, because int cannot be null.
        /// </summary>
        [JsonProperty("timeoutSeconds")]
        public int TimeoutSeconds { get; set; }
    }

    [Message(Name = Name)]
    public class WorkflowOfferToDecideRequest : RequestMessage
    {
        #region Fields/ Properties

        /// <summary>
        /// The same constant feeds the Message attribute and the base constructor, so the
        /// registered type and the sent message carry one name.
        /// </summary>
        public const string Name = "WorkflowOfferToDecideRequest";
        /// <summary>
        /// Every request built by the posting constructor gets this one routing key.
        /// </summary>
        private const string RoutingParam = "Workflow";

        /// <summary>
        /// A single shared converter set both parses BodyString and writes the body back, so both
        /// directions agree on the JSON form.
        /// </summary>
        private static readonly JsonConverter[] _converters =
            MessageBase.DefaultConverters;

        private WorkflowOfferToDecideRequestBody _body;

        #endregion

        #region Constructors

        /// <summary>
        /// Wraps a received message; the body is parsed on first property access rather than here.
        /// </summary>
        public WorkflowOfferToDecideRequest(GenericMessage message) : base(message)
        {
        }

        // Construct with PostMessage (requires routing key)
        public WorkflowOfferToDecideRequest(
          string workflowName,
          string nodeName,
          int timeoutSeconds
        )
          : base(Name, "application/json", RoutingParam)
        {
            // Each assignment goes through MessageBody, so the first one creates the body object
            // and the others fill it in.
            WorkflowName = workflowName;
            NodeName = nodeName;
            TimeoutSeconds = timeoutSeconds;
        }

        #endregion

        #region GenericProperties

        [JsonIgnore]
        public string WorkflowName
        {
            get => MessageBody.WorkflowName;
            set => MessageBody.WorkflowName = value;
        }
        [JsonIgnore]
        public string NodeName
        {
            get => MessageBody.NodeName;
            set => MessageBody.NodeName = value;
        }
        [JsonIgnore]
        public int TimeoutSeconds
        {
            get => MessageBody.TimeoutSeconds;
            set => MessageBody.TimeoutSeconds = value;
        }

        #endregion

        #region Body

        // This is only used for generating the response in the Simulator
        // or any other implementation of MessageConsumer that does not use
        // the JSON serialization system.
        protected override byte[] GetMessageBodyAsBytes()
        {
            return System.Text.Encoding
              .UTF8.GetBytes(
                JsonConvert.SerializeObject(MessageBody, _converters));
        }

        [JsonIgnore]
        private WorkflowOfferToDecideRequestBody MessageBody
        {
            get
            {
                // The body is built only once. Later reads and writes use the cached object, so
                // BodyString is not read again, and setter changes stay in this object until
                // GetMessageBodyAsBytes serializes them.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString) ? new WorkflowOfferToDecideRequestBody() : JsonConvert.DeserializeObject<WorkflowOfferToDecideRequestBody>(bodyString, _converters);
                }

                return _body;
            }
        }

        #endregion

        #region Labview Converters

        public static void ToLv(GenericMessage generic)
        {
            // Decodes BodyBytes as UTF-8, parses it with the default converters, and overwrites
            // BodyBytes with the LabVIEW serialization of the same object.
            var msgObj = JsonConvert.DeserializeObject<WorkflowOfferToDecideRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msgObj, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // The reverse of ToLv: parses the LabVIEW form and writes the default JSON form back
            // into the same message.
            var msgObj = JsonConvert.DeserializeObject<WorkflowOfferToDecideRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msgObj, _converters));
        }

        #endregion

        // This function is used when session logging is enabled.
        // This string will be inserted into the log message that uses the properties of the message (i.e. "[->\s-\s{1}(.*)" in {1}).
        public string GetBodyLogString()
        {
            // Reading the properties can trigger the first body parse. For example, WorkflowName
            // "W", NodeName "N" and TimeoutSeconds 30 give "WorkflowName=W | NodeName=N |
            // TimeoutSeconds=30 | ", which ends with a separator; a null name prints as nothing.
            string _logString = string.Empty;
            
            _logString += string.Format(CultureInfo.InvariantCulture, "WorkflowName={0} | ", WorkflowName);
            _logString += string.Format(CultureInfo.InvariantCulture, "NodeName={0} | ", NodeName);
            _logString += string.Format(CultureInfo.InvariantCulture, "TimeoutSeconds={0} | ", TimeoutSeconds);

            return _logString;
        }
    }
}
