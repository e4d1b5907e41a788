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
    /// JSON body of the delete request. It mirrors the update body, but with delete step entries.
    /// </summary>
    public class TestMonitorDeleteStepsRequestBody
    {
        /// <summary>
        /// Gets or sets the deleteSteps.
        /// </summary>
        /// <value>
        /// A list of steps that should be deleted
        /// </value>
        [JsonProperty("steps")]
        public List<StepDeleteRequest> Steps { get; set; }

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
    /// Request asking the TestMonitor route to delete steps, with the option to update result total
    /// time.
    /// </summary>
    [Message(Name = Name)]
    public class TestMonitorDeleteStepsRequest : RequestMessage
    {
        /// <summary>
        /// The name of the message
        /// </summary>
        public const string Name = "TestMonitorDeleteStepsRequest";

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
        private TestMonitorDeleteStepsRequestBody _body;

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorDeleteStepsRequest"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public TestMonitorDeleteStepsRequest(GenericMessage message)
            : base(message)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorDeleteStepsRequest" /> class.
        /// </summary>
        /// <param name="steps">The list of steps to be deleted.</param>
        /// <param name="updateResultTotalTime">If true, the library will update result total time for any results associated with the deleted steps.</param>
        public TestMonitorDeleteStepsRequest(List<StepDeleteRequest> steps, bool updateResultTotalTime)
          : base(Name, "application/json", RoutingParam)
        {
            // The first assignment creates the body through MessageBody.
            Steps = steps;
            UpdateResultTotalTime = updateResultTotalTime;
        }

        /// <summary>
        /// Gets or sets the steps.
        /// </summary>
        /// <value>
        /// A list of steps to be deleted.
        /// </value>
        [JsonIgnore]
        public List<StepDeleteRequest> Steps
        {
            // On a received message, the first read parses and caches the JSON body.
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
            // False when the JSON leaves the field out.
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
        private TestMonitorDeleteStepsRequestBody MessageBody
        {
            get
            {
                // The cached body is loaded once and used for all later reads, writes and
                // serialization.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // A null or empty body gives a default instance instead of a parse failure.
                    _body = String.IsNullOrEmpty(bodyString) ? new TestMonitorDeleteStepsRequestBody() : JsonConvert.DeserializeObject<TestMonitorDeleteStepsRequestBody>(bodyString, _converters);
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
            // Serializes the cached body with the default converters.
            var messageBody = JsonConvert.SerializeObject(MessageBody, _converters);
            return Encoding.UTF8.GetBytes(messageBody);
        }

        /// <summary>
        /// Converts from LabVIEW format to C# compatible
        /// </summary>
        /// <param name="generic">The generic.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Converts BodyBytes in place into the LabVIEW-converter form.
            var body = JsonConvert.DeserializeObject<TestMonitorDeleteStepsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts from C# to LabVIEW compatible
        /// </summary>
        /// <param name="generic">The generic.</param>
        public static void FromLv(GenericMessage generic)
        {
            // Converts BodyBytes in place from the LabVIEW form back to the default form.
            var body = JsonConvert.DeserializeObject<TestMonitorDeleteStepsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Gets a string representation of the body
        /// </summary>
        /// <returns></returns>
        public string GetBodyLogString()
        {
            var body = string.Empty;
            // The list is printed with its ToString.
            body += string.Format(CultureInfo.InvariantCulture, "Steps={0} | ", Steps);
            body += string.Format(CultureInfo.InvariantCulture, "UpdateResultTotalTime={0} | ", UpdateResultTotalTime);
            return body;
        }
    }
}
