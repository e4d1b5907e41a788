/*
 * Base type for bus messages: every routing and metadata accessor reads or writes the
 * MessageHeader, most of them through its string Properties map, while the body is kept as raw
 * bytes. Subclasses supply the body by overriding GetMessageBodyAsBytes, which BodyBytes calls
 * lazily on first read. Only Header and BodyBytes take part in JSON serialization, because every
 * other public member is marked JsonIgnore, and the JsonConstructor rebuilds a message from those
 * two values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using Newtonsoft.Json;
using RabbitMQ.Client;
using NationalInstruments.Skyline.MessageBus.Auth;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.MessageBus
{
    public abstract class MessageBase : IRoutingSource, IHasError
    {
        public const string RoutingKeyPrefix = "Skyline";

        /// <summary>
        /// Cached body; null until BodyBytes is first read or assigned.
        /// </summary>
        private byte[] _body;

        [SuppressMessage("Performance",
            "CA1819:Properties should not return arrays",
            Justification = "Suppressed to enable code analysis ruleset. Evaluate and potentially fix.")]
        protected internal static JsonConverter[] DefaultConverters => Serialization.DefaultConverters;

        /// <summary>
        /// Returns a new array holding the default converters followed by the given one; the shared
        /// default array itself is not modified.
        /// </summary>
        protected internal static JsonConverter[] GetCustomConverters(JsonConverter converter)
        {
            var converters = new List<JsonConverter>(DefaultConverters) {converter};
            return converters.ToArray();
        }

        protected MessageBase(string messageName, string contentType, string routingParam)
        {
            Header = new MessageHeader(messageName, contentType, routingParam);
        }

        /// <summary>
        /// Copies the header reference, so this message and the source share one MessageHeader
        /// object and edits through either are seen by both.
        /// </summary>
        protected MessageBase(GenericMessage message)
        {
            Header = message.Header;
            BodyBytes = message.BodyBytes;
            AuthResult = message.AuthResult;
        }

        [JsonConstructor]
        protected MessageBase(MessageHeader header, byte[] body)
        {
            Header = header;
            BodyBytes = body;
        }

        public MessageHeader Header { get; protected set; }

        [SuppressMessage("Performance",
            "CA1819:Properties should not return arrays",
            Justification = "Byte arrays in data transfer objects are appropriate.")]
        public byte[] BodyBytes
        {
            // When the cache is null the subclass hook runs; because the base hook returns null, a
            // message without an override runs the hook again on every read and BodyBytes stays
            // null.
            get => _body ?? (_body = GetMessageBodyAsBytes());
            protected set => _body = value;
        }

        /// <summary>
        /// Reads the cache field directly rather than BodyBytes, so it is empty until the body has
        /// been produced or assigned.
        /// </summary>
        [JsonIgnore]
        protected string BodyString => _body == null
            ? string.Empty
            : Encoding.UTF8.GetString(_body);

        protected virtual byte[] GetMessageBodyAsBytes()
        {
            return null;
        }

        protected virtual string GetBodyLogString()
        {
            return string.Empty;
        }

        [JsonIgnore]
        public Error Error
        {
            get => Header.Error;
            protected set => Header.Error = value;
        }

        [JsonIgnore]
        public bool HasError => Header.HasError;

        [JsonIgnore]
        public string MessageName
        {
            get => Header.MessageName;
            set => Header.MessageName = value;
        }

        [JsonIgnore]
        public string CorrelationId
        {
            get => Header.CorrelationId;
            set => Header.CorrelationId = value;
        }

        [JsonIgnore]
        public DateTime Timestamp
        {
            get => Header.Timestamp;
            set => Header.Timestamp = value.EnsureUniversalTime();
        }

        [JsonIgnore]
        public string ContentType
        {
            get => Header.ContentType;
            set => Header.ContentType = value;
        }

        [JsonIgnore]
        public string RoutingKey
        {
            get => Header.RoutingKey;
            set => Header.RoutingKey = value;
        }

        [JsonIgnore]
        public string Origin
        {
            get => Header.Origin;
            set => Header.Origin = value;
        }

        [JsonIgnore]
        public string ReplyTo
        {
            get => Header.ReplyTo;
            set => Header.ReplyTo = value;
        }

        [JsonIgnore]
        public bool IgnoreResponse
        {
            get => Header.IgnoreResponse;
            set => Header.IgnoreResponse = value;
        }

        [JsonIgnore]
        public string MessageId => GetProperty("MessageId");

        [JsonIgnore]
        public ulong DeliveryTag => GetULongProperty("DeliveryTag");

        [JsonIgnore]
        public string ConsumerTag => GetProperty("ConsumerTag");

        [JsonIgnore]
        public bool Persistent
        {
            get => GetBoolProperty("Persistent");
            // Stores the flag as the text "True" or "False", which GetBoolProperty parses back.
            protected set => Header.Properties["Persistent"] = Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        [JsonIgnore]
        public AuthResult AuthResult { get; protected set; }

        protected string GetProperty(string key)
        {
            // A missing key yields an empty string, never null, and the typed getters below treat
            // that as their default.
            return Header.Properties.TryGetValue(key, out var val) ? val : string.Empty;
        }

        protected string GetStringProperty(string key)
        {
            return GetProperty(key);
        }

        protected bool GetBoolProperty(string key)
        {
            var value = GetProperty(key);
            // Empty or missing gives false; any other text must parse as a boolean or Convert
            // throws FormatException.
            return !string.IsNullOrEmpty(value) && Convert.ToBoolean(value, CultureInfo.InvariantCulture);
        }

        protected int GetIntProperty(string key)
        {
            var value = GetProperty(key);
            // Missing or empty gives 0; non-numeric text throws FormatException and text outside
            // the Int32 range throws OverflowException.
            return !string.IsNullOrEmpty(value) ? Convert.ToInt32(value, CultureInfo.InvariantCulture) : 0;
        }

        protected ulong GetULongProperty(string key)
        {
            var value = GetProperty(key);
            // Same rules as GetIntProperty but unsigned 64-bit, so negative text such as "-1"
            // throws OverflowException.
            return !string.IsNullOrEmpty(value) ? Convert.ToUInt64(value, CultureInfo.InvariantCulture) : 0;
        }

        protected void SetProperty(string key, string value)
        {
            Header.Properties[key] = value;
        }
    }
}
