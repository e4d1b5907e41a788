/*
 * Defines the reply to a workflow offer-to-work request. Its body carries a workflow name, a job
 * id, a work step name and string properties. A reply is built either from a received
 * GenericMessage, or for sending from an IRoutingSource whose ReplyTo becomes the routing key and
 * whose CorrelationId is copied over. A second sending constructor sets only an Error and no body
 * fields. As in the request classes, the body is parsed or created lazily and cached. The LabVIEW
 * helpers rewrite raw body bytes, and GetBodyLogString formats the fields for session logs.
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
    public class WorkflowOfferToWorkResponseBody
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
    public class WorkflowOfferToWorkResponse : ResponseMessage
    {
        #region Fields/ Properties

        /// <summary>
        /// Shared by the Message attribute and the base constructor, so the registered type name
        /// matches the name sent.
        /// </summary>
        public const string Name = "WorkflowOfferToWorkResponse";

        /// <summary>
        /// The same converters parse BodyString and serialize the body, keeping the two directions
        /// consistent.
        /// </summary>
        private static readonly JsonConverter[] _converters =
            MessageBase.DefaultConverters;

        private WorkflowOfferToWorkResponseBody _body;

        #endregion

        #region Constructors

        // Construct from Subscribe Message
        public WorkflowOfferToWorkResponse(GenericMessage message) : base(message)
        {
        }

        // Construct with PostMessage (requires routing key (ReplyTo), and CorrelationId)
        public WorkflowOfferToWorkResponse(
          IRoutingSource routingSource,
          string workflowName,
          string jobId,
          string workStepName,
          Dictionary<string, string> properties
        )
          : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the CorrelationId lets the requester match this reply to its request; it is
            // set before the body fields, which go through MessageBody.
            CorrelationId = routingSource.CorrelationId;
            WorkflowName = workflowName;
            JobId = jobId;
            WorkStepName = workStepName;
            Properties = properties;
        }

        // Construct an error message. Has no body
        public WorkflowOfferToWorkResponse(
          IRoutingSource routingSource,
          Error error)
          : base(Name, "application/json", routingSource.ReplyTo)
        {
            // No body property is set here, so MessageBody is not built unless something reads a
            // field later.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        #endregion

        #region GenericProperties

        /// <summary>
        /// JsonIgnore keeps these wrappers out of any JSON produced from the message object; their
        /// values are carried only by the body.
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
        private WorkflowOfferToWorkResponseBody MessageBody
        {
            get
            {
                // The first access either creates an empty body, when BodyString is null or empty,
                // or parses BodyString with the shared converters. Every later access returns that
                // cached object, so BodyString is not read again.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString) ? new WorkflowOfferToWorkResponseBody() : JsonConvert.DeserializeObject<WorkflowOfferToWorkResponseBody>(bodyString, _converters);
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
            var msgObj = JsonConvert.DeserializeObject<WorkflowOfferToWorkResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msgObj, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // Parses the LabVIEW form and writes the default JSON form back into BodyBytes,
            // undoing ToLv.
            var msgObj = JsonConvert.DeserializeObject<WorkflowOfferToWorkResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msgObj, _converters));
        }

        #endregion

        // This function is used when session logging is enabled.
        // This string will be inserted into the log message that uses the properties of the message (i.e. "[->\s-\s{1}(.*)" in {1}).
        public string GetBodyLogString()
        {
            // For example, workflow "W", job "J", step "S" and two properties give "WorkflowName=W
            // | JobId=J | WorkStepName=S | Properties.Count=2 | ". Reading these fields on an
            // error reply builds a body through MessageBody.
            string _logString = string.Empty;
            
            _logString += string.Format(CultureInfo.InvariantCulture, "WorkflowName={0} | ", WorkflowName);
            _logString += string.Format(CultureInfo.InvariantCulture, "JobId={0} | ", JobId);
            _logString += string.Format(CultureInfo.InvariantCulture, "WorkStepName={0} | ", WorkStepName);
            // Properties can be null, for example on an error reply or a body without that
            // field; the count is then left blank.
            _logString += string.Format(CultureInfo.InvariantCulture, "Properties.Count={0} | ", Properties?.Count);
            
            return _logString;
        }
    }
}
