/*
 * Defines the request and reply messages that carry a single NIFeed to configure, with the reply
 * adding a status number and a resulting NIFeed. Each message keeps its JSON payload in a body
 * class that MessageBody creates on first use, either by parsing BodyString or, when that is
 * empty, by creating a new object. Property reads and writes go to that cached object, and
 * GetMessageBodyAsBytes serializes it back as UTF-8 JSON. ToLv and FromLv are static helpers that
 * rewrite the bytes of a GenericMessage between the default converters and
 * LabviewJsonConverter.Instance.
 */
using System.Text;
using System.ComponentModel.Composition;
using System.Globalization;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using NationalInstruments;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Runtime.CompilerServices;
using MongoDB.Bson;
using NationalInstruments.SystemsManagement.MessageObjects;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    /// <summary>
    /// The payload has one key, "feed", and the contents of the NIFeed are serialized according to
    /// that type's own attributes.
    /// </summary>
    public class SystemsManagementConfigureAndUpdateFeedRequestBody
    {

        [JsonProperty("feed")]
        public NationalInstruments.SystemsManagement.MessageObjects.NIFeed Feed { get; set; }
    }

    [Message(Name = "SystemsManagementConfigureAndUpdateFeedRequest")]
    public class SystemsManagementConfigureAndUpdateFeedRequest : RequestMessage
    {

        /// <summary>
        /// Passed to the base constructor as the message name, and it matches the text in the
        /// Message attribute above.
        /// </summary>
        public const string Name = "SystemsManagementConfigureAndUpdateFeedRequest";
        private const string RoutingParam = "SystemsManagement";

        private SystemsManagementConfigureAndUpdateFeedRequestBody _body;
        
        /// <summary>
        /// Keeps the received message intact; Feed is parsed from BodyString only when first
        /// accessed.
        /// </summary>
        public SystemsManagementConfigureAndUpdateFeedRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Assigning Feed triggers MessageBody, so the body object exists before the message is
        /// ever serialized.
        /// </summary>
        public SystemsManagementConfigureAndUpdateFeedRequest(NationalInstruments.SystemsManagement.MessageObjects.NIFeed feed) : base(Name, "application/json", RoutingParam)
        {
            Feed = feed;
        }

        /// <summary>
        /// Reads and writes the NIFeed held in the cached body, so a caller that changes the
        /// returned object changes what is sent.
        /// </summary>
        [JsonIgnore]
        public NationalInstruments.SystemsManagement.MessageObjects.NIFeed Feed
        {
            get
            {
                return MessageBody.Feed;
            }
            set
            {
                MessageBody.Feed = value;
            }
        }

        [JsonIgnore]
        private SystemsManagementConfigureAndUpdateFeedRequestBody MessageBody
        {
            get
            {
                // Checks the cache first so the JSON is parsed at most once per message instance.
                if (_body == null)
                {
                    string tempbody = BodyString;
                    // An empty body yields a request whose Feed is null, and invalid JSON throws
                    // from JsonConvert at this point.
                    _body = string.IsNullOrEmpty(tempbody) ? new SystemsManagementConfigureAndUpdateFeedRequestBody() : JsonConvert.DeserializeObject<SystemsManagementConfigureAndUpdateFeedRequestBody>(tempbody, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Reflects the current cached body rather than the original BodyString, which is why
            // MessageBody is used here.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            // Replaces BodyBytes after parsing with the default converters and writing with
            // LabviewJsonConverter.Instance, and it needs no message instance.
            SystemsManagementConfigureAndUpdateFeedRequestBody messageObject = JsonConvert.DeserializeObject<SystemsManagementConfigureAndUpdateFeedRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageObject, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // Does the inverse of ToLv: it reads the LabviewJsonConverter form and writes the
            // default-converter form back into BodyBytes.
            SystemsManagementConfigureAndUpdateFeedRequestBody messageObject = JsonConvert.DeserializeObject<SystemsManagementConfigureAndUpdateFeedRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageObject, _converters));
        }

        public string GetBodyLogString()
        {
            string result = string.Empty;
            // Formats Feed with its ToString result, and a null Feed gives "Feed= | ".
            result += string.Format(CultureInfo.InvariantCulture, "Feed={0} | ", Feed);
            return result;
        }

        /// <summary>
        /// A static field, so it is initialised before ToLv or FromLv run.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
    }

    /// <summary>
    /// The reply carries "status_code" and, under "result", the NIFeed returned by the handler.
    /// </summary>
    public class SystemsManagementConfigureAndUpdateFeedResponseBody
    {

        [JsonProperty("status_code")]
        public int StatusCode { get; set; }

        [JsonProperty("result")]
        public NationalInstruments.SystemsManagement.MessageObjects.NIFeed Result { get; set; }
    }

    [Message(Name = "SystemsManagementConfigureAndUpdateFeedResponse")]
    public class SystemsManagementConfigureAndUpdateFeedResponse : ResponseMessage
    {
        public const string Name = "SystemsManagementConfigureAndUpdateFeedResponse";
        private SystemsManagementConfigureAndUpdateFeedResponseBody _body;
        
        public SystemsManagementConfigureAndUpdateFeedResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Addresses the reply to routingSource.ReplyTo, copies its CorrelationId and fills both
        /// body fields through the properties.
        /// </summary>
        public SystemsManagementConfigureAndUpdateFeedResponse(IRoutingSource routingSource, int statusCode, NationalInstruments.SystemsManagement.MessageObjects.NIFeed result) : base(Name, "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            StatusCode = statusCode;
            Result = result;
        }

        /// <summary>
        /// Error replies leave StatusCode at 0 and Result null when later read from an empty body.
        /// </summary>
        public SystemsManagementConfigureAndUpdateFeedResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        [JsonIgnore]
        public int StatusCode
        {
            get
            {
                return MessageBody.StatusCode;
            }
            set
            {
                MessageBody.StatusCode = value;
            }
        }

        /// <summary>
        /// Like StatusCode, this goes through the cached body, so both fields are serialized
        /// together.
        /// </summary>
        [JsonIgnore]
        public NationalInstruments.SystemsManagement.MessageObjects.NIFeed Result
        {
            get
            {
                return MessageBody.Result;
            }
            set
            {
                MessageBody.Result = value;
            }
        }

        [JsonIgnore]
        private SystemsManagementConfigureAndUpdateFeedResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    string tempbody = BodyString;
                    // Parses "status_code" and "result" in one call, so both properties see the
                    // same snapshot of BodyString.
                    _body = string.IsNullOrEmpty(tempbody) ? new SystemsManagementConfigureAndUpdateFeedResponseBody() : JsonConvert.DeserializeObject<SystemsManagementConfigureAndUpdateFeedResponseBody>(tempbody, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Writes both fields of the cached body as UTF-8 JSON using the shared default
            // converters.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            // Rewrites the whole reply body, including the nested NIFeed, into the
            // LabviewJsonConverter form.
            SystemsManagementConfigureAndUpdateFeedResponseBody messageObject = JsonConvert.DeserializeObject<SystemsManagementConfigureAndUpdateFeedResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageObject, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // Parses the nested result with LabviewJsonConverter.Instance before writing it back
            // with the default converters.
            SystemsManagementConfigureAndUpdateFeedResponseBody messageObject = JsonConvert.DeserializeObject<SystemsManagementConfigureAndUpdateFeedResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageObject, _converters));
        }

        public string GetBodyLogString()
        {
            string result = string.Empty;
            result += string.Format(CultureInfo.InvariantCulture, "StatusCode={0} | ", StatusCode);
            // The log line lists the status first and then the result, for example "StatusCode=0 |
            // Result=… | " with the NIFeed's ToString text.
            result += string.Format(CultureInfo.InvariantCulture, "Result={0} | ", Result);
            return result;
        }

        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
    }
}
