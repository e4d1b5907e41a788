using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using Newtonsoft.Json;

// Auto-generated using MessageBusCodeGen
namespace NationalInstruments.Skyline.Alarms.AlarmInstanceMessages
{
    /// <summary>
    /// Response message that returns the result of the DeleteByInstanceId request.
    /// </summary>
    [Message(Name = Name)]
    public class AlarmInstanceDeleteByInstanceIdResponse : ResponseMessage
    {
        /// <summary>
        /// Name of message
        /// </summary>
        public new const string Name = "AlarmInstanceDeleteByInstanceIdResponse";
        /// <summary>
        /// Used to cache converter instances to avoid the slow type lookups they need to do
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        /// <summary>
        /// Cache for MessageBody since parsing can be expensive
        /// </summary>
        private AlarmInstanceDeleteByInstanceIdResponseBody _body;

        /// <summary>
        /// Wrap passed GenericMessage. Does not validate that Name==GenericMessage.Name.
        /// </summary>
        /// <param name="message">string constructor assumes is JSON encoded</param>
        public AlarmInstanceDeleteByInstanceIdResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Instantiate with just the new body
        /// </summary>
        ///<param name="deleted">List of instance ids successfully deleted</param>
        ///<param name="failed">List of instance ids failed to delete</param>
        /// <param name="routingSource">Source used to create a message with proper routing values</param>
        public AlarmInstanceDeleteByInstanceIdResponse(IRoutingSource routingSource, List<String> deleted, List<String> failed) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The correlation id is copied from the routing source so the caller can match this
            // reply to its request; the reply address comes from the same source through the base
            // constructor.
            CorrelationId = routingSource.CorrelationId; 
            // Setting these properties builds the typed body right away, so the body string is
            // never parsed for a freshly built response.
            Deleted = deleted;
            Failed = failed;
        }

        /// <summary>
        /// Instantiate with an error
        /// </summary>
        /// <param name="error">error</param>
        /// <param name="routingSource">Source used to create a message with proper routing values</param>
        public AlarmInstanceDeleteByInstanceIdResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Only the error is set here; Deleted and Failed stay unset in this body.
            CorrelationId = routingSource.CorrelationId; 
            Error = error;
        }

// Properties representing the MessageBody data broken out to be accessible to C# and other serializers.
        /// <summary>
        /// List of instance ids successfully deleted
        /// </summary>
        [JsonIgnore]
        public List<String> Deleted
        {
            // Reading a property parses the body string once through MessageBody and every later
            // read uses the cached object.
            get { return MessageBody.Deleted; }
            set { MessageBody.Deleted = value; }
        }
        /// <summary>
        /// List of instance ids failed to delete
        /// </summary>
        [JsonIgnore]
        public List<String> Failed
        {
            get { return MessageBody.Failed; }
            set { MessageBody.Failed = value; }
        }

// Typed Message Body handles getting from the BodyString and converting to its object.
        /// <summary>
        /// An object representation of the data sent in the MessageBody. Internally the BodyString is an Json 
        /// representation of this object.
        ///
        /// In destructive operations, this is assumed to be up-to-date with the BodyString, and will 
        /// write its value to the backing BodyString when messages are serialized.
        /// </summary>
        [JsonIgnore]
        private AlarmInstanceDeleteByInstanceIdResponseBody MessageBody
        {
            get
            {
                // The cached body wins over BodyString from then on, so a later change to the raw
                // body string is not seen by these properties.
                if (_body != null) return _body;
                var bodyString = BodyString;
                // A null or empty body string yields an empty body object instead of a parse, so
                // the properties read as null rather than throwing.
                _body = string.IsNullOrEmpty(bodyString) ? new AlarmInstanceDeleteByInstanceIdResponseBody() : JsonConvert.DeserializeObject<AlarmInstanceDeleteByInstanceIdResponseBody>(bodyString, _converters);
                return _body;
            }
        }

        /// <summary>
        /// Gets the string of the body as a byte array
        /// </summary>
        /// <returns>The body as bytes</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializing from the cached object writes any property changes back out, which is
            // why the body must stay in step with BodyString.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Translate the resulting bytes that would have C# Style DateTimes to LabVIEW format
        /// </summary>
        /// <param name="generic">Message to translate</param>
        public static void ToLv(GenericMessage generic)
        {
            // The body is parsed with the default converters and written with the LabVIEW
            // converter, so only the date format changes and the field values are kept.
            var body = JsonConvert.DeserializeObject<AlarmInstanceDeleteByInstanceIdResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Translates the resulting bytes that have LabVIEW style DateTimes to C# format
        /// </summary>
        /// <param name="generic">Message to Translate</param>
        public static void FromLv(GenericMessage generic)
        {
            // The reverse of ToLv: parse with the LabVIEW converter, write with the default
            // converters.
            var body = JsonConvert.DeserializeObject<AlarmInstanceDeleteByInstanceIdResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Get a string version of this message suitable for logging
        /// </summary>
        /// <returns>String representation of the message</returns>
        public string GetBodyLogString()
        {
            var ret = string.Empty;
            // A list formats as its type name, not its items, so the log line does not show the
            // ids.
            ret += string.Format(CultureInfo.InvariantCulture, "Deleted={0} | ", Deleted);
            ret += string.Format(CultureInfo.InvariantCulture, "Failed={0} | ", Failed);
            return ret;
        }
    }
}
