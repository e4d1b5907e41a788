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
    /// JSON shape of the update response body; it holds the rule as it stands after the update.
    /// </summary>
    public class FileMovingRuleUpdateResponseBody
    {
        #region Rule
        [JsonProperty("rule")]
        public FileMovingRule Rule { get; set; }
        #endregion Rule
    }

    /// <summary>
   /// Represents a rule update response.
   /// </summary>

    [Message(Name = Name)]
    public class FileMovingRuleUpdateResponse : ResponseMessage
    {
        public const string Name = "FileMovingRuleUpdateResponse";
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Initializes a new instance of the <see cref="FileMovingRuleUpdateResponse"/>
        /// class.
        /// </summary>
        /// <param name="message">
        /// A message.  Must be of type FileMovingRuleUpdateResponse.
        /// </param>
        public FileMovingRuleUpdateResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates a new <see cref="FileMovingRuleUpdateResponse"/> from an 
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
        public FileMovingRuleUpdateResponse(IRoutingSource routingSource, FileMovingRule rule)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The reply carries the request's correlation id so the caller can match it; the
            // reply-to address comes from the same routing source.
            CorrelationId = routingSource.CorrelationId;
            Rule = rule;
        }

        /// <summary>
        /// Creates a new error response <see cref="FileMovingRuleUpdateResponse"/> from 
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
        public FileMovingRuleUpdateResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The error form leaves Rule null; callers should check Error before reading Rule.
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
        private FileMovingRuleUpdateResponseBody MessageBody
        {
            get
            {
                // Parsed on first access and cached for the lifetime of this instance.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new FileMovingRuleUpdateResponseBody()
                        : JsonConvert.DeserializeObject<FileMovingRuleUpdateResponseBody>(bodyString, _converters);
                }
                return _body;
            }
        }
        private FileMovingRuleUpdateResponseBody _body;
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converts the body of a message to the LabVIEW compatible JSON format.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            // Rewrites the body bytes in place from the .NET form to the LabVIEW form.
            FileMovingRuleUpdateResponseBody newBody = JsonConvert.DeserializeObject<FileMovingRuleUpdateResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            // Message was received from .net so make sure it's DT compatible
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(newBody, JsonConverters.LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Rewrites LabVIEW-form bytes into the .NET form, in place.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            FileMovingRuleUpdateResponseBody newBody = JsonConvert.DeserializeObject<FileMovingRuleUpdateResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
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
            bodyString += String.Format(CultureInfo.InvariantCulture, "Rule={0} | ", Rule);
            return bodyString;
        }

    }
}
