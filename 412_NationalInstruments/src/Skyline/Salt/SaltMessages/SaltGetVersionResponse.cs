using System;
using System.Globalization;
using NationalInstruments.Skyline.Salt.SaltObjects;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    /// <summary>
    /// Wire shape of the reply; JSON names are "version" and "status".
    /// </summary>
    public class SaltGetVersionResponseBody
    {
        /// <summary>
        /// Salt service version number
        /// </summary>
        [JsonProperty("version")]
        public string Version { get; set; }

        /// <summary>
        /// Status of the message receipt; data structure ErrorEntry
        /// </summary>
        [JsonProperty("status")]
        public ErrorEntry Status { get; set; }
    }

    /// <summary>
    /// Reply to a version request, addressed to the requester's ReplyTo; holds version and status,
    /// or an Error.
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class SaltGetVersionResponse : ResponseMessage
    {
        /// <summary>
        /// Shared by body serialization and both LabVIEW conversions so they stay matched.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "SaltGetVersionResponse";

        /// <summary>
        /// Used to cache the deserialized message contents.
        /// </summary>
        private SaltGetVersionResponseBody _body;

        /// <summary>
        /// Initializes an instance of a SaltGetVersionResponse message from a generic message.
        /// </summary>
        /// <param name="message">The generic message to initialize the instance from.</param>
        public SaltGetVersionResponse(GenericMessage message) : base(message)
        { }

        /// <summary>
        /// Constructs a response message.
        /// </summary>
        /// <param name="routingSource">The routing source; used to get the routing information for the response.</param>
        /// <param name="version"> Salt service version number</param>
        /// <param name="status"> Status of the message receipt; data structure ErrorEntry in this structure ErrorEntry</param>
        public SaltGetVersionResponse(IRoutingSource routingSource, string version, ErrorEntry status)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the correlation id lets the requester match this reply.
            CorrelationId = routingSource.CorrelationId;
            Version = version;
            // Both setters fill the same cached body that is serialized on send.
            Status = status;
        }

        /// <summary>
        /// Constructs a response message.
        /// </summary>
        /// <param name="routingSource">The routing source; used to get the routing information for the response.</param>
        /// <param name="error">The error to send in the response.</param>
        public SaltGetVersionResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            // Only Error is set; Version and Status stay null.
            Error = error;
        }

        /// <summary>
        /// Salt service version number
        /// </summary>
        [JsonIgnore]
        public string Version
        {
            get { return MessageBody.Version; }
            set { MessageBody.Version = value; }
        }
        /// <summary>
        /// Status of the message receipt; data structure ErrorEntry
        /// </summary>
        [JsonIgnore]
        public ErrorEntry Status
        {
            get { return MessageBody.Status; }
            set { MessageBody.Status = value; }
        }

        /// <summary>
        /// Gets the body of the message as a class instance.
        /// </summary>
        [JsonIgnore]
        private SaltGetVersionResponseBody MessageBody
        {
            get
            {
                // Parsed on first access and cached; later raw changes are ignored.
                if (_body == null)
                {
                    var json = BodyString;
                    // An empty or null body gives a body with Version and Status null.
                    _body = string.IsNullOrEmpty(json) ? new SaltGetVersionResponseBody() : 
                        JsonConvert.DeserializeObject<SaltGetVersionResponseBody>(json, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so property values are what get sent.
            string serializedValue = JsonConvert.SerializeObject(MessageBody, _converters);
            return System.Text.Encoding.UTF8.GetBytes(serializedValue);
        }

        /// <summary>
        /// Rewrites the raw body in place into LabVIEW JSON; this instance's cache is not updated.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            string str = System.Text.Encoding.UTF8.GetString(generic.BodyBytes);
            SaltGetVersionResponseBody body = JsonConvert.DeserializeObject<SaltGetVersionResponseBody>(str, _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(
                JsonConvert.SerializeObject(body, 
                LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Inverse of ToLv, back to bus JSON.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            string str = System.Text.Encoding.UTF8.GetString(generic.BodyBytes);
            SaltGetVersionResponseBody body = JsonConvert.DeserializeObject<SaltGetVersionResponseBody>(
                str, 
                LabviewJsonConverter.Instance);
            generic.BodyBytes = 
                System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, 
                _converters));
        }

        /// <summary>
        /// Output ends with " | "; a null Version prints as empty.
        /// </summary>
        public string GetBodyLogString()
        {
            var bodyMembers = string.Empty;
            bodyMembers += string.Format(CultureInfo.InvariantCulture, "Version={0} | ", Version);
            bodyMembers += string.Format(CultureInfo.InvariantCulture, "Status={0} | ", Status);
            return bodyMembers;
        }
    }
}
