namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;
    using Newtonsoft.Json;
    using NationalInstruments.Skyline.MessageBus;
    using System.ComponentModel.Composition;
    using NationalInstruments.Skyline.MessageBus.Interfaces;
    using NationalInstruments.Skyline.MessageBus.JsonConverters;
    using NationalInstruments.SystemsManagement.MessageObjects;


    /// <summary>
    /// Body class for the SystemsManagementActivateMinionsResponse message
    /// </summary>
    public class SystemsManagementActivateMinionsResponseBody
    {
        /// <summary>
        /// HTTP Status code for action denoting success or failure of the Activation    
        /// </summary>
        [JsonProperty("status_code")]
        public int StatusCode  { get; set; }
        /// <summary>
        /// List of Minion Id, Status codes for the individual minion ids that were used to activate
        /// </summary>
        [JsonProperty("results")]
        public List<MinionActivationResult> Results  { get; set; }
    }

    /// <summary>
    /// Message that is used to report results of SystemsManagementActivateMinionsRequest
    /// </summary>
    [Message(Name = Name)]
    public class SystemsManagementActivateMinionsResponse : ResponseMessage
    {
        /// <summary>
        /// Name of the message
        /// </summary>
        public const string Name = "SystemsManagementActivateMinionsResponse";

        /// <summary>
        /// Shares the bus default converters so the reply is written in the same JSON form as the
        /// request.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        
        /// <summary>
        /// Null until first read; a reply built with an Error never touches it unless a property is
        /// read later.
        /// </summary>
        private SystemsManagementActivateMinionsResponseBody _body;

        /// <summary>
        /// Create SystemsManagementActivateMinionsResponse from a generic message
        /// </summary>
        /// <param name="message">The message to convert</param>
        public SystemsManagementActivateMinionsResponse(GenericMessage message) :
            base(message)
        {
        }

        /// <summary>
        /// Create SystemsManagementActivateMinionsResponse message
        /// </summary>
        /// <param name="routingSource">Routing source of current message</param>
        /// <param name="statusCode"> Overall status code of activation request</param>
        /// <param name="results">List of Minion Id status code pairs</param>
        public SystemsManagementActivateMinionsResponse(IRoutingSource routingSource, int statusCode, List<MinionActivationResult> results) :
            base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the correlation ID lets the requester match this reply to its activation
            // request.
            CorrelationId = routingSource.CorrelationId;
            StatusCode = statusCode;
            Results = results;
        }
        
        /// <summary>
        /// Create SystemsManagementActivateMinionsResponse message
        /// </summary>
        /// <param name="routingSource">Routing source of current message</param>
        /// <param name="error">Error from the activation request</param>
        public SystemsManagementActivateMinionsResponse(IRoutingSource routingSource, Error error) :
            base(Name, "application/json", routingSource.ReplyTo)
        {
            // Only Error is set; StatusCode and Results keep their defaults, 0 and null, in this
            // reply.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// HTTP Status code for action denoting success or failure of the Activation    
        /// </summary>
        [JsonIgnore]
        public int StatusCode
        {
            get { return MessageBody.StatusCode; }
            set { MessageBody.StatusCode = value; }
        }

        /// <summary>
        /// List of Minion Id, Status codes for the individual minion ids that were used to activate
        /// </summary>
        [JsonIgnore]
        public List<MinionActivationResult> Results
        {
            get { return MessageBody.Results; }
            set { MessageBody.Results = value; }
        }

        /// <summary>
        /// JsonIgnore keeps the wrapper from serializing this property; GetMessageBodyAsBytes
        /// writes the body.
        /// </summary>
        [JsonIgnore]
        private SystemsManagementActivateMinionsResponseBody MessageBody
        {
            get
            {
                // Parsed once from BodyString and cached; later edits go to the cached object
                // only.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // An empty body gives StatusCode 0 and Results null, the same as an error
                    // reply.
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new SystemsManagementActivateMinionsResponseBody()
                        : JsonConvert.DeserializeObject<SystemsManagementActivateMinionsResponseBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <inheritdoc/>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Even an error reply sends a body, serialized from the cached or freshly created
            // default object.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Allows a message instance to be transfered from Json C# to Json LabVIEW.
        /// </summary>
        /// <param name="generic">Target message.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Converts the reply bytes in place from standard JSON to the LabVIEW form.
            var obj = JsonConvert.DeserializeObject<SystemsManagementActivateMinionsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Allows a message instance to be transfered from Json LabVIEW to Json C#.
        /// </summary>
        /// <param name="generic">Target message.</param>
        public static void FromLv(GenericMessage generic)
        {
            // Converts the reply bytes in place from the LabVIEW form back to standard JSON.
            var obj = JsonConvert.DeserializeObject<SystemsManagementActivateMinionsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, _converters));
        }

        /// <inheritdoc/>
        public string GetBodyLogString()
        {
            // Results is formatted with its ToString, so the log shows the list type and not each
            // result.
            var bodyString =
                String.Empty +
                string.Format(CultureInfo.InvariantCulture, "StatusCode={0} | ", StatusCode) +
                string.Format(CultureInfo.InvariantCulture, "Results={0} | ", Results);
            return bodyString;
        }
    }
}
