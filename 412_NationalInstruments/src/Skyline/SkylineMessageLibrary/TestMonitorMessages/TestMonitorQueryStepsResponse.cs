/*
 * Defines the reply to a steps query. Its JSON body carries a list of step records and a total
 * count, and the message is addressed to the requester's ReplyTo and carries its CorrelationId.
 * Steps and TotalCount both go through a body that is parsed from BodyString once and then reused,
 * and GetMessageBodyAsBytes serializes that cached object. A second constructor carries an Error
 * instead of data. ToLv and FromLv re-encode a GenericMessage's raw bytes between the default
 * converters and LabviewJsonConverter.
 */
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Exceptions;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages
{
    /// <summary>
    /// Wire shape of the reply. JsonProperty fixes the JSON names steps and totalCount, so renaming
    /// the C# members does not change what is sent or parsed.
    /// </summary>
    public class TestMonitorQueryStepsResponseBody
    {
        [JsonProperty("steps")]
        public List<StepResponse> Steps { get; set; }

        [JsonProperty("totalCount")]
        public int TotalCount { get; set; }
    }

    [MessageAttribute(Name = Name)]
    public class TestMonitorQueryStepsResponse : ResponseMessage
    {
        public const string Name = "TestMonitorQueryStepsResponse";

        /// <summary>
        /// _converters holds the defualt JsonConverters for messages.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        private TestMonitorQueryStepsResponseBody _body;

        public TestMonitorQueryStepsResponse(GenericMessage message)
            : base(message)
        { }

        /// <summary>
        /// The steps list is stored by reference, not copied. totalCount is stored as given, and
        /// nothing checks it against steps.Count.
        /// </summary>
        public TestMonitorQueryStepsResponse(IRoutingSource routingSource, List<StepResponse> steps, int totalCount)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Steps = steps;
            TotalCount = totalCount;
        }

        /// <summary>
        /// Only Error is set and the body is left alone. If nothing reads Steps or TotalCount, the
        /// body is first built during serialization, with Steps null and TotalCount 0 when
        /// BodyString is empty.
        /// </summary>
        public TestMonitorQueryStepsResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        [JsonIgnore]
        public List<StepResponse> Steps
        {
            get => MessageBody.Steps;
            set => MessageBody.Steps = value;
        }

        [JsonIgnore]
        public int TotalCount
        {
            get => MessageBody.TotalCount;
            set => MessageBody.TotalCount = value;
        }

        [JsonIgnore]
        private TestMonitorQueryStepsResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    string jsonString = BodyString;
                    // The body is parsed once with the default converters and cached, so repeated
                    // reads of Steps return the same list instance.
                    _body = string.IsNullOrEmpty(jsonString) ? new TestMonitorQueryStepsResponseBody() : JsonConvert.DeserializeObject<TestMonitorQueryStepsResponseBody>(jsonString, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes() => Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));

        /// <summary>
        /// Converts the message body from our json schema to a schema LabVIEW can deserialize
        /// </summary>
        /// <param name="generic">The generic message</param>
        public static void ToLv(GenericMessage generic)
        {
            // The whole body goes through the body type and is written again with
            // LabviewJsonConverter, so the output is that object's serialization rather than the
            // original text.
            string bodyStr = Encoding.UTF8.GetString(generic.BodyBytes);
            var body = JsonConvert.DeserializeObject<TestMonitorQueryStepsResponseBody>(bodyStr, _converters);

            var json = JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(json);
        }

        /// <summary>
        /// Converts the mssage body from the schema LabVIEW generates to the standard message bus schema
        /// </summary>
        /// <param name="generic">The generic message</param>
        public static void FromLv(GenericMessage generic)
        {
            string bodyStr = Encoding.UTF8.GetString(generic.BodyBytes);
            var body = JsonConvert.DeserializeObject<TestMonitorQueryStepsResponseBody>(bodyStr, LabviewJsonConverter.Instance);

            var json = JsonConvert.SerializeObject(body, _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(json);
        }
        public string GetBodyLogString()
        {
            // Steps is a List, and its ToString gives the type name rather than the items, so the
            // log shows no step contents. A null list prints as nothing after "Steps=". TotalCount
            // is formatted with the invariant culture, for example "TotalCount=42 | ".
            return string.Empty
             + string.Format(CultureInfo.InvariantCulture, "Steps={0} | ", Steps)
                    +        string.Format(CultureInfo.InvariantCulture, "TotalCount={0} | ", TotalCount);
        }
    }
}
