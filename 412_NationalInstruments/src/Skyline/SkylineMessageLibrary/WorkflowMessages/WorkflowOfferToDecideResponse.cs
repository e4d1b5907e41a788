/*
 * Builds and reads the reply to an offer-to-decide request, which carries a workflow name, job id,
 * job properties and current step name as JSON. Outgoing instances take ReplyTo and CorrelationId
 * from an IRoutingSource; received ones wrap a GenericMessage whose body is parsed on first
 * property access. All four properties share one cached WorkflowOfferToDecideResponseBody, and
 * GetMessageBodyAsBytes serializes it with the default converters. The static ToLv and FromLv
 * rewrite a raw body to and from the LabVIEW converter format.
 */
namespace NationalInstruments.Skyline.SkylineMessageLibrary.WorkflowMessages
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;

    using Newtonsoft.Json;

    using NationalInstruments.Skyline.MessageBus;
    using NationalInstruments.Skyline.MessageBus.Interfaces;
    using NationalInstruments.Skyline.MessageBus.JsonConverters;

    [Message(Name = "WorkflowOfferToDecideResponse")]
    public class WorkflowOfferToDecideResponse : ResponseMessage
    {
        /// <summary>
        /// Passed as the message name to the base constructors and used as the key in
        /// SkylineMessageLibraryLvConversion; it matches the Message attribute name above.
        /// </summary>
        public const string Name = "WorkflowOfferToDecideResponse";

        /// <summary>
        /// Cached body shared by all four properties; it stays null until MessageBody is first
        /// read.
        /// </summary>
        private WorkflowOfferToDecideResponseBody _body;

        /// <summary>
        /// Wraps a received GenericMessage; the body is parsed lazily on the first property read.
        /// </summary>
        public WorkflowOfferToDecideResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Unlike the request, this has no fixed routing parameter: the destination is the routing
        /// source's ReplyTo.
        /// </summary>
        public WorkflowOfferToDecideResponse(
            IRoutingSource routingSource,
            string workflowName,
            string jobId,
            Dictionary<string, string> jobProperties,
            string currentStepName) : base(
            Name,
            "application/json",
            routingSource.ReplyTo)
        {
            // Copying the source's CorrelationId gives the reply the same id as the message it
            // answers; the four body assignments then go through MessageBody.
            this.CorrelationId = routingSource.CorrelationId;
            this.WorkflowName = workflowName;
            this.JobId = jobId;
            // Stored by reference, so changes the caller makes to the dictionary afterwards appear
            // in the serialized body.
            this.JobProperties = jobProperties;
            this.CurrentStepName = currentStepName;
        }

        /// <summary>
        /// Builds an error reply. The body fields stay unset, so GetBodyLogString logs an empty
        /// JobProperties.Count for this instance.
        /// </summary>
        public WorkflowOfferToDecideResponse(IRoutingSource routingSource, Error error) : base(
            Name,
            "application/json",
            routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            this.Error = error;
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
        public string CurrentStepName
        {
            get
            {
                return this.MessageBody.CurrentStepName;
            }

            set
            {
                this.MessageBody.CurrentStepName = value;
            }
        }

        [JsonIgnore]
        private WorkflowOfferToDecideResponseBody MessageBody
        {
            get
            {
                // Parsing happens once, so values set through the properties survive later reads.
                if (this._body == null)
                {
                    var contents = this.BodyString;
                    // A null or empty BodyString gives a body with all four fields null; otherwise
                    // the JSON is read with _converters.
                    this._body = string.IsNullOrEmpty(contents) ? new WorkflowOfferToDecideResponseBody() : JsonConvert.DeserializeObject<WorkflowOfferToDecideResponseBody>(contents, _converters);
                }

                return this._body;
            }
        }

        /// <summary>
        /// One converter set is shared by parsing, serializing and ToLv/FromLv.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Serializes through MessageBody, so it parses or creates the body here if nothing has
        /// read it yet; fields never set are written as null.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.MessageBody, _converters));
        }

        /// <summary>
        /// Reads the UTF-8 body in the default converter format and replaces the bytes in place
        /// with the LabviewJsonConverter form.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<WorkflowOfferToDecideResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes =
                Encoding.UTF8.GetBytes(
                    JsonConvert.SerializeObject(
                        body,
                        LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Inverse of ToLv: parses the LabVIEW form and writes the default converter format back
        /// into the same GenericMessage.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<WorkflowOfferToDecideResponseBody>(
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
            // For example, WorkflowName "wf", JobId "7", two properties and CurrentStepName "s"
            // give "WorkflowName=wf | JobId=7 | JobProperties.Count=2 | CurrentStepName=s | ". The
            // invariant-culture ToString calls leave the already formatted strings unchanged.
            logString +=
                $"{$"WorkflowName={this.WorkflowName} | ".ToString(CultureInfo.InvariantCulture)}{$"JobId={this.JobId} | ".ToString(CultureInfo.InvariantCulture)}{$"JobProperties.Count={this.JobProperties?.Count} | ".ToString(CultureInfo.InvariantCulture)}{$"CurrentStepName={this.CurrentStepName} | ".ToString(CultureInfo.InvariantCulture)}";
            return logString;
        }
    }
}
