using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages
{
    /// <summary>
    /// JSON body of the update request. The property names set here must match what the receiving
    /// service reads.
    /// </summary>
    public class TestMonitorUpdateTestStepsRequestBody
    {
        /// <summary>
        /// Gets or sets the updateSteps.
        /// </summary>
        /// <value>
        /// A list of steps that should be updated
        /// </value>
        [JsonProperty("steps")]
        public List<StepUpdateRequest> Steps { get; set; }

        /// <summary>
        /// Gets or sets true if the test monitor should update the total result time.
        /// </summary>
        /// <value>
        /// Updates the total result time if set to true.
        /// </value>
        [JsonProperty("updateResultTotalTime")]
        public bool UpdateResultTotalTime { get; set; }
    }

    /// <summary>
    /// Request asking the TestMonitor route to update existing steps, with the option to update
    /// result total time.
    /// </summary>
    [Message(Name = Name)]
    public class TestMonitorUpdateTestStepsRequest : RequestMessage
    {
        /// <summary>
        /// The name of the message
        /// </summary>
        public const string Name = "TestMonitorUpdateTestStepsRequest";

        /// <summary>
        /// The converter array
        /// </summary>
        private readonly static JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// The routing parameter
        /// </summary>
        private const string RoutingParam = "TestMonitor";

        /// <summary>
        /// The body
        /// </summary>
        private TestMonitorUpdateTestStepsRequestBody _body;

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorUpdateTestStepsRequest"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public TestMonitorUpdateTestStepsRequest(GenericMessage message)
            : base(message)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorUpdateTestStepsRequest" /> class.
        /// </summary>
        /// <param name="steps">The list of steps to be updated.</param>
        /// <param name="updateResultTotalTime">If true, the library will update result total time for any results associated with updated steps.</param>
        public TestMonitorUpdateTestStepsRequest(List<StepUpdateRequest> steps, bool updateResultTotalTime)
          : base(Name, "application/json", RoutingParam)
        {
            // Goes through MessageBody, which creates the body object on first use.
            Steps = steps;
            UpdateResultTotalTime = updateResultTotalTime;
        }

        /// <summary>
        /// Gets or sets the steps.
        /// </summary>
        /// <value>
        /// The steps to be updated.
        /// </value>
        [JsonIgnore]
        public List<StepUpdateRequest> Steps
        {
            // On a received message, the first read parses the JSON body and caches it.
            get { return MessageBody.Steps; }
            set { MessageBody.Steps = value; }
        }

        /// <summary>
        /// If the testMonitor should update the result corresponding to each step in the request.
        /// If ommitted, default value is false. 
        /// </summary>
        [JsonIgnore]
        public bool UpdateResultTotalTime
        {
            // If the JSON omits updateResultTotalTime, this is false.
            get { return MessageBody.UpdateResultTotalTime; }
            set { MessageBody.UpdateResultTotalTime = value; }
        }

        /// <summary>
        /// Gets the message body.
        /// </summary>
        /// <value>
        /// The message body.
        /// </value>
        [JsonIgnore]
        private TestMonitorUpdateTestStepsRequestBody MessageBody
        {
            get
            {
                // The body is loaded only once. After that, the cached object is the only source
                // of truth for reads and for serialization.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // A null or empty body yields a default instance rather than an exception.
                    _body = String.IsNullOrEmpty(bodyString) ? new TestMonitorUpdateTestStepsRequestBody() : JsonConvert.DeserializeObject<TestMonitorUpdateTestStepsRequestBody>(bodyString, _converters);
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
            // Serializes the cached body, so edits made through the setters are included.
            var messageBody = JsonConvert.SerializeObject(MessageBody, _converters);
            return Encoding.UTF8.GetBytes(messageBody);
        }

        /// <summary>
        /// Converts from LabVIEW format to C# compatible
        /// </summary>
        /// <param name="generic">The generic.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Converts the bytes in place, from default-converter JSON to LabVIEW-converter JSON.
            var body = JsonConvert.DeserializeObject<TestMonitorUpdateTestStepsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts from C# to LabVIEW compatible
        /// </summary>
        /// <param name="generic">The generic.</param>
        public static void FromLv(GenericMessage generic)
        {
            // Converts the bytes in place, from LabVIEW-converter JSON back to default-converter
            // JSON.
            var body = JsonConvert.DeserializeObject<TestMonitorUpdateTestStepsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Gets a string representation of the body
        /// </summary>
        /// <returns></returns>
        public string GetBodyLogString()
        {
            var body = string.Empty;
            // The list is printed with its ToString, not element by element.
            body += string.Format(CultureInfo.InvariantCulture, "Steps={0} | ", Steps);
            body += string.Format(CultureInfo.InvariantCulture, "UpdateResultTotalTime={0} | ", UpdateResultTotalTime);
            return body;
        }
    }
}
