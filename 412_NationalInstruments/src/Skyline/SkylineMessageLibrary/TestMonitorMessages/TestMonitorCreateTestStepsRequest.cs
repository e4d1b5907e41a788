using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages
{
    /// <summary>
    /// Request asking the TestMonitor route to create steps. Its body is held as a typed object,
    /// read lazily from the incoming JSON.
    /// </summary>
    [Message(Name = Name)]
    public class TestMonitorCreateTestStepsRequest : RequestMessage
    {
        /// <summary>
        /// The name of the message
        /// </summary>
        public const string Name = "TestMonitorCreateTestStepsRequest";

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
        private TestMonitorCreateTestStepsRequestBody _body;

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorCreateTestStepsRequest"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public TestMonitorCreateTestStepsRequest(GenericMessage message)
            : base(message)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorCreateTestStepsRequest" /> class.
        /// </summary>
        /// <param name="steps">The steps.</param>
        /// <param name="updateResultTotalTime">If true, then the total test time in the associated results will be updated by the library.</param>
        public TestMonitorCreateTestStepsRequest(List<StepCreateRequest> steps, bool updateResultTotalTime)
          : base(Name, "application/json", RoutingParam)
        {
            // Each assignment goes through MessageBody, so the first one builds or loads the body
            // before storing into it.
            Steps = steps;
            UpdateResultTotalTime = updateResultTotalTime;
        }

        /// <summary>
        /// Gets or sets the steps.
        /// </summary>
        /// <value>
        /// The steps to be created.
        /// </value>
        [JsonIgnore]
        public List<StepCreateRequest> Steps
        {
            // Reads MessageBody, so the first get on a received message parses the whole JSON
            // body.
            get { return MessageBody.Steps; }
            set { MessageBody.Steps = value; }
        }

        /// <summary>
        /// Indicates if the library should update the result total time that corresponds to each step in the request.
        /// If ommitted, default value is false.
        /// </summary>
        [JsonIgnore]
        public bool UpdateResultTotalTime
        {
            // A body without this field leaves it false, the default for bool.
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
        private TestMonitorCreateTestStepsRequestBody MessageBody
        {
            // The first access caches the body. Later changes to BodyString are not seen, and
            // serialization writes out only the cached object.
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // A null or empty body gives a fresh instance with null Steps and a false
                    // flag, instead of a parse error.
                    _body = String.IsNullOrEmpty(bodyString) ? new TestMonitorCreateTestStepsRequestBody() : JsonConvert.DeserializeObject<TestMonitorCreateTestStepsRequestBody>(bodyString, _converters);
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
            // Serializes the cached body, so property edits made after construction are what go on
            // the wire.
            var messageBody = JsonConvert.SerializeObject(MessageBody, _converters);
            return Encoding.UTF8.GetBytes(messageBody);
        }

        /// <summary>
        /// Converts from LabVIEW format to C# compatible
        /// </summary>
        /// <param name="generic">The generic.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Parses with the default converters and writes back with the LabVIEW converter,
            // replacing BodyBytes in place. A body that is not valid JSON throws here.
            var body = JsonConvert.DeserializeObject<TestMonitorCreateTestStepsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts from C# to LabVIEW compatible
        /// </summary>
        /// <param name="generic">The generic.</param>
        public static void FromLv(GenericMessage generic)
        {
            // The reverse of ToLv: it parses with the LabVIEW converter and writes back with the
            // default converters. Calling it twice in a row re-parses already converted bytes.
            var body = JsonConvert.DeserializeObject<TestMonitorCreateTestStepsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Gets a string representation of the body
        /// </summary>
        /// <returns></returns>
        public string GetBodyLogString()
        {
            var body = string.Empty;
            // Steps is formatted with the list's own ToString, not item by item.
            body += string.Format(CultureInfo.InvariantCulture, "Steps={0} | ", Steps);
            body += string.Format(CultureInfo.InvariantCulture, "UpdateResultTotalTime={0} | ", UpdateResultTotalTime);
            return body;
        }
    }
}
