using System;
using System.Linq;
using System.Threading;
using NationalInstruments.Skyline.MessageBus.Errors;
using Newtonsoft.Json;
using RabbitMQ.Client;
using RabbitMQ.Client.Events;
using RabbitMQ.Client.Exceptions;
using NationalInstruments.Skyline.MessageBus.Auth;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Skyline.MessageBus
{
    /// <summary>
    /// A simple AMQP data consumer.
    /// </summary>
    public class AmqpConsumer : IDisposable
    {
        #region Fields

        /// <summary>
        /// The backing store for the object.
        /// </summary>
        private volatile bool _isHandlingMessages;

        /// <summary>
        /// The backing store for the object.
        /// </summary>
        private ITraceLogger _traceLogger;

        /// <summary>
        /// The backing store for the object.
        /// </summary>
        private readonly object _channelLock = new object();

        /// <summary>
        /// The backing store for the object.
        /// </summary>
        private TracePoint _traceRawMessages;

        /// <summary>
        /// The backing store for the object.
        /// </summary>
        private readonly bool _explicitAck;

        /// <summary>
        /// The backing store for the object.
        /// </summary>
        private readonly string _queueName;

        /// <summary>
        /// The backing store for the object.
        /// </summary>
        private readonly string _exchangeName;

        /// <summary>
        /// The backing store for the object.
        /// </summary>
        private readonly string _routingKeyPrefix;

        /// <summary>
        /// The backing store for the object.
        /// </summary>
        private readonly Action<GenericMessage> _callback;

        /// <summary>
        /// The backing store for the object.
        /// </summary>
        private readonly Action<BasicDeliverEventArgs> _eventArgsCallback;

        /// <summary>
        /// The backing store for the object.
        /// </summary>
        private readonly IModel _channel;

        /// <summary>
        /// The backing store for the object.
        /// </summary>
        private readonly AutoResetEvent _channelRegistered;

        /// <summary>
        /// The backing store for the object.
        /// </summary>
        private readonly AutoResetEvent _channelUnregistered;

        /// <summary>
        /// The backing store for the object.
        /// </summary>
        private readonly EventingBasicConsumer _consumer;

        /// <summary>
        /// The backing store for the object.
        /// </summary>
        private readonly IAuthHandler _authHandler;

        /// <summary>
        /// The backing store for the object.
        /// </summary>
        private bool _disposed;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AmqpConsumer"/> class.
        /// </summary>
        /// <param name="builder">
        /// The builder.
        /// </param>
        /// <exception cref="SkylineException">
        /// The given queue name is invalid.
        /// </exception>
        /// <exception cref="SkylineException">
        /// An error occurred opening an AMQP channel for the given queue name.
        /// </exception>
        /// <exception cref="SkylineException">
        /// A timeout occurred opening an AMQP channel for the given queue name.
        /// </exception>
        /// <exception cref="SkylineException">
        /// An invalid operation occurred opening an AMQP channel for the given queue name.
        /// </exception>
        /// <exception cref="SkylineException">
        /// An error occurred opening an AMQP channel for the given queue name.
        /// </exception>
        /// <exception cref="SkylineException">
        /// A wire formatting exception occurred opening an AMQP channel for the given queue name.
        /// </exception>
        public AmqpConsumer(AmqpConsumerBuilder builder)
        {
            // When the builder gives no connection manager, the shared singleton is used, so every
            // consumer built this way opens its channel on the same connection and uses the same
            // exchange name.
            var connectionManager = builder.ConnectionManager ??
                                    AmqpConnectionManager.Instance;

            _explicitAck = builder.ExplicitAck;
            _queueName = builder.QueueName;
            _exchangeName = connectionManager.ExchangeName;
            _callback = builder.Callback;
            _eventArgsCallback = builder.EventArgsCallback;
            _routingKeyPrefix = builder.RoutingKeyPrefix;
            // Goes through the property setter, not the field, so the RawMessages trace point is
            // created along with the logger; a null logger leaves both unset.
            TraceLogger = builder.TraceLogger;
            _channelRegistered = new AutoResetEvent(false);
            _channelUnregistered = new AutoResetEvent(false);
            _authHandler = builder.AuthHandler;

            // Open a channel
            var channelReady = false;
            try
            {
                // A failure here is wrapped as one of three SkylineException codes below; any
                // other exception type passes through unwrapped. If QueueDeclare throws, the
                // channel already opened is disposed in the finally block, because the constructor
                // never finishes and Dispose can't be called.
                _channel = connectionManager.CreateChannel();

                // Declare a queue
                // NOTE: We set the queue to auto-delete if DurableQueue is false.
                _channel.QueueDeclare(_queueName,
                                     builder.DurableQueue,
                                     false,
                                     !builder.DurableQueue,
                                     null);

                // Ensure that the user knows of unhandled exceptions in the queue callback
                _channel.CallbackException += HandleCallbackException;

                // Prefetch size 0 means no byte limit; only the message count from
                // PrefetchQueueDepth caps unacknowledged deliveries. The count matters only when
                // ExplicitAck is on, because with auto-ack the broker doesn't wait for acks.
                _channel.BasicQos(0, builder.PrefetchQueueDepth, false);

                // The consumer object is built here but gets no deliveries until
                // StartHandlingMessages calls BasicConsume.
                _consumer = new EventingBasicConsumer(_channel);

                // These handlers must be attached before BasicConsume, otherwise the Registered
                // signal could fire before anyone listens and StartHandlingMessages would wait the
                // full timeout.
                _consumer.Received += (o, args) => MessageReceived(args);
                // AutoResetEvent wakes exactly one WaitOne and then clears itself, so every
                // BasicConsume must be matched by exactly one wait on this event.
                _consumer.Registered += (o, e) => _channelRegistered.Set();
                _consumer.Unregistered += (o, e) => _channelUnregistered.Set();
                channelReady = true;
            }
            catch (OperationInterruptedException ex)
            {
                throw new SkylineException("Operation Interrupted", SkylineErrorCodes.AmqpErrorOpeningChannel, ex);
            }
            catch (TimeoutException ex)
            {
                throw new SkylineException("Timeout", SkylineErrorCodes.RequestTimedOut, ex);
            }
            catch (InvalidOperationException ex)
            {
                throw new SkylineException("Invalid Operation", SkylineErrorCodes.AmqpErrorOpeningChannel, ex);
            }
            finally
            {
                if (!channelReady)
                {
                    _channel?.Dispose();
                }
            }
        }

        /// <summary>
        /// Logs an unhandled exception raised in the message callback.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="CallbackExceptionEventArgs"/>
        /// </param>
        private void HandleCallbackException(object sender, CallbackExceptionEventArgs e)
        {
            // Without this handler, exceptions thrown by the callback on the client's dispatch
            // thread would only be seen through the channel's CallbackException event; here they
            // are logged only when a logger exists.
            string log = "Unhandled exception in message callback: " + e.Exception.ToString();
            TraceLogger?.Error(log);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the trace logger.
        /// </summary>
        public ITraceLogger TraceLogger
        {
            get { return _traceLogger; }
            set
            {
                _traceLogger = value;
                if (_traceLogger == null)
                {
                    return;
                }

                // The trace point is only replaced when the new logger is non-null, so setting the
                // logger to null leaves the old trace point in place. MessageReceived checks the
                // logger first, so that stale trace point is never used.
                _traceRawMessages = _traceLogger.MakeTracePoint("RawMessages");
            }
        }

        /// <summary>
        /// Gets the consumer tag.
        /// </summary>
        public string ConsumerTag => _consumer?.ConsumerTags.FirstOrDefault();

        #endregion

        #region Public Methods

        /// <summary>
        /// Start the specified message callback.
        /// </summary>
        /// <exception cref="SkylineException">
        /// An error occurred sending the basic consume request.
        /// </exception>
        /// <exception cref="SkylineException">
        /// A timeout occurred sending the basic consume request.
        /// </exception>
        /// <exception cref="SkylineException">
        /// An invalid operation occurred sending the basic consume request.
        /// </exception>
        /// <exception cref="SkylineException">
        /// An invalid operation occurred sending the basic consume request.
        /// </exception>
        public void StartHandlingMessages()
        {
            // The lock serializes start and stop against each other and against ack, nack and bind
            // calls on the same channel, since an IModel must not be used from several threads at
            // once.
            lock (_channelLock)
            {
                if (_isHandlingMessages)
                {
                    return;
                }

                _channelRegistered.Reset();
                try
                {
                    // The autoAck argument is the inverse of ExplicitAck. When it is false, every
                    // delivery has to be settled through AcknowledgeMessage or
                    // NotAcknowledgeMessage, or it stays unacked and counts against the prefetch
                    // limit.
                    _channel.BasicConsume(_queueName, !_explicitAck, _consumer);
                }
                catch (OperationInterruptedException ex)
                {
                    throw new SkylineException("Operation Interrupted", SkylineErrorCodes.AmqpErrorPerformingBasicConsume, ex);
                }
                catch (TimeoutException ex)
                {
                    throw new SkylineException("Timeout", SkylineErrorCodes.RequestTimedOut, ex);
                }
                catch (InvalidOperationException ex)
                {
                    throw new SkylineException("Invalid Operation", SkylineErrorCodes.AmqpErrorPerformingBasicConsume, ex);
                }

                // Waits up to 10 seconds (10000 ms) for the broker's consume-ok. On timeout the
                // flag is still set, because the consume request was already sent, so that stop
                // and dispose cancel the consumer.
                if (!_channelRegistered.WaitOne(10000))
                {
                    _isHandlingMessages = true;
                    throw new SkylineException("Failed to register AMQP channel", SkylineErrorCodes.AmqpErrorPerformingBasicConsume);
                }

                // Set only after registration is confirmed, so a second Start call while the first
                // is in progress blocks on the lock instead of calling BasicConsume twice.
                _isHandlingMessages = true;
            }
        }

        /// <summary>
        /// Stop the specified message callback.
        /// </summary>
        /// <exception cref="SkylineException">
        /// An error occurred sending the basic cancel request.
        /// </exception>
        /// <exception cref="SkylineException">
        /// A timeout occurred sending the basic cancel request.
        /// </exception>
        /// <exception cref="SkylineException">
        /// An invalid operation occurred sending the basic cancel request.
        /// </exception>
        /// <exception cref="SkylineException">
        /// An unexpected exception occurred sending the basic cancel request.
        /// </exception>
        public void StopHandlingMessages()
        {
            lock (_channelLock)
            {
                if (!_isHandlingMessages)
                {
                    return;
                }

                // If the channel is already closed there is nothing to cancel; the flag is simply
                // cleared.
                if (_channel.IsOpen)
                {
                    try
                    {
                        _channel.BasicCancel(ConsumerTag);
                    }
                    catch (OperationInterruptedException ex)
                    {
                        // An interrupted operation means the channel has gone away, so the flag is
                        // cleared before rethrowing. Every other failure leaves it true, which
                        // lets a later Stop try again.
                        _isHandlingMessages = false;
                        throw new SkylineException("Operation Interrupted", SkylineErrorCodes.GenericError, ex);
                    }
                    catch (TimeoutException ex)
                    {
                        throw new SkylineException("Timeout", SkylineErrorCodes.RequestTimedOut, ex);
                    }
                    catch (InvalidOperationException ex)
                    {
                        throw new SkylineException("Invalid Operation", SkylineErrorCodes.GenericError, ex);
                    }
                    catch (Exception ex)
                    {
                        throw new SkylineException("Unexpected Exception", SkylineErrorCodes.GenericError, ex);
                    }

                    // Waits up to 10 seconds for the cancel-ok. On timeout the flag is not
                    // cleared.
                    if (!_channelUnregistered.WaitOne(10000))
                    {
                        throw new SkylineException("Failed to unregister AMQP channel", SkylineErrorCodes.GenericError);
                    }
                }

                _isHandlingMessages = false;
            }
        }

        /// <summary>
        /// Creates a Message from a BasicDeliverEventArgs and passes it to the registered callback.
        /// </summary>
        /// <param name="e">
        /// The deserialized string.
        /// </param>
        protected virtual void MessageReceived(BasicDeliverEventArgs e)
        {
            // When EventArgsCallback is set it takes priority and receives the raw delivery.
            // Header parsing, authentication and tracing are all skipped, and Callback is never
            // invoked.
            if (_eventArgsCallback != null)
            {
                _eventArgsCallback(e);
                return;
            }

            if (_callback != null)
            {
                var header = MessageHeader.Parse(e.RoutingKey, e.BasicProperties, ConsumerTag);
                // The delivery tag is copied into the header so that the callback can later pass
                // it to AcknowledgeMessage or NotAcknowledgeMessage.
                header.DeliveryTag = e.DeliveryTag;

                var msg = new GenericMessage(header, e.Body.ToArray());
                try
                {
                    // Authentication runs synchronously on the dispatch thread, so a slow auth
                    // handler holds up every later delivery on this channel.
                    msg.AuthResult = Authenticate(header.ApiKey);
                }
                catch (System.Threading.Tasks.TaskCanceledException)
                {
                    // A cancelled authentication drops the message without calling the callback.
                    // Under ExplicitAck the delivery is nacked so it returns to the queue.
                    _traceLogger?.Error("Authentication was cancelled for {0}.", new object[] { e.RoutingKey });
                    if (_explicitAck)
                    {
                        NotAcknowledgeMessage(e.DeliveryTag);
                    }
                    return;
                }

                if (_traceLogger != null && _traceRawMessages != null && _traceRawMessages.IsEnabled)
                {
                    _traceLogger.Log(_traceRawMessages, "MsgRx | " + msg.Header.LogString);
                }

                _callback(msg);
            }
            else
            {
                if (_traceLogger != null)
                {
                    _traceLogger.Error("No callback defined for {0}", new object[] { _queueName });
                }
            }
        }

        /// <summary>
        /// Authenticates the provided API key using the registered <see cref="IAuthHandler"/>.
        /// </summary>
        /// <param name="apiKey">The API key to authenticate.</param>
        /// <returns>The result of authentication.</returns>
        private AuthResult Authenticate(string apiKey)
        {
            if (_authHandler == null)
            {
                // A builder whose AuthHandler is set to null still gets the same result as the
                // builder's default handler.
                return new NoAuthHandler().Auth(apiKey);
            }

            return _authHandler.Auth(apiKey);
        }

        /// <summary>
        /// Send an acknowledgment to the broker that the associated message was processed.  Required when <see cref="AmqpConsumerBuilder.ExplicitAck"/> is enabled.
        /// </summary>
        /// <param name="deliveryTag">
        /// The delivery tag.
        /// </param>
        /// <exception cref="SkylineException">
        /// An operation was interrupted while acknowledging the message.
        /// </exception>
        /// <exception cref="SkylineException">
        /// A timeout occurred while acknowledging the message.
        /// </exception>
        /// <exception cref="SkylineException">
        /// An invalid operation occurred while acknowledging the message.
        /// </exception>
        public void AcknowledgeMessage(ulong deliveryTag)
        {
            // A delivery tag of 0 is treated as "nothing to acknowledge" and ignored, so messages
            // that were not delivered by a consumer can be passed in harmlessly. Real broker tags
            // start at 1.
            if (deliveryTag == 0ul)
            {
                return;
            }

            lock (_channelLock)
            {
                try
                {
                    // multiple is false, so only this one delivery is acknowledged, not all
                    // earlier ones.
                    _channel.BasicAck(deliveryTag, false);
                }
                catch (OperationInterruptedException ex)
                {
                    throw new SkylineException("Operation Interrupted", SkylineErrorCodes.GenericError, ex);
                }
                catch (TimeoutException ex)
                {
                    throw new SkylineException("Timeout", SkylineErrorCodes.RequestTimedOut, ex);
                }
                catch (InvalidOperationException ex)
                {
                    throw new SkylineException("Invalid Operation", SkylineErrorCodes.GenericError, ex);
                }
            }
        }

        /// <summary>
        /// Indicates to the broker that the associated message has not been processed.
        /// He broker should take appropriate steps to return that message to relevant queues based on retry policies or other relevant conditions.
        /// </summary>
        /// <remarks>
        /// At present, this method calls <see cref="IModelExensions.BasicNack"/> with the <c>requeue</c> argument set to <see langword="true" />.
        /// </remarks>
        /// <param name="deliveryTag">
        /// The delivery tag of the message which has not been processed
        /// </param>
        /// <exception cref="SkylineException">
        /// An operation was interrupted while not acknowledging the message.
        /// </exception>
        /// <exception cref="SkylineException">
        /// A timeout occurred while not acknowledging the message.
        /// </exception>
        /// <exception cref="SkylineException">
        /// An invalid operation occurred while not acknowledging the message.
        /// </exception>
        public void NotAcknowledgeMessage(ulong deliveryTag)
        {
            if (deliveryTag == 0ul)
            {
                return;
            }

            lock (_channelLock)
            {
                try
                {
                    // multiple is false and requeue is true, so only this delivery is returned to
                    // the queue, where it may be delivered again.
                    _channel.BasicNack(deliveryTag, false, true);
                }
                catch (OperationInterruptedException ex)
                {
                    throw new SkylineException("Operation Interrupted", SkylineErrorCodes.GenericError, ex);
                }
                catch (TimeoutException ex)
                {
                    throw new SkylineException("Timeout", SkylineErrorCodes.RequestTimedOut, ex);
                }
                catch (InvalidOperationException ex)
                {
                    throw new SkylineException("Invalid Operation", SkylineErrorCodes.GenericError, ex);
                }

            }
        }

        /// <summary>
        /// Registers a routing key binding between the data consumer's exchange, data consumer's queue, and data producer's exchange.
        /// </summary>
        /// <param name="bindingParameters">
        /// The data producer's <see cref="AmqpProducer.ExchangeName"/>
        /// </param>
        /// <exception cref="SkylineException">
        /// The given producer exchange name is invalid
        /// </exception>
        /// <exception cref="SkylineException">
        /// An error occurred trying to bind the consumer queue to the producer exchange for the given binding parameters
        /// </exception>
        /// <exception cref="SkylineException">
        /// A timeout occurred trying to bind the consumer queue to the producer exchange for the given binding parameters
        /// </exception>
        /// <exception cref="SkylineException">
        /// An invalid operation occurred trying to bind the consumer queue to the producer exchange for the given binding parameters
        /// </exception>
        /// <exception cref="SkylineException">
        /// A wire formatting exception occurred trying to bind the consumer queue to the producer exchange for the given binding parameters
        /// </exception>
        public void RegisterBinding(params string[] bindingParameters)
        {
            // The key is the prefix followed by each parameter, joined with dots. For example,
            // prefix "Skyline" with ("A", "B") gives "Skyline.A.B"; with no parameters the key is
            // just the prefix.
            var routingKey = _routingKeyPrefix;
            foreach (var param in bindingParameters)
            {
                routingKey += "." + param;
            }

            lock (_channelLock)
            {
                try
                {
                    _channel.QueueBind(_queueName, _exchangeName, routingKey, null);
                }
                catch (OperationInterruptedException ex)
                {
                    throw new SkylineException("Operation Interrupted", SkylineErrorCodes.AmqpErrorBindingQueue, ex);
                }
                catch (TimeoutException ex)
                {
                    throw new SkylineException("Timeout", SkylineErrorCodes.RequestTimedOut, ex);
                }
                catch (InvalidOperationException ex)
                {
                    throw new SkylineException("Invalid Operation", SkylineErrorCodes.AmqpErrorBindingQueue, ex);
                }
                catch (WireFormattingException ex)
                {
                    throw new SkylineException("Invalid Queue Name", SkylineErrorCodes.AmqpErrorBindingQueue, ex);
                }
            }
        }

        /// <summary>
        /// Unregisters a routing key binding between the data consumer's exchange, data consumer's queue, and data producer's exchange.
        /// </summary>
        /// <param name="bindingParameters">
        /// The data producer's <see cref="AmqpProducer.ExchangeName"/>
        /// </param>
        /// <exception cref="SkylineException">
        /// An error occurred trying to unbind the consumer queue from the producer exchange for the given binding parameters
        /// </exception>
        /// <exception cref="SkylineException">
        /// A timeout occurred trying to unbind the consumer queue from the producer exchange for the given binding parameters
        /// </exception>
        /// <exception cref="SkylineException">
        /// An invalid operation occurred trying to unbind the consumer queue from the producer exchange for the given binding parameters
        /// </exception>
        public void UnregisterBinding(params string[] bindingParameters)
        {
            // The key has to be built exactly as in RegisterBinding, or the unbind will not match
            // the binding it is meant to remove.
            var routingKey = _routingKeyPrefix;
            foreach (var param in bindingParameters)
            {
                routingKey += "." + param;
            }

            lock (_channelLock)
            {
                try
                {
                    _channel.QueueUnbind(_queueName, _exchangeName, routingKey, null);
                }
                catch (OperationInterruptedException ex)
                {
                    throw new SkylineException("Operation Interrupted", SkylineErrorCodes.AmqpErrorUnbindingQueue, ex);
                }
                catch (TimeoutException ex)
                {
                    throw new SkylineException("Timeout", SkylineErrorCodes.RequestTimedOut, ex);
                }
                catch (InvalidOperationException ex)
                {
                    throw new SkylineException("Invalid Operation", SkylineErrorCodes.AmqpErrorUnbindingQueue, ex);
                }
            }
        }

        #region IDisposable

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        public void Dispose() // Implemented here in accordance with CA1063:ImplementIDisposableCorrectly
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <see langword="true"/> to release both managed and unmanaged resources; <see langword="false"/> to release only unmanaged resources.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the managed path releases anything, since there is no finalizer. The _disposed
            // check makes repeated Dispose calls do nothing.
            if (disposing)
            {
                if (!_disposed)
                {
                    try
                    {
                        // Stop is attempted before the channel is closed so the broker receives a
                        // proper cancel. Its SkylineExceptions are swallowed so that disposal
                        // still completes.
                        StopHandlingMessages();
                    }
                    catch (SkylineException)
                    {
                        // This may cause an exception if the consumer has already stopped
                    }

                    _channel.Dispose();
                    _channelRegistered.Dispose();
                    _channelUnregistered.Dispose();
                    _disposed = true;
                }
            }
        }

        #endregion

        #endregion
    }
}
