using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages
{
    /// <summary>
    /// A response body container
    /// </summary>
    public class TestMonitorUpdateTestStepsResponseBody
    {
        /// <summary>
        /// Gets or sets the steps.
        /// </summary>
        /// <value>
        /// The updated steps.
        /// </value>
        [JsonProperty("steps")]
        public List<StepResponse> Steps { get; set; }

        /// <summary>
        /// Any steps that failed to be updated.
        /// </summary>
        [JsonProperty("failed")]
        public List<StepUpdateRequest> Failed { get; set; }

        /// <summary>
        /// Geneneric API and operation errors.
        /// </summary>
        [JsonProperty("errors")]
        public ErrorEntry Errors { get; set; }

    }

    /// <summary>
    /// Reply to an update-steps request, with updated steps, failed update requests and API errors.
    /// </summary>
    [Message(Name = Name)]
    public class TestMonitorUpdateTestStepsResponse : ResponseMessage
    {
        /// <summary>
        /// The name of the message
        /// </summary>
        public const string Name = "TestMonitorUpdateTestStepsResponse";

        /// <summary>
        /// The converter array
        /// </summary>
        private readonly static JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// The body
        /// </summary>
        private TestMonitorUpdateTestStepsResponseBody _body;

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorUpdateTestStepsResponse"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public TestMonitorUpdateTestStepsResponse(GenericMessage message)
            : base(message)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorUpdateTestStepsResponse" /> class.
        /// </summary>
        /// <param name="routingSource">The routing source.</param>
        /// <param name="steps">The updatedSteps.</param>
        /// <param name="failed">A list of steps that were not able to be updated</param>
        /// <param name="errors">Any API errors</param>
        public TestMonitorUpdateTestStepsResponse(IRoutingSource routingSource, List<StepResponse> steps, List<StepUpdateRequest> failed, ErrorEntry errors)
          : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The correlation id comes from the request so the reply can be matched to it. The
            // reply is addressed to the request's ReplyTo.
            CorrelationId = routingSource.CorrelationId;
            Steps = steps;
            Failed = failed;
            Errors = errors;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorUpdateTestStepsResponse"/> class.
        /// </summary>
        /// <param name="routingSource">The routing source.</param>
        /// <param name="error">The error.</param>
        public TestMonitorUpdateTestStepsResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The error-only reply sets the message Error and leaves the body fields null.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// Gets or sets the UpdatedSteps
        /// </summary>
        /// <value>
        /// The updated steps.
        /// </value>
        [JsonIgnore]
        public List<StepResponse> Steps
        {
            // Null unless it was set or carried in the received JSON.
            get { return MessageBody.Steps; }
            set { MessageBody.Steps = value; }
        }


        /// <summary>
        /// Gets or sets the list of steps that failed to update
        /// </summary>
        /// <value>
        /// The failed steps.
        /// </value>
        [JsonIgnore]
        public List<StepUpdateRequest> Failed
        {
            // Holds the update requests that failed, in their original request form.
            get { return MessageBody.Failed; }
            set { MessageBody.Failed = value; }
        }

        /// <summary>
        /// Gets or sets the API errors.
        /// </summary>
        /// <value>
        /// The API errors.
        /// </value>
        [JsonIgnore]
        public ErrorEntry Errors
        {
            // Body-level errors are separate from the message-level Error.
            get { return MessageBody.Errors; }
            set { MessageBody.Errors = value; }
        }

        /// <summary>
        /// Gets the message body.
        /// </summary>
        /// <value>
        /// The message body.
        /// </value>
        [JsonIgnore]
        private TestMonitorUpdateTestStepsResponseBody MessageBody
        {
            get
            {
                // Parses once and then caches. Changes to BodyString after the first access are
                // not picked up.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // A null or empty body gives an instance with all fields null.
                    _body = string.IsNullOrEmpty(bodyString) ? new TestMonitorUpdateTestStepsResponseBody() : JsonConvert.DeserializeObject<TestMonitorUpdateTestStepsResponseBody>(bodyString, _converters);
                }

                return _body;
            }
        }

        /// <summary>
        /// Gets the message body as bytes
        /// </summary>
        /// <returns>Message body as bytes</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Always writes the cached body. An untouched body is written as an empty object.
            var messageBody = JsonConvert.SerializeObject(MessageBody, _converters);
            return Encoding.UTF8.GetBytes(messageBody);
        }

        /// <summary>
        /// Converts from LabVIEW format to C# compatible
        /// </summary>
        /// <param name="generic">The generic.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Rewrites BodyBytes using the LabVIEW converter. Malformed JSON throws.
            var body = JsonConvert.DeserializeObject<TestMonitorUpdateTestStepsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts from C# to LabVIEW compatible
        /// </summary>
        /// <param name="generic">The generic.</param>
        public static void FromLv(GenericMessage generic)
        {
            // Rewrites BodyBytes from the LabVIEW form using the default converters.
            var body = JsonConvert.DeserializeObject<TestMonitorUpdateTestStepsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Gets a string representation of the body
        /// </summary>
        /// <returns></returns>
        public string GetBodyLogString()
        {
            var body = string.Empty;
            // Values are written with their ToString, and null is written as empty.
            body += string.Format(CultureInfo.InvariantCulture, "Steps={0} | ", Steps);
            body += string.Format(CultureInfo.InvariantCulture, "Failed={0} | ", Failed);
            body += string.Format(CultureInfo.InvariantCulture, "Errors={0} | ", Errors);
            return body;
        }
    }
}
