using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.FileMoving.FileIngestionObjects;

namespace NationalInstruments.Skyline.FileMoving.FileMovingRulesManagementMessages
{
    /// <summary>
    /// Wire shape of the response body; the property names in the JSON attributes are the contract,
    /// so renaming them breaks existing senders and receivers.
    /// </summary>
    public class FileMovingRuleGetAllowedRootDestinationPathsResponseBody
    {
        [JsonProperty("allowedRootDestinationPaths")]
        public List<FileMovingRootDestinationPath> AllowedRootDestinationPaths { get; set; }
    }

    /// <summary>
    /// Response to a request to FileMovingRuleGetAllowedRootDestinationPaths.
    /// </summary>
    [Message(Name = Name)]
    public class FileMovingRuleGetAllowedRootDestinationPathsResponse : ResponseMessage
    {
        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "FileMovingRuleGetAllowedRootDestinationPathsResponse";
        /// <summary>
        /// construct outgoing message
        /// </summary>
        /// <param name="message">incoming message to deserialize</param>
        public FileMovingRuleGetAllowedRootDestinationPathsResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// Construct a message to be sent in response to a routing source.
        /// </summary>
        /// <param name="routingSource">The source of this message.</param>
        /// <param name="allowedRootDestinationPaths">All allowed root paths</param>
        public FileMovingRuleGetAllowedRootDestinationPathsResponse(IRoutingSource routingSource,
            List<FileMovingRootDestinationPath> allowedRootDestinationPaths) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the correlation id lets the requester pair this reply with its pending
            // request.
            CorrelationId = routingSource.CorrelationId;
            AllowedRootDestinationPaths = allowedRootDestinationPaths;
        }

        /// <summary>
        /// Construct a message to be sent in response to a routing source, but an error occured.
        /// </summary>
        /// <param name="routingSource">The source of this message.</param>
        /// <param name="error">The error that occured</param>
        public FileMovingRuleGetAllowedRootDestinationPathsResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The error reply still carries the correlation id so the waiting requester is
            // released instead of timing out.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// Kept out of JSON because the value lives in the body object, which is serialized on its
        /// own.
        /// </summary>
        [JsonIgnore]
        public List<FileMovingRootDestinationPath> AllowedRootDestinationPaths
        {
            get
            {
                return MessageBody.AllowedRootDestinationPaths;
            }
            set
            {
                MessageBody.AllowedRootDestinationPaths = value;
            }
        }

        /// <summary>
        /// Null until first access; filled lazily from the received body text or created empty for
        /// an outgoing message.
        /// </summary>
        private FileMovingRuleGetAllowedRootDestinationPathsResponseBody _body;
        /// <summary>
        /// Make sure that message body is an object in this message class.
        /// </summary>
        [JsonIgnore]
        private FileMovingRuleGetAllowedRootDestinationPathsResponseBody MessageBody
        {
            get
            {
                // Parsing happens once; later changes go to the cached object, so BodyString is
                // not read again.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // An empty or missing body yields a body with a null list rather than an
                    // exception.
                    _body = String.IsNullOrEmpty(bodyString) ? new FileMovingRuleGetAllowedRootDestinationPathsResponseBody()
                        : JsonConvert.DeserializeObject<FileMovingRuleGetAllowedRootDestinationPathsResponseBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Return a byte array representing this message.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so values set through the properties are what gets sent.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Shared by parsing and serializing so both directions use the same converters.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        /// <summary>
        /// Rewrites the body in place from the default JSON form to the LabVIEW form; the round
        /// trip goes through the typed body, so fields it does not declare are dropped.
        /// </summary>
        public static new void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<FileMovingRuleGetAllowedRootDestinationPathsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Reverse of ToLv: reads the LabVIEW form and writes back the default JSON form.
        /// </summary>
        public static new void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<FileMovingRuleGetAllowedRootDestinationPathsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// The list is interpolated with its type's ToString, so the log shows the type name and
        /// not the entries.
        /// </summary>
        public string GetBodyLogString() => string.Empty

            + $"{nameof(AllowedRootDestinationPaths)}={AllowedRootDestinationPaths} | ";

    }
}
