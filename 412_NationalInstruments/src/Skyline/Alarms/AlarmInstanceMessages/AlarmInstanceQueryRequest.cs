/*
 * Carries a query for alarm instances over the message bus as JSON. The query holds a filter, a
 * list of sub-query filters, an ordering, a flag named for returning only the most recently
 * occurred instance, and skip and take counts. All six public properties forward to one body
 * object that MessageBody parses from BodyString once and caches. GetMessageBodyAsBytes serializes
 * that object. ToLv and FromLv convert a raw GenericMessage body between default and LabVIEW JSON.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System;
using System.Text;
using System.Collections.Generic;
using System.Globalization;

namespace NationalInstruments.Skyline.Alarms.AlarmInstanceMessages
{
    /// <summary>
    /// Wire shape of the query, with the camelCase JsonProperty names as keys. Keys missing from
    /// incoming JSON leave the bool false and the two ints 0.
    /// </summary>
    public class AlarmInstanceQueryRequestBody
    {
        [JsonProperty("filter")]
        public FilterDefinition Filter { get; set; }
        [JsonProperty("subQueries")]
        public List<FilterDefinition> SubQueries { get; set; }
        [JsonProperty("orderBy")]
        public OrderBy OrderBy { get; set; }
        [JsonProperty("returnMostRecentlyOccurredOnly")]
        public bool ReturnMostRecentlyOccurredOnly { get; set; }
        [JsonProperty("skip")]
        public int Skip { get; set; }
        [JsonProperty("take")]
        public int Take { get; set; }
    }

    [Message(Name = Name)]
    public class AlarmInstanceQueryRequest : RequestMessage
    {
        public const string Name = "AlarmInstanceQueryRequest";
        private const string RoutingParam = "AlarmInstance";
        private AlarmInstanceQueryRequestBody _body;
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        public AlarmInstanceQueryRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Each argument is copied into the body in turn through the setters. The first setter
        /// creates the body when BodyString is empty.
        /// </summary>
        public AlarmInstanceQueryRequest(FilterDefinition filter, List<FilterDefinition> subQueries, OrderBy orderBy, bool returnMostRecentlyOccurredOnly, int skip, int take)
            : base(Name, "application/json", RoutingParam)
        {
            Filter = filter;
            SubQueries = subQueries;
            OrderBy = orderBy;
            ReturnMostRecentlyOccurredOnly = returnMostRecentlyOccurredOnly;
            Skip = skip;
            Take = take;
        }

        [JsonIgnore]
        public FilterDefinition Filter
        {
            get { return MessageBody.Filter; }
            set { MessageBody.Filter = value; }
        }

        [JsonIgnore]
        public List<FilterDefinition> SubQueries
        {
            get { return MessageBody.SubQueries; }
            set { MessageBody.SubQueries = value; }
        }

        [JsonIgnore]
        public OrderBy OrderBy
        {
            get { return MessageBody.OrderBy; }
            set { MessageBody.OrderBy = value; }
        }

        /// <summary>
        /// Value-type properties never return null. A body parsed without the key reports false
        /// here and 0 for Skip and Take.
        /// </summary>
        [JsonIgnore]
        public bool ReturnMostRecentlyOccurredOnly
        {
            get { return MessageBody.ReturnMostRecentlyOccurredOnly; }
            set { MessageBody.ReturnMostRecentlyOccurredOnly = value; }
        }

        [JsonIgnore]
        public int Skip
        {
            get { return MessageBody.Skip; }
            set { MessageBody.Skip = value; }
        }

        [JsonIgnore]
        public int Take
        {
            get { return MessageBody.Take; }
            set { MessageBody.Take = value; }
        }

        [JsonIgnore]
        private AlarmInstanceQueryRequestBody MessageBody
        {
            get
            {
                // Filled once from BodyString and reused, so any of the six getters or setters
                // triggers the parse.
                if (_body == null)
                {
                    var json = BodyString;
                    _body = string.IsNullOrEmpty(json) ? new AlarmInstanceQueryRequestBody() : JsonConvert.DeserializeObject<AlarmInstanceQueryRequestBody>(json, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes() => Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));

        /// <summary>
        /// Default-converter JSON is turned into LabVIEW JSON and written back over BodyBytes.
        /// FromLv reverses the two converters.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var messageBody = JsonConvert.DeserializeObject<AlarmInstanceQueryRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var messageBody = JsonConvert.DeserializeObject<AlarmInstanceQueryRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, _converters));
        }

        public string GetBodyLogString()
        {
            // Values are formatted with the invariant culture and their own ToString. With skip 20
            // and take 50 the tail reads "Skip=20 | Take=50 | ", the flag prints as True or False,
            // and null objects print as empty.
            return string.Empty
                + String.Format(CultureInfo.InvariantCulture, "Filter={0} | ", Filter)
                + String.Format(CultureInfo.InvariantCulture, "SubQueries={0} | ", SubQueries)
                + String.Format(CultureInfo.InvariantCulture, "OrderBy={0} | ", OrderBy)
                + String.Format(CultureInfo.InvariantCulture, "ReturnMostRecentlyOccurredOnly={0} | ", ReturnMostRecentlyOccurredOnly)
                + String.Format(CultureInfo.InvariantCulture, "Skip={0} | ", Skip)
                + String.Format(CultureInfo.InvariantCulture, "Take={0} | ", Take);
        }
    }
}
