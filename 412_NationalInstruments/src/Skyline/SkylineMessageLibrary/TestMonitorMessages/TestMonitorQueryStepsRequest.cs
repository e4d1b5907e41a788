/*
 * Wraps a steps query, made of a query object plus skip and take counts, as a request message
 * routed with the TestMonitor parameter. Query, Skip and Take all read and write one body object.
 * MessageBody builds that object on first use, either by parsing BodyString or, when that string
 * is empty, by creating a new one. GetMessageBodyAsBytes serializes that same cached object when
 * the message is written. ToLv and FromLv are static and work only on a GenericMessage's raw
 * bytes, re-encoding the body between the default converters and LabviewJsonConverter without
 * touching any instance.
 */
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Exceptions;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using Newtonsoft.Json;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages
{
    [MessageAttribute(Name = Name)]
    public class TestMonitorQueryStepsRequest : RequestMessage
    {
        public const string Name = "TestMonitorQueryStepsRequest";

        /// <summary>
        /// Routing parameter for the bus.
        /// </summary>
        private const string RoutingParam = "TestMonitor";

        /// <summary>
        /// _converters holds the defualt JsonConverters for messages.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Cached body. It stays null until MessageBody is first read. After that, every property
        /// access and every serialization uses this one object, so later changes to BodyString are
        /// not seen.
        /// </summary>
        private TestMonitorQueryStepsRequestBody _body;

        public TestMonitorQueryStepsRequest(GenericMessage message)
            : base(message)
        { }

        /// <summary>
        /// Assigning Query first makes MessageBody create the body, so Skip and Take are written to
        /// the same object.
        /// </summary>
        public TestMonitorQueryStepsRequest(StepQuery query, int skip, int take)
            : base(Name, "application/json", RoutingParam)
        {
            Query = query;
            Skip = skip;
            Take = take;
        }

        [JsonIgnore]
        public StepQuery Query
        {
            get => MessageBody.Query;
            set => MessageBody.Query = value;
        }

        [JsonIgnore]
        public int Skip
        {
            get => MessageBody.Skip;
            set => MessageBody.Skip = value;
        }

        [JsonIgnore]
        public int Take
        {
            get => MessageBody.Take;
            set => MessageBody.Take = value;
        }

        [JsonIgnore]
        private TestMonitorQueryStepsRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    string jsonString = BodyString;
                    // A null or empty BodyString gives a new body with Skip and Take at 0.
                    // Otherwise the JSON is parsed once with the default converters and the result
                    // is kept in _body.
                    _body = string.IsNullOrEmpty(jsonString) ? new TestMonitorQueryStepsRequestBody() : JsonConvert.DeserializeObject<TestMonitorQueryStepsRequestBody>(jsonString, _converters);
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
            // BodyBytes is read and then replaced in place, so the caller's GenericMessage is
            // changed. A JSON body of null deserializes to null and is written back as the text
            // null.
            string bodyStr = Encoding.UTF8.GetString(generic.BodyBytes);
            var body = JsonConvert.DeserializeObject<TestMonitorQueryStepsRequestBody>(bodyStr, _converters);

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
            var body = JsonConvert.DeserializeObject<TestMonitorQueryStepsRequestBody>(bodyStr, LabviewJsonConverter.Instance);

            var json = JsonConvert.SerializeObject(body, _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(json);
        }

        public string GetBodyLogString()
        {
            // Every value is read through MessageBody, so logging a received message parses its
            // body. The invariant culture keeps numbers free of local formatting, and each part,
            // including the last, ends with " | ". For example, Skip=20 and Take=10 give "... |
            // Skip=20 | Take=10 | ".
            return string.Empty
             + string.Format(CultureInfo.InvariantCulture, "Query={0} | ", Query)
             + string.Format(CultureInfo.InvariantCulture, "Skip={0} | ", Skip)
                +             string.Format(CultureInfo.InvariantCulture, "Take={0} | ", Take);
        }
    }
}
