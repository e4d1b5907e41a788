/*
 * Wraps a workflow request whose JSON body carries a workflow name, node name, job id, job status,
 * job properties and next step name, routed with the parameter "Workflow". Each typed property
 * forwards to one lazily built WorkflowDecisionMadeRequestBody, which is parsed from BodyString on
 * first access or created empty. GetMessageBodyAsBytes serializes that same object. ToLv and
 * FromLv are the static hooks listed in SkylineMessageLibraryLvConversion; they rewrite a
 * GenericMessage body between the default converter format and the LabVIEW format.
 */
namespace NationalInstruments.Skyline.SkylineMessageLibrary.WorkflowMessages
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;
    using Newtonsoft.Json;

    using NationalInstruments.Skyline.MessageBus;
    using NationalInstruments.Skyline.MessageBus.JsonConverters;

    [Message(Name = "WorkflowDecisionMadeRequest")]
    public class WorkflowDecisionMadeRequest : RequestMessage
    {
        /// <summary>
        /// Passed as the message name to the base constructor and used as this message's key in
        /// SkylineMessageLibraryLvConversion; it matches the Message attribute name above.
        /// </summary>
        public const string Name = "WorkflowDecisionMadeRequest";

        private const string RoutingParam = "Workflow";
        /// <summary>
        /// Cached body shared by all six properties; it stays null until MessageBody is first read.
        /// </summary>
        private WorkflowDecisionMadeRequestBody _body;

        /// <summary>
        /// Wraps a received GenericMessage; the body is parsed on the first property read rather
        /// than here.
        /// </summary>
        public WorkflowDecisionMadeRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Builds an outgoing request; each of the six assignments goes through MessageBody, so the
        /// first creates or parses the body object and the rest fill it.
        /// </summary>
        public WorkflowDecisionMadeRequest(
            string workflowName,
            string nodeName,
            string jobId,
            JobStatus jobStatus,
            Dictionary<string, string> jobProperties,
            string nextStepName
            ) : base(
            Name,
            "application/json",
            RoutingParam)
        {
            this.WorkflowName = workflowName;
            this.NodeName = nodeName;
            this.JobId = jobId;
            this.JobStatus = jobStatus;
            // The dictionary is stored by reference, so changes the caller makes to it afterwards
            // appear in the serialized body.
            this.JobProperties = jobProperties;
            this.NextStepName = nextStepName;
        }

        [JsonIgnore]
        public string WorkflowName
        {
            get
            {
                return this.MessageBody.WorkflowName;
            }

            set
            {
                this.MessageBody.WorkflowName = value;
            }
        }

        [JsonIgnore]
        public string NodeName
        {
            get
            {
                return this.MessageBody.NodeName;
            }

            set
            {
                this.MessageBody.NodeName = value;
            }
        }

        [JsonIgnore]
        public string JobId
        {
            get
            {
                return this.MessageBody.JobId;
            }

            set
            {
                this.MessageBody.JobId = value;
            }
        }

        [JsonIgnore]
        public JobStatus JobStatus
        {
            get
            {
                return this.MessageBody.JobStatus;
            }

            set
            {
                this.MessageBody.JobStatus = value;
            }
        }

        [JsonIgnore]
        public Dictionary<string, string> JobProperties
        {
            get
            {
                return this.MessageBody.JobProperties;
            }

            set
            {
                this.MessageBody.JobProperties = value;
            }
        }

        [JsonIgnore]
        public string NextStepName
        {
            get
            {
                return this.MessageBody.NextStepName;
            }

            set
            {
                this.MessageBody.NextStepName = value;
            }
        }

        [JsonIgnore]
        private WorkflowDecisionMadeRequestBody MessageBody
        {
            get
            {
                // Parsing happens once, so values set through the properties are not lost to a
                // later re-parse of BodyString.
                if (this._body == null)
                {
                    var contents = this.BodyString;
                    // A null or empty BodyString gives a body whose strings and JobProperties are
                    // null and whose JobStatus is the enum's default value; otherwise the JSON is
                    // read with _converters.
                    this._body = string.IsNullOrEmpty(contents) ? new WorkflowDecisionMadeRequestBody() : JsonConvert.DeserializeObject<WorkflowDecisionMadeRequestBody>(contents, _converters);
                }

                return this._body;
            }
        }

        /// <summary>
        /// One converter set is shared by parsing, serializing and ToLv/FromLv, so both directions
        /// use the same format.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Supplies the outgoing body by serializing the cached object, so it reflects every
        /// property set before the call.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.MessageBody, _converters));
        }

        /// <summary>
        /// Reads the UTF-8 body in the default converter format and replaces the bytes in place
        /// with the same body written through LabviewJsonConverter.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<WorkflowDecisionMadeRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes =
                Encoding.UTF8.GetBytes(
                    JsonConvert.SerializeObject(
                        body,
                        LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Inverse of ToLv: parses with LabviewJsonConverter and writes the default converter
        /// format back into the same GenericMessage.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<WorkflowDecisionMadeRequestBody>(
                Encoding.UTF8.GetString(generic.BodyBytes),
                LabviewJsonConverter.Instance);
            generic.BodyBytes =
                Encoding.UTF8.GetBytes(
                    JsonConvert.SerializeObject(
                        body,
                        _converters));
        }

        /// <summary>
        /// Logs an empty JobProperties.Count if JobProperties is null.
        /// </summary>
        public string GetBodyLogString()
        {
            var logString = string.Empty;
            // Each field becomes "Key=value | " in a fixed order. For example, WorkflowName "wf",
            // JobId "7" and two job properties produce segments such as "WorkflowName=wf | ",
            // "JobId=7 | " and "JobProperties.Count=2 | ". The invariant-culture ToString calls
            // return the already formatted strings unchanged.
            logString +=
                $"{$"WorkflowName={this.WorkflowName} | ".ToString(CultureInfo.InvariantCulture)}{$"NodeName={this.NodeName} | ".ToString(CultureInfo.InvariantCulture)}{$"JobId={this.JobId} | ".ToString(CultureInfo.InvariantCulture)}{$"JobStatus={this.JobStatus} | ".ToString(CultureInfo.InvariantCulture)}{$"JobProperties.Count={this.JobProperties?.Count} | ".ToString(CultureInfo.InvariantCulture)}{$"NextStepName={this.NextStepName} | ".ToString(CultureInfo.InvariantCulture)}";
            return logString;
        }
    }
}
