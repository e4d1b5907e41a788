/*
 * Announces a batch of result records as a broadcast message whose body holds a single results
 * list. The constructor passes Name, the JSON content type and RoutingParam to BroadcastMessage,
 * then stores the list through Results. Results reads and writes a body object that is parsed from
 * BodyString on first read, or created empty, and then cached. GetMessageBodyAsBytes writes that
 * cached object, while ToLv and FromLv re-encode a GenericMessage's bytes between the default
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
    /// Wire shape of the broadcast. It has one member, whose JSON name results is fixed by
    /// JsonProperty.
    /// </summary>
    public class TestMonitorResultsCreatedBroadcastBody
    {
        [JsonProperty("results")]
        public List<ResultResponse> Results { get; set; }
    }

    [MessageAttribute(Name = Name)]
    public class TestMonitorResultsCreatedBroadcast : BroadcastMessage
    {
        public const string Name = "TestMonitorResultsCreatedBroadcast";

        /// <summary>
        /// Routing parameter for the bus.
        /// </summary>
        private const string RoutingParam = "";

        /// <summary>
        /// _converters holds the defualt JsonConverters for messages.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// The body stays null until MessageBody first runs. Afterward it is the single source for
        /// Results and for serialization.
        /// </summary>
        private TestMonitorResultsCreatedBroadcastBody _body;

        public TestMonitorResultsCreatedBroadcast(GenericMessage message)
            : base(message)
        { }

        /// <summary>
        /// The list is stored by reference, not copied. A null list is accepted, and an empty one
        /// is kept as an empty list.
        /// </summary>
        public TestMonitorResultsCreatedBroadcast(List<ResultResponse> results)
            : base(Name, "application/json", RoutingParam)
        {
            Results = results;
        }

        [JsonIgnore]
        public List<ResultResponse> Results
        {
            get => MessageBody.Results;
            set => MessageBody.Results = value;
        }

        [JsonIgnore]
        private TestMonitorResultsCreatedBroadcastBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    string jsonString = BodyString;
                    // An empty or null BodyString gives a new body whose Results is null.
                    // Otherwise the JSON is parsed once with the default converters.
                    _body = string.IsNullOrEmpty(jsonString) ? new TestMonitorResultsCreatedBroadcastBody() : JsonConvert.DeserializeObject<TestMonitorResultsCreatedBroadcastBody>(jsonString, _converters);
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
            // The message's bytes are replaced in place. The caller's GenericMessage ends up
            // holding the LabviewJsonConverter serialization of the parsed body.
            string bodyStr = Encoding.UTF8.GetString(generic.BodyBytes);
            var body = JsonConvert.DeserializeObject<TestMonitorResultsCreatedBroadcastBody>(bodyStr, _converters);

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
            // Parsing uses LabviewJsonConverter, and writing uses the default converters, which is
            // the reverse of ToLv.
            var body = JsonConvert.DeserializeObject<TestMonitorResultsCreatedBroadcastBody>(bodyStr, LabviewJsonConverter.Instance);

            var json = JsonConvert.SerializeObject(body, _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(json);
        }

        public string GetBodyLogString()
        {
            // Results is a List, so the log line shows its type name rather than the result
            // records. A null list prints as "Results= | ".
            return string.Empty
             + string.Format(CultureInfo.InvariantCulture, "Results={0} | ", Results);
        }
    }
}
