using System;
using System.Collections.Generic;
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
    /// JSON shape of the list response: one page of rules plus a total count that can exceed the
    /// size of that page.
    /// </summary>
    public class FileMovingRuleListRulesResponseBody
    {
        #region AvailableRules
        [JsonProperty("availableRules")]
        public List<FileMovingRule> AvailableRules { get; set; }
        #endregion AvailableRules

        #region TotalCount
        /// <summary>
        /// TotalCount is set independently of AvailableRules, so with paging the total can be 57
        /// while the list holds only 10 rules.
        /// </summary>
        [JsonProperty("totalCount")]
        public int TotalCount { get; set; }
        #endregion TotalCount
    }

    /// <summary>
   /// Contains available file movement rules.
   /// </summary>

    [Message(Name = Name)]
    public class FileMovingRuleListRulesResponse : ResponseMessage
    {
        public const string Name = "FileMovingRuleListRulesResponse";
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Initializes a new instance of the <see cref="FileMovingRuleListRulesResponse"/>
        /// class.
        /// </summary>
        /// <param name="message">
        /// A message.  Must be of type FileMovingRuleListRulesResponse.
        /// </param>
        public FileMovingRuleListRulesResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates a new <see cref="FileMovingRuleListRulesResponse"/> from an 
        /// instance of <see cref="IRoutingSource"/> acting as a Connector Service Routing Source 
        /// and a list of available rules.
        /// </summary>
        /// <param name="routingSource">
        /// A Connector Service Routing Source.
        /// </param>
        /// <param name="availableRules">
        /// A list of availableRules.
        /// </param>
        /// <param name="totalCount">Total count of rules</param>
        /// <returns/>
        public FileMovingRuleListRulesResponse(IRoutingSource routingSource, List<FileMovingRule> availableRules, int totalCount)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The correlation id is copied so the requester can pair this page with its request.
            CorrelationId = routingSource.CorrelationId;
            AvailableRules = availableRules;
            TotalCount = totalCount;
        }

        /// <summary>
        /// Creates a new error response <see cref="FileMovingRuleListRulesResponse"/> from 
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
        public FileMovingRuleListRulesResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The error form leaves AvailableRules null and TotalCount 0.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }
        #region AvailableRules
        /// <summary>
        /// Gets or sets the list of rules.
        /// </summary>
        [JsonIgnore]
        public List<FileMovingRule> AvailableRules
        {
            get => MessageBody.AvailableRules;
            set => MessageBody.AvailableRules = value;
        }
        #endregion AvailableRules
        #region TotalCount
        /// <summary>
        /// Gets or sets the total count of rules.
        /// </summary>
        [JsonIgnore]
        public int TotalCount
        {
            get => MessageBody.TotalCount;
            set => MessageBody.TotalCount = value;
        }
        #endregion TotalCount
        [JsonIgnore]
        private FileMovingRuleListRulesResponseBody MessageBody
        {
            get
            {
                // Parsed once and cached; later edits go to the cached object.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new FileMovingRuleListRulesResponseBody()
                        : JsonConvert.DeserializeObject<FileMovingRuleListRulesResponseBody>(bodyString, _converters);
                }
                return _body;
            }
        }
        private FileMovingRuleListRulesResponseBody _body;
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converts the body of a message to the LabVIEW compatible JSON format.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            // Converts in place from the .NET format to the LabVIEW format.
            FileMovingRuleListRulesResponseBody newBody = JsonConvert.DeserializeObject<FileMovingRuleListRulesResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            // Message was received from .net so make sure it's DT compatible
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(newBody, JsonConverters.LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // Converts in place from the LabVIEW format to the .NET format.
            FileMovingRuleListRulesResponseBody newBody = JsonConvert.DeserializeObject<FileMovingRuleListRulesResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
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
            // The list is printed through its ToString, so the log shows the type name, not the
            // rules.
            bodyString += String.Format(CultureInfo.InvariantCulture, "AvailableRules={0} | ", AvailableRules); 
            bodyString += String.Format(CultureInfo.InvariantCulture, "TotalCount={0} | ", TotalCount); 
            return bodyString;
        }

    }
}
