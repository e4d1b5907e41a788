/*
 * Carries the reply to an alarm instance query as JSON on the message bus, holding a total count
 * and a list of matching AlarmInstance objects. Unlike the empty-bodied replies, its properties
 * read and write a body object that MessageBody parses from BodyString on first use and caches.
 * GetMessageBodyAsBytes serializes that object. The reply routes to the sender's ReplyTo and
 * copies its CorrelationId. ToLv and FromLv convert a raw GenericMessage body between default and
 * LabVIEW JSON.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System;
using System.Text;
using System.Globalization;
using System.Collections.Generic;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.Alarms.AlarmInstanceMessages
{
    public class AlarmInstanceQueryResponseBody
    {
        [JsonProperty("totalCount")]
        public int TotalCount { get; set; }
        [JsonProperty("filterMatches")]
        public List<AlarmInstance> FilterMatches { get; set; }
    }

    [Message(Name = Name)]
    public class AlarmInstanceQueryResponse : ResponseMessage
    {
        public const string Name = "AlarmInstanceQueryResponse";
        private AlarmInstanceQueryResponseBody _body;
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        public AlarmInstanceQueryResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// TotalCount and FilterMatches are set separately, so nothing here keeps the count equal
        /// to the number of matches.
        /// </summary>
        public AlarmInstanceQueryResponse(IRoutingSource routingSource, int totalCount, List<AlarmInstance> filterMatches)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            TotalCount = totalCount;
            FilterMatches = filterMatches;
        }

        /// <summary>
        /// Sets no body fields. If BodyString is empty, a later serialization writes a fresh body
        /// with TotalCount 0 and FilterMatches null.
        /// </summary>
        public AlarmInstanceQueryResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        [JsonIgnore]
        public int TotalCount
        {
            get { return MessageBody.TotalCount; }
            set { MessageBody.TotalCount = value; }
        }

        [JsonIgnore]
        public List<AlarmInstance> FilterMatches
        {
            get { return MessageBody.FilterMatches; }
            set { MessageBody.FilterMatches = value; }
        }

        [JsonIgnore]
        private AlarmInstanceQueryResponseBody MessageBody
        {
            get
            {
                // Cached after the first call, so a reply received as a GenericMessage is parsed
                // only when a property is touched or it is re-serialized.
                if (_body == null)
                {
                    var json = BodyString;
                    _body = string.IsNullOrEmpty(json) ? new AlarmInstanceQueryResponseBody() : JsonConvert.DeserializeObject<AlarmInstanceQueryResponseBody>(json, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes() => Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));

        public static void ToLv(GenericMessage generic)
        {
            // BodyBytes must hold default-converter JSON; the result replaces it with the LabVIEW
            // form.
            var messageBody = JsonConvert.DeserializeObject<AlarmInstanceQueryResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var messageBody = JsonConvert.DeserializeObject<AlarmInstanceQueryResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, _converters));
        }

        public string GetBodyLogString()
        {
            // TotalCount prints as a number. FilterMatches is passed as the list itself, so its
            // ToString, not each AlarmInstance, makes the text.
            return string.Empty
                + String.Format(CultureInfo.InvariantCulture, "TotalCount={0} | ", TotalCount)
                + String.Format(CultureInfo.InvariantCulture, "FilterMatches={0} | ", FilterMatches);
        }
    }
}
