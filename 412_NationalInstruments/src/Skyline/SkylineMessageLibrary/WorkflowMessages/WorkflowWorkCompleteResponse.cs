/*
 * Defines the reply to a workflow work-complete request. Its body carries a workflow name, a job
 * id, a work step name and string properties. A reply is built from a received GenericMessage, or
 * for sending from an IRoutingSource whose ReplyTo is the routing key and whose CorrelationId is
 * copied. A separate sending constructor sets only an Error and leaves the body fields untouched.
 * The body is created or parsed lazily and cached, and the LabVIEW helpers and GetBodyLogString
 * work from it in the same way as in the request classes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.WorkflowMessages
{
    public class WorkflowWorkCompleteResponseBody
    {
        [JsonProperty("workflowName")]
        public string WorkflowName { get; set; }

        [JsonProperty("jobId")]
        public string JobId { get; set; }

        [JsonProperty("workStepName")]
        public string WorkStepName { get; set; }

        /// <summary>
        /// Null rather than empty when the JSON has no properties key.
        /// </summary>
        [JsonProperty("properties")]
        public Dictionary<string, string> Properties { get; set; }
    }

    [Message(Name = Name)]
    public class WorkflowWorkCompleteResponse : ResponseMessage
    {
        #region Fields/ Properties

        /// <summary>
        /// Shared by the Message attribute and the base constructor, so the registered type name
        /// and the outgoing name match.
        /// </summary>
        public const string Name = "WorkflowWorkCompleteResponse";

        /// <summary>
        /// One shared converter set parses BodyString and serializes the body, so both directions
        /// agree on the JSON form.
        /// </summary>
        private static readonly JsonConverter[] _converters =
            MessageBase.DefaultConverters;

        private WorkflowWorkCompleteResponseBody _body;

        #endregion

        #region Constructors

        // Construct from Subscribe Message
        public WorkflowWorkCompleteResponse(GenericMessage message) : base(message)
        {
        }

        // Construct with PostMessage (requires routing key (ReplyTo), and CorrelationId)
        public WorkflowWorkCompleteResponse(
          IRoutingSource routingSource,
          string workflowName,
          string jobId,
          string workStepName,
          Dictionary<string, string> properties
        )
          : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The copied CorrelationId is what lets the requester pair this reply with its
            // request.
            CorrelationId = routingSource.CorrelationId;
            WorkflowName = workflowName;
            JobId = jobId;
            WorkStepName = workStepName;
            Properties = properties;
        }

        // Construct an error message. Has no body
        public WorkflowWorkCompleteResponse(
          IRoutingSource routingSource,
          Error error)
          : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        #endregion

        #region GenericProperties

        /// <summary>
        /// JsonIgnore keeps these wrappers out of JSON produced from the message object; the values
        /// are carried only by the body.
        /// </summary>
        [JsonIgnore]
        public string WorkflowName
        {
            get => MessageBody.WorkflowName;
            set => MessageBody.WorkflowName = value;
        }
        [JsonIgnore]
        public string JobId
        {
            get => MessageBody.JobId;
            set => MessageBody.JobId = value;
        }
        [JsonIgnore]
        public string WorkStepName
        {
            get => MessageBody.WorkStepName;
            set => MessageBody.WorkStepName = value;
        }
        [JsonIgnore]
        public Dictionary<string, string> Properties
        {
            get => MessageBody.Properties;
            set => MessageBody.Properties = value;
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
        private WorkflowWorkCompleteResponseBody MessageBody
        {
            get
            {
                // The first call creates an empty body when BodyString is null or empty, or parses
                // it with the shared converters. That object is cached, so later BodyString
                // changes are not seen, and setter changes appear only when GetMessageBodyAsBytes
                // serializes it.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString) ? new WorkflowWorkCompleteResponseBody() : JsonConvert.DeserializeObject<WorkflowWorkCompleteResponseBody>(bodyString, _converters);
                }

                return _body;
            }
        }

        #endregion

        #region Labview Converters

        public static void ToLv(GenericMessage generic)
        {
            // Decodes BodyBytes as UTF-8, parses it with the default converters, and overwrites
            // BodyBytes with the LabVIEW serialization.
            var msgObj = JsonConvert.DeserializeObject<WorkflowWorkCompleteResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msgObj, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // Parses the LabVIEW form and writes the default JSON form back into BodyBytes,
            // undoing ToLv.
            var msgObj = JsonConvert.DeserializeObject<WorkflowWorkCompleteResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msgObj, _converters));
        }

        #endregion

        // This function is used when session logging is enabled.
        // This string will be inserted into the log message that uses the properties of the message (i.e. "[->\s-\s{1}(.*)" in {1}).
        public string GetBodyLogString()
        {
            // For example, workflow "W", job "J", step "S" and three properties give
            // "WorkflowName=W | JobId=J | WorkStepName=S | Properties.Count=3 | ". Reading the
            // fields on an error reply builds the body through MessageBody.
            string _logString = string.Empty;
            
            _logString += string.Format(CultureInfo.InvariantCulture, "WorkflowName={0} | ", WorkflowName);
            _logString += string.Format(CultureInfo.InvariantCulture, "JobId={0} | ", JobId);
            _logString += string.Format(CultureInfo.InvariantCulture, "WorkStepName={0} | ", WorkStepName);
            // Properties may be null, including on error replies; the count is then left empty.
            _logString += string.Format(CultureInfo.InvariantCulture, "Properties.Count={0} | ", Properties?.Count);
            
            return _logString;
        }
    }
}
