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
    public class TestMonitorDeleteStepsResponseBody
    {
        /// <summary>
        /// Gets or sets the DeleteSteps.
        /// </summary>
        /// <value>
        /// The deleted steps.
        /// </value>
        [JsonProperty("steps")]
        public List<StepResponse> Steps { get; set; }

        /// <summary>
        /// The steps that failed to be deleted.
        /// </summary>
        [JsonProperty("failed")]
        public List<StepDeleteRequest> Failed { get; set; }

        /// <summary>
        /// Geneneric API and operation errors.
        /// </summary>
        [JsonProperty("errors")]
        public ErrorEntry Errors { get; set; }

    }

    /// <summary>
    /// Reply to a delete-steps request, with deleted steps, failed delete requests and API errors.
    /// </summary>
    [Message(Name = Name)]
    public class TestMonitorDeleteStepsResponse : ResponseMessage
    {
        /// <summary>
        /// The name of the message
        /// </summary>
        public const string Name = "TestMonitorDeleteStepsResponse";

        /// <summary>
        /// The converter array
        /// </summary>
        private readonly static JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// The body
        /// </summary>
        private TestMonitorDeleteStepsResponseBody _body;

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorDeleteStepsResponse"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public TestMonitorDeleteStepsResponse(GenericMessage message)
            : base(message)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorDeleteStepsResponse" /> class.
        /// </summary>
        /// <param name="routingSource">The routing source.</param>
        /// <param name="steps">The deleteSteps.</param>
        /// <param name="failed">The steps that failed to be deleted</param>
        /// <param name="errors">The API errors.</param>
        public TestMonitorDeleteStepsResponse(IRoutingSource routingSource, List<StepResponse> steps, List<StepDeleteRequest> failed, ErrorEntry errors)
          : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The correlation id taken from the request ties this reply to it. The reply goes to
            // the request's ReplyTo.
            CorrelationId = routingSource.CorrelationId;
            Steps = steps;
            Failed = failed;
            Errors = errors;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorDeleteStepsResponse"/> class.
        /// </summary>
        /// <param name="routingSource">The routing source.</param>
        /// <param name="error">The error.</param>
        public TestMonitorDeleteStepsResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Only the message-level Error is set, and the body fields stay null.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// Gets the deleted steps.
        /// </summary>
        /// <value>
        /// The DeleteSteps.
        /// </value>
        [JsonIgnore]
        public List<StepResponse> Steps
        {
            // Null unless it was set or present in the received JSON.
            get { return MessageBody.Steps; }
            set { MessageBody.Steps = value; }
        }


        /// <summary>
        /// Gets or sets the list of steps that failed to be deleted
        /// </summary>
        /// <value>
        /// The failed steps.
        /// </value>
        [JsonIgnore]
        public List<StepDeleteRequest> Failed
        {
            // Holds the delete requests that failed, as they were sent.
            get { return MessageBody.Failed; }
            set { MessageBody.Failed = value; }
        }

        /// <summary>
        /// Gets the API errors.
        /// </summary>
        /// <value>
        /// The API errors.
        /// </value>
        [JsonIgnore]
        public ErrorEntry Errors
        {
            // Body-level errors, separate from the message-level Error.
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
        private TestMonitorDeleteStepsResponseBody MessageBody
        {
            get
            {
                // Parsed once and then cached for every later access and for serialization.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // A null or empty body gives an instance whose fields are all null.
                    _body = string.IsNullOrEmpty(bodyString) ? new TestMonitorDeleteStepsResponseBody() : JsonConvert.DeserializeObject<TestMonitorDeleteStepsResponseBody>(bodyString, _converters);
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
            // Writes the cached body. An untouched body is written as an empty object.
            var messageBody = JsonConvert.SerializeObject(MessageBody, _converters);
            return Encoding.UTF8.GetBytes(messageBody);
        }

        /// <summary>
        /// Converts from LabVIEW format to C# compatible
        /// </summary>
        /// <param name="generic">The generic.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Rewrites BodyBytes using the LabVIEW converter. Invalid JSON throws.
            var body = JsonConvert.DeserializeObject<TestMonitorDeleteStepsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts from C# to LabVIEW compatible
        /// </summary>
        /// <param name="generic">The generic.</param>
        public static void FromLv(GenericMessage generic)
        {
            // Rewrites BodyBytes from the LabVIEW form using the default converters.
            var body = JsonConvert.DeserializeObject<TestMonitorDeleteStepsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Gets a string representation of the body
        /// </summary>
        /// <returns></returns>
        public string GetBodyLogString()
        {
            var body = string.Empty;
            // Fields are printed with their ToString, and null is printed as empty.
            body += string.Format(CultureInfo.InvariantCulture, "Steps={0} | ", Steps);
            body += string.Format(CultureInfo.InvariantCulture, "Failed={0} | ", Failed);
            body += string.Format(CultureInfo.InvariantCulture, "Errors={0} | ", Errors);
            return body;
        }
    }
}
