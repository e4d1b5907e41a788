/*
 * Defines the reply to the continuation-token steps query. The body holds a list of step records,
 * a continuation token and a total count stored as a long, and the message goes to the requester's
 * ReplyTo with its CorrelationId. Steps, ContinuationToken and TotalCount share one body object,
 * which is built from BodyString on first read and reused by GetMessageBodyAsBytes. An error
 * constructor sets only Error. ToLv and FromLv re-encode raw GenericMessage bytes between the
 * default converters and LabviewJsonConverter.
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
    /// Wire shape of the reply. The JSON names steps, continuationToken and totalCount are fixed by
    /// JsonProperty rather than by the C# member names.
    /// </summary>
    public class TestMonitorQueryStepsV2ResponseBody
    {
        [JsonProperty("steps")]
        public List<StepResponse> Steps { get; set; }

        [JsonProperty("continuationToken")]
        public string ContinuationToken { get; set; }

        /// <summary>
        /// TotalCount is a long, so counts above int.MaxValue (2,147,483,647) fit. A new body holds
        /// 0 here.
        /// </summary>
        [JsonProperty("totalCount")]
        public long TotalCount { get; set; }
    }

    [MessageAttribute(Name = Name)]
    public class TestMonitorQueryStepsV2Response : ResponseMessage
    {
        public const string Name = "TestMonitorQueryStepsV2Response";

        /// <summary>
        /// _converters holds the defualt JsonConverters for messages.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        private TestMonitorQueryStepsV2ResponseBody _body;

        public TestMonitorQueryStepsV2Response(GenericMessage message)
            : base(message)
        { }

        /// <summary>
        /// All three values are stored as given. The list is kept by reference, a null token is
        /// allowed, and totalCount is not compared with steps.Count.
        /// </summary>
        public TestMonitorQueryStepsV2Response(IRoutingSource routingSource, List<StepResponse> steps, string continuationToken, long totalCount)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Steps = steps;
            ContinuationToken = continuationToken;
            TotalCount = totalCount;
        }

        /// <summary>
        /// Only Error and CorrelationId are set. Until something reads a body property, no body
        /// exists, and serialization then creates one with Steps and ContinuationToken null and
        /// TotalCount 0 when BodyString is empty.
        /// </summary>
        public TestMonitorQueryStepsV2Response(IRoutingSource routingSource, Error error)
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
        public string ContinuationToken
        {
            get => MessageBody.ContinuationToken;
            set => MessageBody.ContinuationToken = value;
        }

        [JsonIgnore]
        public long TotalCount
        {
            get => MessageBody.TotalCount;
            set => MessageBody.TotalCount = value;
        }

        [JsonIgnore]
        private TestMonitorQueryStepsV2ResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    string jsonString = BodyString;
                    // The body is parsed only when _body is still null. Once cached, it is what
                    // every property and GetMessageBodyAsBytes use.
                    _body = string.IsNullOrEmpty(jsonString) ? new TestMonitorQueryStepsV2ResponseBody() : JsonConvert.DeserializeObject<TestMonitorQueryStepsV2ResponseBody>(jsonString, _converters);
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
            // BodyBytes is overwritten in place with the LabviewJsonConverter form of the parsed
            // body. A JSON null body stays the text null.
            string bodyStr = Encoding.UTF8.GetString(generic.BodyBytes);
            var body = JsonConvert.DeserializeObject<TestMonitorQueryStepsV2ResponseBody>(bodyStr, _converters);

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
            var body = JsonConvert.DeserializeObject<TestMonitorQueryStepsV2ResponseBody>(bodyStr, LabviewJsonConverter.Instance);

            var json = JsonConvert.SerializeObject(body, _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(json);
        }
        public string GetBodyLogString()
        {
            // Steps is a List, so ToString prints its type name and no step data. A null
            // ContinuationToken prints as nothing, and TotalCount uses the invariant culture, for
            // example "TotalCount=1500 | ".
            return string.Empty
             + string.Format(CultureInfo.InvariantCulture, "Steps={0} | ", Steps)
                    +        string.Format(CultureInfo.InvariantCulture, "ContinuationToken={0} | ", ContinuationToken)
                   +         string.Format(CultureInfo.InvariantCulture, "TotalCount={0} | ", TotalCount);
        }
    }
}
