/*
 * Defines the request and reply messages that configure a list of NIFeed objects in one call, with
 * the reply giving an overall status and a list of NIFeedResult entries. Each class stores its
 * payload in a body object that MessageBody builds once, either from BodyString or as an empty
 * object when there is no text. The public properties read and write that cached object, and
 * GetMessageBodyAsBytes serializes it to UTF-8 JSON. Separately, the static ToLv and FromLv
 * rewrite a GenericMessage's body bytes between the default converter set and
 * LabviewJsonConverter.Instance without building a message object.
 */
using System.Text;
using System.Collections.Generic;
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
    /// Holds the feeds under the key "feeds"; the list may be null when the incoming JSON omits it
    /// or the body is empty.
    /// </summary>
    public class SystemsManagementConfigureAndUpdateMultipleFeedsRequestBody
    {

        [JsonProperty("feeds")]
        public System.Collections.Generic.List<NationalInstruments.SystemsManagement.MessageObjects.NIFeed> Feeds { get; set; }
    }

    [Message(Name = "SystemsManagementConfigureAndUpdateMultipleFeedsRequest")]
    public class SystemsManagementConfigureAndUpdateMultipleFeedsRequest : RequestMessage
    {

        /// <summary>
        /// The same text appears in the Message attribute and is given to the base constructor as
        /// the message name.
        /// </summary>
        public const string Name = "SystemsManagementConfigureAndUpdateMultipleFeedsRequest";
        private const string RoutingParam = "SystemsManagement";

        /// <summary>
        /// This cache is filled on the first access to Feeds or serialization and then reused.
        /// </summary>
        private SystemsManagementConfigureAndUpdateMultipleFeedsRequestBody _body;
        
        /// <summary>
        /// Builds the request from a received generic message without parsing its body yet.
        /// </summary>
        public SystemsManagementConfigureAndUpdateMultipleFeedsRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Stores the caller's list reference through the Feeds setter, so later changes to that
        /// list before sending are included in the body.
        /// </summary>
        public SystemsManagementConfigureAndUpdateMultipleFeedsRequest(System.Collections.Generic.List<NationalInstruments.SystemsManagement.MessageObjects.NIFeed> feeds) : base(Name, "application/json", RoutingParam)
        {
            Feeds = feeds;
        }

        /// <summary>
        /// Returns the list held by the cached body, not a copy, so adding or removing items here
        /// changes the outgoing payload.
        /// </summary>
        [JsonIgnore]
        public System.Collections.Generic.List<NationalInstruments.SystemsManagement.MessageObjects.NIFeed> Feeds
        {
            get
            {
                return MessageBody.Feeds;
            }
            set
            {
                MessageBody.Feeds = value;
            }
        }

        [JsonIgnore]
        private SystemsManagementConfigureAndUpdateMultipleFeedsRequestBody MessageBody
        {
            get
            {
                // Only the first call parses, and later calls return the cached object, so edits
                // made through Feeds survive until serialization.
                if (_body == null)
                {
                    string tempbody = BodyString;
                    // When BodyString is null or empty a new body is created with Feeds null;
                    // otherwise the "feeds" array is parsed with the default converters.
                    _body = string.IsNullOrEmpty(tempbody) ? new SystemsManagementConfigureAndUpdateMultipleFeedsRequestBody() : JsonConvert.DeserializeObject<SystemsManagementConfigureAndUpdateMultipleFeedsRequestBody>(tempbody, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes whatever the cached body holds at call time, including a null list.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            // Parses with the default converters and rewrites BodyBytes with
            // LabviewJsonConverter.Instance; the GenericMessage is changed in place.
            SystemsManagementConfigureAndUpdateMultipleFeedsRequestBody messageObject = JsonConvert.DeserializeObject<SystemsManagementConfigureAndUpdateMultipleFeedsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageObject, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // Converts back: it parses the LabviewJsonConverter form and writes the default form
            // into BodyBytes.
            SystemsManagementConfigureAndUpdateMultipleFeedsRequestBody messageObject = JsonConvert.DeserializeObject<SystemsManagementConfigureAndUpdateMultipleFeedsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageObject, _converters));
        }

        public string GetBodyLogString()
        {
            string result = string.Empty;
            // Passes the list object itself to string.Format, so the text is that object's
            // ToString result, and a null list gives "Feeds= | ".
            result += string.Format(CultureInfo.InvariantCulture, "Feeds={0} | ", Feeds);
            return result;
        }

        /// <summary>
        /// Shared by the instance and static paths so every conversion of this request uses the
        /// same default converters.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
    }

    /// <summary>
    /// The reply uses the key "status" here, not "status_code" as in the single-feed reply, and it
    /// has a per-feed list under "feeds".
    /// </summary>
    public class SystemsManagementConfigureAndUpdateMultipleFeedsResponseBody
    {

        /// <summary>
        /// Holds one overall status number for the whole call, separate from the entries in Feeds.
        /// </summary>
        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// Holds one NIFeedResult object for each entry the handler reports.
        /// </summary>
        [JsonProperty("feeds")]
        public System.Collections.Generic.List<NationalInstruments.SystemsManagement.MessageObjects.NIFeedResult> Feeds { get; set; }
    }

    [Message(Name = "SystemsManagementConfigureAndUpdateMultipleFeedsResponse")]
    public class SystemsManagementConfigureAndUpdateMultipleFeedsResponse : ResponseMessage
    {
        public const string Name = "SystemsManagementConfigureAndUpdateMultipleFeedsResponse";
        private SystemsManagementConfigureAndUpdateMultipleFeedsResponseBody _body;
        
        public SystemsManagementConfigureAndUpdateMultipleFeedsResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Copies the correlation id from routingSource so the reply pairs with its request, then
        /// stores the status and list in the body.
        /// </summary>
        public SystemsManagementConfigureAndUpdateMultipleFeedsResponse(IRoutingSource routingSource, int status, System.Collections.Generic.List<NationalInstruments.SystemsManagement.MessageObjects.NIFeedResult> feeds) : base(Name, "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            Status = status;
            Feeds = feeds;
        }

        /// <summary>
        /// With an error, the body is left unset, so reading Status later gives 0 and Feeds gives
        /// null when the body is empty.
        /// </summary>
        public SystemsManagementConfigureAndUpdateMultipleFeedsResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        [JsonIgnore]
        public int Status
        {
            get
            {
                return MessageBody.Status;
            }
            set
            {
                MessageBody.Status = value;
            }
        }

        /// <summary>
        /// Exposes the cached result list directly, so changes to it are reflected when the reply
        /// is serialized.
        /// </summary>
        [JsonIgnore]
        public System.Collections.Generic.List<NationalInstruments.SystemsManagement.MessageObjects.NIFeedResult> Feeds
        {
            get
            {
                return MessageBody.Feeds;
            }
            set
            {
                MessageBody.Feeds = value;
            }
        }

        [JsonIgnore]
        private SystemsManagementConfigureAndUpdateMultipleFeedsResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    string tempbody = BodyString;
                    // The same parse-once rule applies: an empty BodyString yields Status 0 and a
                    // null Feeds list.
                    _body = string.IsNullOrEmpty(tempbody) ? new SystemsManagementConfigureAndUpdateMultipleFeedsResponseBody() : JsonConvert.DeserializeObject<SystemsManagementConfigureAndUpdateMultipleFeedsResponseBody>(tempbody, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Turns the cached reply body into UTF-8 JSON with the default converters.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            // Rewrites the reply's body bytes into the LabviewJsonConverter form, including each
            // NIFeedResult.
            SystemsManagementConfigureAndUpdateMultipleFeedsResponseBody messageObject = JsonConvert.DeserializeObject<SystemsManagementConfigureAndUpdateMultipleFeedsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageObject, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // Reads each NIFeedResult through LabviewJsonConverter.Instance and writes the reply
            // body back in the default form.
            SystemsManagementConfigureAndUpdateMultipleFeedsResponseBody messageObject = JsonConvert.DeserializeObject<SystemsManagementConfigureAndUpdateMultipleFeedsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageObject, _converters));
        }

        public string GetBodyLogString()
        {
            string result = string.Empty;
            result += string.Format(CultureInfo.InvariantCulture, "Status={0} | ", Status);
            // For example, Status 0 gives "Status=0 | " followed by "Feeds=" and the list's
            // ToString text.
            result += string.Format(CultureInfo.InvariantCulture, "Feeds={0} | ", Feeds);
            return result;
        }

        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
    }
}
