using System;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using RabbitMQ.Client;
using NationalInstruments.Skyline.MessageBus.Auth;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.MessageBus
{
    /// <summary>
    /// This class represents a generic bus message.
    /// </summary>
    /// <remarks>
    /// It normally represents a deserialized message that does not inherit from
    /// <see cref="MessageBase"/>.  It is also commonly used by a <see cref="AmqpConsumer" />
    /// to pass in a raw message that has not yet been deserialized.
    /// </remarks>
    public class GenericMessage : IRoutingSource, IHasError
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="GenericMessage"/> class.
        /// </summary>
        /// <param name="header">
        /// The header.
        /// </param>
        /// <param name="body">
        /// The body.
        /// </param>
        [JsonConstructor]
        public GenericMessage(MessageHeader header, byte[] body)
        {
            // Header must not be null: every property wrapper below dereferences it without
            // checking.
            Header = header;
            BodyBytes = body;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the header.
        /// </summary>
        public MessageHeader Header { get; set; }

        /// <summary>
        /// Gets or sets the body bytes.
        /// </summary>
        [SuppressMessage("Performance", "CA1819:Properties should not return arrays", Justification = "Byte arrays in data transfer objects are appropriate.")]
        public byte[] BodyBytes { get; set; }

        /// <summary>
        /// Gets the error associated with the message.
        /// See <see cref="IHasError"/> for more information.
        /// </summary>
        [JsonIgnore]
        public Error Error => Header.Error;

        /// <summary>
        /// Gets a value indicating whether the message has an error.
        /// See <see cref="IHasError"/> for more information.
        /// </summary>
        [JsonIgnore]
        public bool HasError => Header.HasError;

        /// <summary>
        /// Gets or sets the name of this message.
        /// </summary>
        [JsonIgnore]
        public string MessageName
        {
            get { return Header.MessageName; }
            set { Header.MessageName = value; }
        }

        /// <summary>
        /// Gets or sets the unique ID used to match requests and responses.
        /// <para>
        /// In general, requests in this package must explicitly set this property.
        /// </para>
        /// </summary>
        [JsonIgnore]
        public string CorrelationId
        {
            get { return Header.CorrelationId; }
            set { Header.CorrelationId = value; }
        }

        /// <summary>
        /// Gets or sets the timestamp of this message.
        /// </summary>
        [JsonIgnore]
        public DateTime Timestamp
        {
            get { return Header.Timestamp; }
            // Timestamps are normalized to UTC on write. Reads return whatever the header holds.
            set { Header.Timestamp = UnixTimeConversion.EnsureUniversalTime(value); }
        }

        /// <summary>
        /// Gets or sets the content type of this message.
        /// <para>
        /// In general, requests in this package must explicitly state their content type.
        /// </para>
        /// </summary>
        [JsonIgnore]
        public string ContentType
        {
            get { return Header.ContentType; }
            set { Header.ContentType = value; }
        }

        /// <summary>
        /// Gets or sets the reply to address for this message.
        /// </summary>
        [JsonIgnore]
        public string ReplyTo
        {
            get { return Header.ReplyTo; }
            set { Header.ReplyTo = value; }
        }

        /// <summary>
        /// Gets or sets the origin for this message..
        /// </summary>
        [JsonIgnore]
        public string Origin
        {
            get { return Header.Origin; }
            set { Header.Origin = value; }
        }

        /// <summary>
        /// Gets the unique ID of this message.
        /// </summary>
        [JsonIgnore]
        public string MessageId => Header.MessageId;

        /// <summary>
        /// Gets the delivery tag used to notify a <see cref="AmqpConsumer"/> that a message was successfully acknowledged.
        /// </summary>
        [JsonIgnore]
        public ulong DeliveryTag => Header.GetULongProperty("DeliveryTag");

        /// <summary>
        /// Gets the consumer tag used to notify a <see cref="AmqpConsumer"/> that a message was successfully acknowledged.
        /// </summary>
        [JsonIgnore]
        public string ConsumerTag => Header.GetProperty("ConsumerTag");

        /// <summary>
        /// Gets or sets the result of authentication when this message is received by a consumer.
        /// </summary>
        /// <remarks>
        /// This value is intended for internal reasons and should not be set or used by users of this library.
        /// </remarks>
        [JsonIgnore]
        public AuthResult AuthResult { get; set; }
        #endregion
    }
}
