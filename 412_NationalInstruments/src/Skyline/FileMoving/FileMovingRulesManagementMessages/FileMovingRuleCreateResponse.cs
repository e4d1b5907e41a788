using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using NationalInstruments.Skyline.FileMoving.FileIngestionObjects;
using Newtonsoft.Json.Linq;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.FileMoving.FileMovingRulesManagementMessages
{
    /// <summary>
    /// JSON shape of the create response body; the property names set here are the wire names both
    /// .NET and LabVIEW peers read.
    /// </summary>
    public class FileMovingRuleCreateResponseBody
    {
        #region Rule
        [JsonProperty("rule")]
        public FileMovingRule Rule { get; set; }
        #endregion Rule
    }

    /// <summary>
   /// Represents a message that acknowledges the successful creation of a FileMovingRule.
   /// </summary>

    [Message(Name = Name)]
    public class FileMovingRuleCreateResponse : ResponseMessage
    {
        public const string Name = "FileMovingRuleCreateResponse";
        /// <summary>
        /// Shared by the body getter, serialization and both LabVIEW conversions, so the .NET side
        /// of every conversion uses the same converter set.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Initializes a new instance of the <see cref="FileMovingRuleCreateResponse"/>
        /// class.
        /// </summary>
        /// <param name="message">
        /// A message.  Must be of type FileMovingRuleCreateResponse.
        /// </param>
        public FileMovingRuleCreateResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates a new <see cref="FileMovingRuleCreateResponse"/> from an 
        /// instance of <see cref="IRoutingSource"/> acting as a Connector Service Routing Source 
        /// and some rule.
        /// </summary>
        /// <param name="routingSource">
        /// A Connector Service Routing Source.
        /// </param>
        /// <param name="rule">
        /// A rule.
        /// </param>
        /// <returns/>
        public FileMovingRuleCreateResponse(IRoutingSource routingSource, FileMovingRule rule)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the correlation id lets the requester match this reply to its request;
            // without it the reply reaches the reply-to address but cannot be paired.
            CorrelationId = routingSource.CorrelationId;
            Rule = rule;
        }

        /// <summary>
        /// Creates a new error response <see cref="FileMovingRuleCreateResponse"/> from 
        /// an instance of <see cref="IRoutingSource"/> acting as a Connector 
        /// Service Routing Source and an error.
        /// </summary>
        /// <param name="routingSource">
        /// A Connector Service Routing Source.
        /// </param>
        /// <param name="error">
        /// An error.  If none, use null.
        /// </param>
        /// <returns/>
        public FileMovingRuleCreateResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The error reply keeps the same correlation id as a success reply, so the caller
            // pairs it the same way.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }
        #region Rule
        /// <summary>
        /// Gets or sets the rule.
        /// </summary>
        [JsonIgnore]
        public FileMovingRule Rule
        {
            get => MessageBody.Rule;
            set => MessageBody.Rule = value;
        }
        #endregion Rule
        [JsonIgnore]
        private FileMovingRuleCreateResponseBody MessageBody
        {
            get
            {
                // The body is parsed once on first access and cached; later changes to BodyString
                // are not seen by this instance.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // An empty or null body gives a fresh body with a null Rule instead of a parse
                    // error, which is how the routing-source constructors start from nothing.
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new FileMovingRuleCreateResponseBody()
                        : JsonConvert.DeserializeObject<FileMovingRuleCreateResponseBody>(bodyString, _converters);
                }
                return _body;
            }
        }
        private FileMovingRuleCreateResponseBody _body;
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Always serializes the cached body, so values set through Rule reach the wire even if
            // the body was never parsed from incoming bytes.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converts the body of a message to the LabVIEW compatible JSON format.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            // Reads bytes in the .NET format and rewrites them in place in the LabVIEW format; the
            // message object itself is changed, not copied.
            FileMovingRuleCreateResponseBody newBody = JsonConvert.DeserializeObject<FileMovingRuleCreateResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            // Message was received from .net so make sure it's DT compatible
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(newBody, JsonConverters.LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Inverse of ToLv: the bytes must already be in the LabVIEW format, and after the call
        /// they hold the .NET format.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            FileMovingRuleCreateResponseBody newBody = JsonConvert.DeserializeObject<FileMovingRuleCreateResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            // Message was received from LabVIEW so convert it to the .net format
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(newBody, _converters));
        }

        /// <summary>
        /// Generates a string for the body property for easier logging.
        /// </summary>
        /// <returns>Returns a string describing the body of the message.</returns>
        public string GetBodyLogString()
        {
            string bodyString = string.Empty;
            // Rule is written through its own ToString, so the log shows whatever that override
            // gives, or the type name if none.
            bodyString += String.Format(CultureInfo.InvariantCulture, "Rule={0} | ", Rule);
            return bodyString;
        }

    }
}
