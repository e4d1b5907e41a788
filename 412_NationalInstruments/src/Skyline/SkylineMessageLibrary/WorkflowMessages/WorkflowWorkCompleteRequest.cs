/*
 * Defines the request a node sends when a workflow work step is finished. Its body reports the
 * result, a completion code and output properties, and also says whether the node wants more work,
 * with its capabilities and a timeout. The body is created or parsed once and cached. All typed
 * properties read and write it, and GetMessageBodyAsBytes serializes it with the shared default
 * converters. ToLv and FromLv swap a GenericMessage's raw bytes between the default and LabVIEW
 * JSON forms. GetBodyLogString flattens every field into a single log line.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.WorkflowMessages
{
    public class WorkflowWorkCompleteRequestBody
    {
        [JsonProperty("workflowName")]
        public string WorkflowName { get; set; }

        [JsonProperty("nodeName")]
        public string NodeName { get; set; }

        [JsonProperty("jobId")]
        public string JobId { get; set; }

        [JsonProperty("workStepName")]
        public string WorkStepName { get; set; }

        [JsonProperty("workResult")]
        public WorkResult WorkResult { get; set; }

        /// <summary>
        /// CompletionCode and TimeoutSeconds stay 0 when their keys are absent, because int cannot
        /// be null.
        /// </summary>
        [JsonProperty("completionCode")]
        public int CompletionCode { get; set; }

        /// <summary>
        /// Null rather than empty when outputProperties is missing from the JSON.
        /// </summary>
        [JsonProperty("outputProperties")]
        public Dictionary<string, string> OutputProperties { get; set; }

        /// <summary>
        /// Stays false when the JSON omits wantMoreWork.
        /// </summary>
        [JsonProperty("wantMoreWork")]
        public bool WantMoreWork { get; set; }

        /// <summary>
        /// Null when capabilities is missing from the JSON.
        /// </summary>
        [JsonProperty("capabilities")]
        public List<string> Capabilities { get; set; }
        [JsonProperty("timeoutSeconds")]
        public int TimeoutSeconds { get; set; }
    }

    [Message(Name = Name)]
    public class WorkflowWorkCompleteRequest : RequestMessage
    {
        #region Fields/ Properties

        /// <summary>
        /// Used both as the Message attribute name and as the name given to the base, so
        /// registration and sending agree.
        /// </summary>
        public const string Name = "WorkflowWorkCompleteRequest";
        /// <summary>
        /// Every request from the posting constructor gets this one routing key.
        /// </summary>
        private const string RoutingParam = "Workflow";

        /// <summary>
        /// Parsing in MessageBody and writing in GetMessageBodyAsBytes share this converter set, so
        /// both directions read and write the same JSON form.
        /// </summary>
        private static readonly JsonConverter[] _converters =
            MessageBase.DefaultConverters;

        private WorkflowWorkCompleteRequestBody _body;

        #endregion

        #region Constructors

        /// <summary>
        /// Wraps a received message; its body is parsed only when a property is first used.
        /// </summary>
        public WorkflowWorkCompleteRequest(GenericMessage message) : base(message)
        {
        }

        // Construct with PostMessage (requires routing key)
        public WorkflowWorkCompleteRequest(
          string workflowName,
          string nodeName,
          string jobId,
          string workStepName,
          WorkResult workResult,
          int completionCode,
          Dictionary<string, string> outputProperties,
          bool wantMoreWork,
          List<string> capabilities,
          int timeoutSeconds
        )
          : base(Name, "application/json", RoutingParam)
        {
            // The first assignment creates the body through MessageBody, and the other nine write
            // into that same cached object.
            WorkflowName = workflowName;
            NodeName = nodeName;
            JobId = jobId;
            WorkStepName = workStepName;
            WorkResult = workResult;
            CompletionCode = completionCode;
            OutputProperties = outputProperties;
            WantMoreWork = wantMoreWork;
            Capabilities = capabilities;
            TimeoutSeconds = timeoutSeconds;
        }

        #endregion

        #region GenericProperties

        /// <summary>
        /// JsonIgnore keeps these wrapper properties out of JSON made from the message object
        /// itself; the values travel only in the body.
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
        public WorkResult WorkResult
        {
            get => MessageBody.WorkResult;
            set => MessageBody.WorkResult = value;
        }
        [JsonIgnore]
        public int CompletionCode
        {
            get => MessageBody.CompletionCode;
            set => MessageBody.CompletionCode = value;
        }
        [JsonIgnore]
        public Dictionary<string, string> OutputProperties
        {
            get => MessageBody.OutputProperties;
            set => MessageBody.OutputProperties = value;
        }
        [JsonIgnore]
        public bool WantMoreWork
        {
            get => MessageBody.WantMoreWork;
            set => MessageBody.WantMoreWork = value;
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
        private WorkflowWorkCompleteRequestBody MessageBody
        {
            get
            {
                // A null or empty BodyString yields a fresh body with default values; otherwise
                // the text is parsed once. The cached result serves every later call, so
                // BodyString is not consulted again.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString) ? new WorkflowWorkCompleteRequestBody() : JsonConvert.DeserializeObject<WorkflowWorkCompleteRequestBody>(bodyString, _converters);
                }

                return _body;
            }
        }

        #endregion

        #region Labview Converters

        public static void ToLv(GenericMessage generic)
        {
            // Decodes BodyBytes as UTF-8, parses it with the default converters, and replaces
            // BodyBytes with the LabVIEW serialization of the result.
            var msgObj = JsonConvert.DeserializeObject<WorkflowWorkCompleteRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msgObj, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // The reverse of ToLv: reads the LabVIEW form and stores the default JSON form back in
            // BodyBytes.
            var msgObj = JsonConvert.DeserializeObject<WorkflowWorkCompleteRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msgObj, _converters));
        }

        #endregion

        // This function is used when session logging is enabled.
        // This string will be inserted into the log message that uses the properties of the message (i.e. "[->\s-\s{1}(.*)" in {1}).
        public string GetBodyLogString()
        {
            // Unlike the response classes, a null OutputProperties logs as 0 here, not blank. For
            // example, JobId "J", CompletionCode 0, OutputProperties null, WantMoreWork true,
            // Capabilities ["a","b"] and TimeoutSeconds 60 produce "... JobId=J | ...
            // CompletionCode=0 | OutputProperties.Count=0 | WantMoreWork=True | Capabilities=a, b
            // | TimeoutSeconds=60 | ".
            string _logString = string.Empty;
            
            _logString += string.Format(CultureInfo.InvariantCulture, "WorkflowName={0} | ", WorkflowName);
            _logString += string.Format(CultureInfo.InvariantCulture, "NodeName={0} | ", NodeName);
            _logString += string.Format(CultureInfo.InvariantCulture, "JobId={0} | ", JobId);
            _logString += string.Format(CultureInfo.InvariantCulture, "WorkStepName={0} | ", WorkStepName);
            // WorkResult is printed through its own ToString under the invariant culture.
            _logString += string.Format(CultureInfo.InvariantCulture, "WorkResult={0} | ", WorkResult);
            _logString += string.Format(CultureInfo.InvariantCulture, "CompletionCode={0} | ", CompletionCode);
            // OutputProperties can be null, for example when the JSON did not include it.
            _logString += string.Format(CultureInfo.InvariantCulture, "OutputProperties.Count={0} | ", OutputProperties?.Count ?? 0);
            // A bool prints as "True" or "False".
            _logString += string.Format(CultureInfo.InvariantCulture, "WantMoreWork={0} | ", WantMoreWork);
            // The list is joined with ", ". A null list passes null to Format and an empty list
            // gives an empty string, so both log as "Capabilities= | ".
            _logString += string.Format(CultureInfo.InvariantCulture, "Capabilities={0} | ", Capabilities == null ? null : string.Join(", ", Capabilities));
            _logString += string.Format(CultureInfo.InvariantCulture, "TimeoutSeconds={0} | ", TimeoutSeconds);
            
            return _logString;
        }
    }
}
