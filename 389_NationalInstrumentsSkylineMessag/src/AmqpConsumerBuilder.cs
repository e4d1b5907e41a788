using System;
using NationalInstruments.Skyline.MessageBus.Auth;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using RabbitMQ.Client.Events;

namespace NationalInstruments.Skyline.MessageBus
{
    /// <summary>
    /// A wrapper to build an <see cref="AmqpConsumer"/>.
    /// </summary>
    public class AmqpConsumerBuilder
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AmqpConsumerBuilder"/> class.
        /// </summary>
        /// <param name="queueName">
        /// A string for the name of the queue.
        /// </param>
        /// <param name="callback">
        /// An action that takes a <see cref="GenericMessage"/> as a parameter.
        /// </param>
        public AmqpConsumerBuilder(string queueName, Action<GenericMessage> callback)
        {
            // RoutingKeyPrefix and PrefetchQueueDepth defaults are set here, so the consumer's
            // routing keys start with "Skyline." unless the prefix is changed before the consumer
            // is built.
            QueueName = queueName;
            Callback = callback;
            RoutingKeyPrefix = "Skyline";
            PrefetchQueueDepth = 100;
            // The consumer reads these properties only once, in its constructor, so changing them
            // afterwards has no effect on an existing consumer.
            AuthHandler = new NoAuthHandler();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the queue name.
        /// </summary>
        public string QueueName { get; private set; }

        /// <summary>
        /// Gets the callback.
        /// </summary>
        public Action<GenericMessage> Callback { get; private set; }

        /// <summary>
        /// Gets or sets the connection manager.
        /// </summary>
        public AmqpConnectionManager ConnectionManager { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the routing key prefix.
        /// </summary>
        public string RoutingKeyPrefix { get; set; }

        /// <summary>
        /// Gets or sets the callback to use when a message is received.
        /// <para>
        /// Intended for internal use.
        /// </para>
        /// </summary>
        public Action<BasicDeliverEventArgs> EventArgsCallback { get; set; }

        /// <summary>
        /// Gets or sets the trace to be used to log diagnostic information from this consumer.  If null (the default), trace logging from this service will be disabled.
        /// </summary>
        public ITraceLogger TraceLogger { get; set; }

        /// <summary>
        /// Gets or sets whether or not the queue is durable.
        /// </summary>
        public bool DurableQueue { get; set; }

        /// <summary>
        /// Gets or sets whether queue messages need to be asynchronously acknowledged by the client application before the
        /// broker can remove the message from its queue.
        /// </summary>
        /// <remarks>
        /// Defaults to <see langword="false"/>.
        /// </remarks>
        public bool ExplicitAck { get; set; }

        /// <summary>
        /// Gets or sets the maximum number of unacknowledged messages that may be queued for delivery.
        /// </summary>
        /// <remarks>
        /// Defaults to 100 (no more than 100 messages at a time).
        /// </remarks>
        public ushort PrefetchQueueDepth { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="IAuthHandler"/> used to authenticate messages from this consumer.
        /// <para>
        /// See <see cref="MessageHeader"/>'s <see cref="MessageHeader.ApiKey"/> and <see cref="AuthResult"/>'s <see cref="AuthResult.AuthType"/> property for more information.
        /// </para>
        /// </summary>
        /// <remarks>
        /// Defaults to <see cref="NoAuthHandler"/>.
        /// </remarks>
        public IAuthHandler AuthHandler { get; set; }
#endregion
    }
}
