/*
 * Carries a request that lists alarm ids to delete, and an empty-bodied reply, over the message
 * bus as JSON. The request properties read and write one body object that MessageBody parses from
 * BodyString on first use and caches. No parsing happens until a property is read or written or
 * GetMessageBodyAsBytes runs. ToLv and FromLv rewrite a raw GenericMessage body between default
 * and LabVIEW JSON. The response routes to the sender's ReplyTo and copies its CorrelationId,
 * adding an Error when the second overload is used.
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
    /// Single field keyed "alarmIds". If the key is absent or null in the JSON, AlarmIds stays
    /// null.
    /// </summary>
    public class AlarmInstanceDeleteRequestBody
    {
        [JsonProperty("alarmIds")]
        public List<string> AlarmIds { get; set; }
    }

    [Message(Name = Name)]
    public class AlarmInstanceDeleteRequest : RequestMessage
    {
        public const string Name = "AlarmInstanceDeleteRequest";
        private const string RoutingParam = "AlarmInstance";
        private AlarmInstanceDeleteRequestBody _body;
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        public AlarmInstanceDeleteRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// The setter stores the caller's list itself, not a copy.
        /// </summary>
        public AlarmInstanceDeleteRequest(List<string> alarmIds)
            : base(Name, "application/json", RoutingParam)
        {
            AlarmIds = alarmIds;
        }

        [JsonIgnore]
        public List<string> AlarmIds
        {
            get { return MessageBody.AlarmIds; }
            set { MessageBody.AlarmIds = value; }
        }

        [JsonIgnore]
        private AlarmInstanceDeleteRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var json = BodyString;
                    // With no body text a new empty body is made. Otherwise the default converters
                    // parse it, matching how GetMessageBodyAsBytes writes it.
                    _body = string.IsNullOrEmpty(json) ? new AlarmInstanceDeleteRequestBody() : JsonConvert.DeserializeObject<AlarmInstanceDeleteRequestBody>(json, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes() => Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));

        /// <summary>
        /// Static and instance-free: deserializes with the default converters, serializes with the
        /// LabVIEW converter and overwrites BodyBytes.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var messageBody = JsonConvert.DeserializeObject<AlarmInstanceDeleteRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var messageBody = JsonConvert.DeserializeObject<AlarmInstanceDeleteRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, _converters));
        }

        public string GetBodyLogString()
        {
            // The list is passed to String.Format as is, so its own ToString decides the text. A
            // null list prints as empty.
            return string.Empty
                + String.Format(CultureInfo.InvariantCulture, "AlarmIds={0} | ", AlarmIds);
        }
    }

    public class AlarmInstanceDeleteResponseBody
    {
    }

    [Message(Name = Name)]
    public class AlarmInstanceDeleteResponse : ResponseMessage
    {
        public const string Name = "AlarmInstanceDeleteResponse";

        public AlarmInstanceDeleteResponse(GenericMessage message) : base(message)
        {
        }

        public AlarmInstanceDeleteResponse(IRoutingSource routingSource)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
        }

        /// <summary>
        /// Same routing as the first overload, plus the Error to report.
        /// </summary>
        public AlarmInstanceDeleteResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }
    }
}
