/*
 * Carries a request that names a list of alarm ids together with an occurredAt time, and an
 * empty-bodied reply, over the message bus as JSON. Every request property reads or writes one
 * cached body object that MessageBody parses from BodyString on first access.
 * GetMessageBodyAsBytes writes that object back out with the default converters. ToLv and FromLv
 * rewrite a raw GenericMessage body between the default and LabVIEW JSON forms without creating a
 * request. The response only routes back to ReplyTo with the sender's CorrelationId and an
 * optional Error.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System;
using System.Text;
using System.Globalization;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.Alarms.AlarmInstanceMessages
{
    /// <summary>
    /// Wire shape of the request. The JsonProperty names are the camelCase keys on the wire, and a
    /// missing occurredAt leaves OccurredAt at default(DateTime).
    /// </summary>
    public class AlarmInstanceDeleteBeforeRequestBody
    {
        [JsonProperty("alarmIds")]
        public List<string> AlarmIds { get; set; }
        [JsonProperty("occurredAt")]
        public DateTime OccurredAt { get; set; }
    }

    [Message(Name = Name)]
    public class AlarmInstanceDeleteBeforeRequest : RequestMessage
    {
        public const string Name = "AlarmInstanceDeleteBeforeRequest";
        private const string RoutingParam = "AlarmInstance";
        private AlarmInstanceDeleteBeforeRequestBody _body;
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        public AlarmInstanceDeleteBeforeRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// OccurredAt is assigned after AlarmIds, but both land in the same body, which is created
        /// on the first setter call.
        /// </summary>
        public AlarmInstanceDeleteBeforeRequest(List<string> alarmIds, DateTime occurredAt)
            : base(Name, "application/json", RoutingParam)
        {
            AlarmIds = alarmIds;
            OccurredAt = occurredAt;
        }

        [JsonIgnore]
        public List<string> AlarmIds
        {
            get { return MessageBody.AlarmIds; }
            set { MessageBody.AlarmIds = value; }
        }

        [JsonIgnore]
        public DateTime OccurredAt
        {
            get { return MessageBody.OccurredAt; }
            set { MessageBody.OccurredAt = value; }
        }

        [JsonIgnore]
        private AlarmInstanceDeleteBeforeRequestBody MessageBody
        {
            get
            {
                // An empty BodyString yields a fresh body instead of a parse, so a newly built
                // request starts with null AlarmIds and a default OccurredAt.
                if (_body == null)
                {
                    var json = BodyString;
                    _body = string.IsNullOrEmpty(json) ? new AlarmInstanceDeleteBeforeRequestBody() : JsonConvert.DeserializeObject<AlarmInstanceDeleteBeforeRequestBody>(json, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes() => Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));

        public static void ToLv(GenericMessage generic)
        {
            // Default-converter JSON comes in and LabVIEW-converter JSON goes out, written back
            // into the same GenericMessage.
            var messageBody = JsonConvert.DeserializeObject<AlarmInstanceDeleteBeforeRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var messageBody = JsonConvert.DeserializeObject<AlarmInstanceDeleteBeforeRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, _converters));
        }

        public string GetBodyLogString()
        {
            // Ids are joined with a comma and space, so ["a","b"] logs as "AlarmIds=a, b | " and a
            // null list as "AlarmIds= | ". OccurredAt uses the invariant culture, so the text does
            // not vary with the thread's culture.
            return string.Empty
                + String.Format(CultureInfo.InvariantCulture, "AlarmIds={0} | ", AlarmIds == null ? null : string.Join(", ", AlarmIds))
                + String.Format(CultureInfo.InvariantCulture, "OccurredAt={0} | ", OccurredAt);
        }
    }

    public class AlarmInstanceDeleteBeforeResponseBody
    {
    }

    [Message(Name = Name)]
    public class AlarmInstanceDeleteBeforeResponse : ResponseMessage
    {
        public const string Name = "AlarmInstanceDeleteBeforeResponse";

        public AlarmInstanceDeleteBeforeResponse(GenericMessage message) : base(message)
        {
        }

        public AlarmInstanceDeleteBeforeResponse(IRoutingSource routingSource)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
        }

        public AlarmInstanceDeleteBeforeResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }
    }
}
