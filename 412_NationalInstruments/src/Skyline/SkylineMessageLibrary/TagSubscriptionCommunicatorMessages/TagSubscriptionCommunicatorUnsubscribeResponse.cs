using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagSubscriptionCommunicatorMessages
{
    /// <summary>
    /// Response to unsubscribe request from Tag Subscription Communicator
    /// </summary>
    [Message(Name = "TagSubscriptionCommunicatorUnsubscribeResponse")]
    public class TagSubscriptionCommunicatorUnsubscribeResponse : ResponseMessage
    {
        /// <summary>
        /// Must stay equal to the Message attribute's Name, since the attribute and the base
        /// constructor both carry this string.
        /// </summary>
        public const string Name = "TagSubscriptionCommunicatorUnsubscribeResponse";


        #region Static members

        /// <summary>
        /// Shared by body parsing, serialization and ToLv/FromLv so that plain JSON is always read
        /// and written with the same converters.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        #endregion

        #region Instance variables

        private TagSubscriptionCommunicatorUnsubscribeResponseBody _body;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TagSubscriptionCommunicatorUnsubscribeResponse"/> class.
        /// </summary>
        public TagSubscriptionCommunicatorUnsubscribeResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref = "TagSubscriptionCommunicatorUnsubscribeResponse" /> class.
        /// </summary>
        public TagSubscriptionCommunicatorUnsubscribeResponse(IRoutingSource routingSource, List<String> invalidSubscriptionIds)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the request's correlation id is what lets the requester match this reply to
            // its request.
            CorrelationId = routingSource.CorrelationId;

            // Goes through MessageBody, so the body object exists from construction on and is the
            // one later serialized.
            InvalidSubscriptionIds = invalidSubscriptionIds;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TagSubscriptionCommunicatorUnsubscribeResponse"/> class.
        /// </summary>
        public TagSubscriptionCommunicatorUnsubscribeResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;

            // Error replies leave the body untouched; InvalidSubscriptionIds then reads a body
            // parsed from an empty BodyString, which gives null.
            Error = error;
        }

        #endregion

        #region Instance properties
        [JsonIgnore]
        public List<String> InvalidSubscriptionIds
        {
            // Reading this may parse BodyString on first access; the getter does not cache a
            // separate copy of the list.
            get { return MessageBody.InvalidSubscriptionIds; }
            set { MessageBody.InvalidSubscriptionIds = value; }
        }

        /// <summary>
        /// Strongly typed version of body.
        /// Efficiency is critical, so the message stores both a string and an object body.
        /// The body object can be changed any time the message is being constructed, but
        /// if .BodyString is accessed, it will be deserialized.
        ///
        /// IMPORTANT: do not store references to the Body for later use, it could be
        /// reserialized!
        /// </summary>
        [JsonIgnore]
        private TagSubscriptionCommunicatorUnsubscribeResponseBody MessageBody
        {
            get
            {
                // The body is built once and cached; later edits go to this object, not back into
                // BodyString.
                if (_body == null)
                {
                    string foo = BodyString;
                    // An empty or null body string yields a fresh body whose list is null rather
                    // than a parse failure.
                    _body = string.IsNullOrEmpty(foo) ? new TagSubscriptionCommunicatorUnsubscribeResponseBody() : JsonConvert.DeserializeObject<TagSubscriptionCommunicatorUnsubscribeResponseBody>(foo, _converters);
                }

                return _body;
            }
        }

        #endregion

        #region Instance methods

        /// <summary>
        /// Converts the body to JSON bytes for net comms.
        /// </summary>
        /// <returns>The bytes that should be used as the body.</returns>
        protected override byte[]GetMessageBodyAsBytes()
        {
            // Serializes the cached object, so changes made through the properties after
            // construction are what go on the wire.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converts JSON into Labview-JSON, since bodies are double-encoded for Labview
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            // Parses plain JSON with the default converters, then writes it back with the LabVIEW
            // converter; the order of converters is reversed in FromLv.
            TagSubscriptionCommunicatorUnsubscribeResponseBody body = JsonConvert.DeserializeObject<TagSubscriptionCommunicatorUnsubscribeResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts Labview-JSON into JSON
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            // Input is LabVIEW-JSON here, so the LabVIEW converter must be used for reading and
            // the default ones for writing.
            TagSubscriptionCommunicatorUnsubscribeResponseBody body = JsonConvert.DeserializeObject<TagSubscriptionCommunicatorUnsubscribeResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        public string GetBodyLogString()
        {
            string result = string.Empty;
            // The list is formatted with its ToString, so the log shows the type name rather than
            // the ids, and a null list shows as empty.
            result += string.Format(CultureInfo.InvariantCulture, "InvalidSubscriptionIds={0} | ", InvalidSubscriptionIds);
            return result;
        }

        #endregion
    }
}
