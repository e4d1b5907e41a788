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
    public class TestMonitorCreateTestStepsResponseBody
    {
        /// <summary>
        /// Gets or sets the steps.
        /// </summary>
        /// <value>
        /// The created steps.
        /// </value>
        [JsonProperty("steps")]
        public List<StepResponse> Steps { get; set; }

        /// <summary>
        /// Any steps for which creation failed.
        /// </summary>
        [JsonProperty("failed")]
        public List<StepCreateRequest> Failed { get; set; }

        /// <summary>
        /// Geneneric API and operation errors.
        /// </summary>
        [JsonProperty("errors")]
        public ErrorEntry Errors { get; set; }        
    }

    /// <summary>
    /// Reply to a create-steps request. It carries the created steps, the requests that failed, and
    /// API errors, all inside one JSON body.
    /// </summary>
    [Message(Name = Name)]
    public class TestMonitorCreateTestStepsResponse : ResponseMessage
    {
        /// <summary>
        /// The name of the message
        /// </summary>
        public const string Name = "TestMonitorCreateTestStepsResponse";

        /// <summary>
        /// The converter array
        /// </summary>
        private readonly static JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// The body
        /// </summary>
        private TestMonitorCreateTestStepsResponseBody _body;

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorCreateTestStepsResponse"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public TestMonitorCreateTestStepsResponse(GenericMessage message)
            : base(message)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorCreateTestStepsResponse" /> class.
        /// </summary>
        /// <param name="routingSource">The routing source.</param>
        /// <param name="steps">The created steps.</param>
        /// <param name="failed">The steps that were not able to be created.</param>
        /// <param name="errors">The API errors.</param>
        public TestMonitorCreateTestStepsResponse(IRoutingSource routingSource, List<StepResponse> steps, List<StepCreateRequest> failed, ErrorEntry errors)
          : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the correlation id from the request lets the sender match this reply to its
            // request. The reply address comes from the same source.
            CorrelationId = routingSource.CorrelationId;
            Steps = steps;
            Failed = failed;
            Errors = errors;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorCreateTestStepsResponse"/> class.
        /// </summary>
        /// <param name="routingSource">The routing source.</param>
        /// <param name="error">The error.</param>
        public TestMonitorCreateTestStepsResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // This overload sets only the message-level Error. Steps, Failed and Errors stay
            // unset, so the body stays empty unless it is read later.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }
        
        /// <summary>
        /// Gets or sets the created steps.
        /// </summary>
        /// <value>
        /// A list of steps that were created
        /// </value>
        [JsonIgnore]
        public List<StepResponse> Steps
        {
            // Null unless it was set or present in the received JSON.
            get { return MessageBody.Steps; }
            set { MessageBody.Steps = value; }
        }

        /// <summary>
        /// Gets or sets the failed steps.
        /// </summary>
        /// <value>
        /// A list of steps that were not able tobe created
        /// </value>
        [JsonIgnore]
        public List<StepCreateRequest> Failed
        {
            // Failed holds the original create requests, not responses, so the caller can resend
            // them unchanged.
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
            // This is separate from the message-level Error set by the error-only constructor.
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
        private TestMonitorCreateTestStepsResponseBody MessageBody
        {
            get
            {
                // The body is parsed once and cached. From then on, the getters and setters work
                // on this same object.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // A null or empty body gives an empty instance whose lists and Errors are
                    // null.
                    _body = string.IsNullOrEmpty(bodyString) ? new TestMonitorCreateTestStepsResponseBody() : JsonConvert.DeserializeObject<TestMonitorCreateTestStepsResponseBody>(bodyString, _converters);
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
            // Writes the cached body with the default converters. If the body was never touched,
            // this creates and writes an empty object.
            var messageBody = JsonConvert.SerializeObject(MessageBody, _converters);
            return Encoding.UTF8.GetBytes(messageBody);
        }

        /// <summary>
        /// Converts from LabVIEW format to C# compatible
        /// </summary>
        /// <param name="generic">The generic.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Replaces BodyBytes with the LabVIEW-converter form. Input that is not valid JSON
            // throws.
            var body = JsonConvert.DeserializeObject<TestMonitorCreateTestStepsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts from C# to LabVIEW compatible
        /// </summary>
        /// <param name="generic">The generic.</param>
        public static void FromLv(GenericMessage generic)
        {
            // Parses with the LabVIEW converter and writes with the default converters, the
            // opposite direction to ToLv.
            var body = JsonConvert.DeserializeObject<TestMonitorCreateTestStepsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Gets a string representation of the body
        /// </summary>
        /// <returns></returns>
        public string GetBodyLogString()
        {
            var body = string.Empty;
            // Lists and Errors are printed with their ToString, and a null value prints as empty.
            body += string.Format(CultureInfo.InvariantCulture, "Steps={0} | ", Steps);
            body += string.Format(CultureInfo.InvariantCulture, "Failed={0} | ", Failed);
            body += string.Format(CultureInfo.InvariantCulture, "Errors={0} | ", Errors);
            return body;
        }
    }
}
