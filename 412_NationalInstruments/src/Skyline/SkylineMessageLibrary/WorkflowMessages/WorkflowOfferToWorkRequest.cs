/*
 * Defines a workflow request that carries a workflow name, a node name, a list of capability
 * strings and a timeout in seconds. Its body is created or parsed lazily on first access and
 * cached. The typed properties are views onto that cached body, and GetMessageBodyAsBytes
 * serializes it with the shared default converters. ToLv and FromLv convert a GenericMessage's raw
 * body bytes between the default JSON form and the LabVIEW form in place, and GetBodyLogString
 * builds one log line from the fields.
 */
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.WorkflowMessages
{
    [Message(Name = Name)]
    public class WorkflowOfferToWorkRequest : RequestMessage
    {
        #region Fields/ Properties

        /// <summary>
        /// The same constant is used by the Message attribute and passed to the base, so the
        /// registered type and the outgoing name match.
        /// </summary>
        public const string Name = "WorkflowOfferToWorkRequest";
        /// <summary>
        /// Every request from the posting constructor gets this one routing key.
        /// </summary>
        private const string RoutingParam = "Workflow";

        /// <summary>
        /// Parsing in MessageBody and writing in GetMessageBodyAsBytes share these converters, so a
        /// body written here parses back the same way.
        /// </summary>
        private static readonly JsonConverter[] _converters =
            MessageBase.DefaultConverters;

        private WorkflowOfferToWorkRequestBody _body;

        #endregion

        #region Constructors

        /// <summary>
        /// Wraps a received message without parsing it; parsing waits until a property is first
        /// read or written.
        /// </summary>
        public WorkflowOfferToWorkRequest(GenericMessage message) : base(message)
        {
        }

        // Construct with PostMessage (requires routing key)
        public WorkflowOfferToWorkRequest(
          string workflowName,
          string nodeName,
          List<string> capabilities,
          int timeoutSeconds
        )
          : base(Name, "application/json", RoutingParam)
        {
            // The first assignment creates the body through MessageBody, and each later one writes
            // into that same object.
            WorkflowName = workflowName;
            NodeName = nodeName;
            Capabilities = capabilities;
            TimeoutSeconds = timeoutSeconds;
        }

        #endregion

        #region GenericProperties

        /// <summary>
        /// JsonIgnore keeps these wrapper properties out of JSON made from the message object, so
        /// the values travel only inside the body.
        /// </summary>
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
        public List<string> Capabilities
        {
            get => MessageBody.Capabilities;
            set => MessageBody.Capabilities = value;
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
        private WorkflowOfferToWorkRequestBody MessageBody
        {
            get
            {
                // When BodyString is null or empty, a fresh body is created so the posting
                // constructor can fill it. Otherwise the text is parsed once, and that object is
                // reused from then on.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString) ? new WorkflowOfferToWorkRequestBody() : JsonConvert.DeserializeObject<WorkflowOfferToWorkRequestBody>(bodyString, _converters);
                }

                return _body;
            }
        }

        #endregion

        #region Labview Converters

        public static void ToLv(GenericMessage generic)
        {
            // Decodes BodyBytes as UTF-8, parses it with the default converters, and replaces
            // BodyBytes with the LabVIEW serialization.
            var msgObj = JsonConvert.DeserializeObject<WorkflowOfferToWorkRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msgObj, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // Parses the LabVIEW form and writes the default JSON form back into BodyBytes,
            // undoing ToLv.
            var msgObj = JsonConvert.DeserializeObject<WorkflowOfferToWorkRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msgObj, _converters));
        }

        #endregion

        // This function is used when session logging is enabled.
        // This string will be inserted into the log message that uses the properties of the message (i.e. "[->\s-\s{1}(.*)" in {1}).
        public string GetBodyLogString()
        {
            // Each field is appended as Name=value followed by " | ", in the order workflow, node,
            // capabilities and timeout, so the string always ends with a separator. Reading the
            // properties may trigger the first body parse.
            string _logString = string.Empty;
            
            _logString += string.Format(CultureInfo.InvariantCulture, "WorkflowName={0} | ", WorkflowName);
            _logString += string.Format(CultureInfo.InvariantCulture, "NodeName={0} | ", NodeName);
            _logString += string.Format(CultureInfo.InvariantCulture, "Capabilities={0} | ", Capabilities);
            _logString += string.Format(CultureInfo.InvariantCulture, "TimeoutSeconds={0} | ", TimeoutSeconds);
            
            return _logString;
        }
    }
}
