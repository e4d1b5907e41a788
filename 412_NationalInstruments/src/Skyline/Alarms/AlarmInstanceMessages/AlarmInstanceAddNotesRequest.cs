/*
 * Carries a request to add a list of notes to one alarm instance, and an empty-bodied reply, over
 * the message bus as JSON. The request's properties read and write a body object that MessageBody
 * parses from BodyString on first use and then caches. GetMessageBodyAsBytes serializes that
 * cached object back out. The static ToLv and FromLv convert a raw GenericMessage body between the
 * default JSON form and the LabVIEW form in place. The response copies the sender's CorrelationId
 * and ReplyTo so the reply can be routed and matched.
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
    [Message(Name = Name)]
    public class AlarmInstanceAddNotesRequest : RequestMessage
    {
        public const string Name = "AlarmInstanceAddNotesRequest";
        private const string RoutingParam = "AlarmInstance";
        /// <summary>
        /// Stays null until MessageBody first runs, so a request built from a GenericMessage is
        /// parsed lazily.
        /// </summary>
        private AlarmInstanceAddNotesRequestBody _body;
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        public AlarmInstanceAddNotesRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Both assignments go through MessageBody, which starts a new empty body when BodyString
        /// is empty.
        /// </summary>
        public AlarmInstanceAddNotesRequest(string instanceId, List<AlarmNote> notes)
            : base(Name, "application/json", RoutingParam)
        {
            InstanceId = instanceId;
            Notes = notes;
        }

        [JsonIgnore]
        public string InstanceId
        {
            get { return MessageBody.InstanceId; }
            set { MessageBody.InstanceId = value; }
        }

        [JsonIgnore]
        public List<AlarmNote> Notes
        {
            get { return MessageBody.Notes; }
            set { MessageBody.Notes = value; }
        }

        [JsonIgnore]
        private AlarmInstanceAddNotesRequestBody MessageBody
        {
            get
            {
                // Parsing happens only once. Later edits through the setters live in _body and
                // reach the wire only through GetMessageBodyAsBytes.
                if (_body == null)
                {
                    var json = BodyString;
                    _body = string.IsNullOrEmpty(json) ? new AlarmInstanceAddNotesRequestBody() : JsonConvert.DeserializeObject<AlarmInstanceAddNotesRequestBody>(json, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes() => Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));

        /// <summary>
        /// Works on raw bytes with no instance: it parses with the default converters and
        /// reserializes with the LabVIEW converter. FromLv runs the same two steps the other way.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var messageBody = JsonConvert.DeserializeObject<AlarmInstanceAddNotesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var messageBody = JsonConvert.DeserializeObject<AlarmInstanceAddNotesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, _converters));
        }

        public string GetBodyLogString()
        {
            // A null InstanceId prints as empty. Notes goes through the list's own ToString rather
            // than item by item.
            return string.Empty
                + String.Format(CultureInfo.InvariantCulture, "InstanceId={0} | ", InstanceId)
                + String.Format(CultureInfo.InvariantCulture, "Notes={0} | ", Notes);
        }
    }

    public class AlarmInstanceAddNotesResponseBody
    {
    }

    [Message(Name = Name)]
    public class AlarmInstanceAddNotesResponse : ResponseMessage
    {
        public const string Name = "AlarmInstanceAddNotesResponse";

        public AlarmInstanceAddNotesResponse(GenericMessage message) : base(message)
        {
        }

        public AlarmInstanceAddNotesResponse(IRoutingSource routingSource)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
        }

        public AlarmInstanceAddNotesResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }
    }
}
