/*
 * Carries a request to delete alarm instances by a list of instance ids, plus the JSON shape of a
 * reply that reports two id lists under "deleted" and "failed". As in the other request types,
 * properties go through a body object parsed once from BodyString and cached.
 * GetMessageBodyAsBytes serializes that body, and ToLv and FromLv convert a raw GenericMessage
 * body between default and LabVIEW JSON.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System;
using System.Text;
using System.Globalization;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.Alarms.AlarmInstanceMessages
{
    public class AlarmInstanceDeleteByInstanceIdRequestBody
    {
        [JsonProperty("instanceIds")]
        public List<string> InstanceIds { get; set; }
    }

    [Message(Name = Name)]
    public class AlarmInstanceDeleteByInstanceIdRequest : RequestMessage
    {
        public const string Name = "AlarmInstanceDeleteByInstanceIdRequest";
        private const string RoutingParam = "AlarmInstance";
        private AlarmInstanceDeleteByInstanceIdRequestBody _body;
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        public AlarmInstanceDeleteByInstanceIdRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// The list is stored by reference, so later changes to the caller's list show up when the
        /// body is serialized.
        /// </summary>
        public AlarmInstanceDeleteByInstanceIdRequest(List<string> instanceIds)
            : base(Name, "application/json", RoutingParam)
        {
            InstanceIds = instanceIds;
        }

        [JsonIgnore]
        public List<string> InstanceIds
        {
            get { return MessageBody.InstanceIds; }
            set { MessageBody.InstanceIds = value; }
        }

        [JsonIgnore]
        private AlarmInstanceDeleteByInstanceIdRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var json = BodyString;
                    // Parses with the same default converters that GetMessageBodyAsBytes writes
                    // with, so the body round-trips in one form.
                    _body = string.IsNullOrEmpty(json) ? new AlarmInstanceDeleteByInstanceIdRequestBody() : JsonConvert.DeserializeObject<AlarmInstanceDeleteByInstanceIdRequestBody>(json, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes() => Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));

        public static void ToLv(GenericMessage generic)
        {
            var messageBody = JsonConvert.DeserializeObject<AlarmInstanceDeleteByInstanceIdRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var messageBody = JsonConvert.DeserializeObject<AlarmInstanceDeleteByInstanceIdRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, _converters));
        }

        public string GetBodyLogString()
        {
            // Unlike a raw list, the ids are joined: ["x","y"] logs as "InstanceIds=x, y | ", and
            // null logs as "InstanceIds= | ".
            return string.Empty
                + String.Format(CultureInfo.InvariantCulture, "InstanceIds={0} | ", InstanceIds == null ? null : string.Join(", ", InstanceIds));
        }
    }

    /// <summary>
    /// Holds two independent id lists keyed "deleted" and "failed". Nothing here ties their
    /// contents to the request's InstanceIds.
    /// </summary>
    public class AlarmInstanceDeleteByInstanceIdResponseBody
    {
        [JsonProperty("deleted")]
        public List<string> Deleted { get; set; }
        [JsonProperty("failed")]
        public List<string> Failed { get; set; }
    }
}
