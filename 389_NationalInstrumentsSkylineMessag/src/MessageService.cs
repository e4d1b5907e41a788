/*
 * Connects a named service to an AMQP broker by pairing one MessagePublisher with one
 * MessageSubscriber, both built from the settings in a MessageServiceBuilder. The constructor
 * points the publisher's ReplyTo at the queue the subscriber listens on, so replies to this
 * service's requests come back to its own subscriber. The synchronous and async request methods
 * publish through the publisher and then wait on the subscriber for the matching reply, returning
 * null when none arrives. Fire-and-forget sends go straight to the publisher, and Dispose shuts
 * down the subscriber before the publisher.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Skyline.MessageBus.Interfaces;



namespace NationalInstruments.Skyline.MessageBus
{
    /// <summary>
    /// Represents a service that connects to and communicates with an AMQP broker using a MessageEngine
    /// </summary>    
    public class MessageService : IMessageService, IDisposable
    {
        #region constants

        /// <summary>
        /// Timeout in milliseconds (10 seconds); MessageServiceBuilder starts with this value, and
        /// the overloads without a timeout pass RequestTimeout instead.
        /// </summary>
        public const int DefaultRequestTimeout = 10000;
        #endregion

        #region constructors

        /// <summary>
        /// Creates a service with default settings for the given service name.
        /// </summary>
        /// <param name="serviceName"></param>
        public MessageService(string serviceName) : this(new MessageServiceBuilder(serviceName)) { }

        /// <summary>
        /// The name properties must be set first, because FullName, which is computed from them,
        /// names both the reply queue and the default subscriber queue.
        /// </summary>
        public MessageService(MessageServiceBuilder builder)
        {
            ServiceName = builder.ServiceName;
            // With no instance name given, a random 8-character one is used, so separate instances
            // of one service get separate queues.
            InstanceName = builder.InstanceName ?? GetUniqueInstanceName();

            // A custom SubscriberBuilder may listen on a queue other than FullName, so ReplyTo
            // takes that queue name; otherwise replies would go to a queue nobody consumes.
            RequestTimeout = builder.RequestTimeout;

            //if subscriberBuilder used: make sure that the replyTo and queueName are the same
            var replyToQueueAndQueueNameForAdvancedSubscription = builder.SubscriberBuilder != null ? builder.SubscriberBuilder.QueueName : FullName;

            // Both the publisher and the subscriber get the same ConnectionManager from the
            // builder, which may be null because it is optional.
            _publisher = new MessagePublisher(new MessagePublisherBuilder(ServiceName)
            {
                ConnectionManager = builder.ConnectionManager,
                ReplyTo = replyToQueueAndQueueNameForAdvancedSubscription
            });


            // When the caller supplies a SubscriberBuilder it is used as-is, and
            // NumberOfAmqpConsumers and ConnectionManager from this builder are not applied to it.
            MessageSubscriberBuilder subscriberBuilder = builder.SubscriberBuilder ?? new MessageSubscriberBuilder(FullName)
            {
                ConnectionManager = builder.ConnectionManager,
                NumberOfAmqpConsumers = builder.NumberOfAmqpConsumers,
                RegisterDefaultBinding = true,
                IsInstanceSubscriber = true
            };

            _subscriber = new MessageSubscriber(subscriberBuilder);

        }

        /// <summary>
        /// Guid.ToString() uses the hyphenated 36-character form, so the first 8 characters are hex
        /// digits before the first hyphen, e.g. "3f2a9c1e".
        /// </summary>
        public static string GetUniqueInstanceName()
        {
            return Guid.NewGuid().ToString().Substring(0, 8);
        }

        public static string GetFullName(string serviceName, string instanceName)
        {
            // Examples: ("Alarms", "3f2a9c1e") gives "Alarms_3f2a9c1e"; ("Alarms", null) or
            // ("Alarms", "") gives "Alarms". The invariant culture keeps the result the same on
            // every machine.
            return string.IsNullOrEmpty(instanceName) ? serviceName : string.Format(CultureInfo.InvariantCulture, "{0}_{1}", serviceName, instanceName);
        }
        #endregion

        #region Properties

        public string ServiceName { get; private set; }
        public string InstanceName { get; private set; }

        #region Computed Properties
        public string FullName => GetFullName(ServiceName, InstanceName);
        #endregion

        /// <summary>
        /// Reading this before a logger is set throws, which is why the internal methods read
        /// _traceLogger directly instead.
        /// </summary>
        public ITraceLogger TraceLogger {
            get {
                return _traceLogger ?? throw new InvalidOperationException("No TraceLogger set");
            }
            set {
                _traceLogger = value;
                // Assigning null clears only this service's logger; the subscriber keeps whatever
                // logger it was last given.
                if (_traceLogger == null)
                {
                    return;
                }

                _subscriber.TraceLogger = _traceLogger;
            }
        }


        /// <summary>
        /// Milliseconds to timeout waiting for response to a request
        /// </summary>
        /// <value>The default request timeout.</value>
        public int RequestTimeout { get; private set; }

        public MessagePublisher Publisher => _publisher; 

        public MessageSubscriber Subscriber => _subscriber;

        #endregion

        #region Methods

        #region Send Messages
        /// <summary>
        /// Sends a request message to specific service
        /// All messages received by that service with a matching routingkey will receive this request.
        /// Note, that if multiple services are connected with the routingKey, only one of these will receive the request.
        /// </summary>        
        /// <param name="message"></param>
        public void PublishRequest(RequestMessage message) {
            PublishRequest(message, false);
        }

        /// <summary>
        /// The mandatory flag is passed to the publisher; under AMQP, a mandatory message that no
        /// queue can take is returned to the sender, and RegisterBasicReturnCallback is where those
        /// returns are received.
        /// </summary>
        public void PublishRequest(RequestMessage message, bool mandatory) {
            _publisher.PublishMessage(message, mandatory);
        }

        /// <summary>
        /// Sends a message generically.  This is usually used to send a response to a request.
        /// </summary>        
        public void PublishResponse(ResponseMessage message)
        {
            _publisher.PublishMessage(message);
        }

        /// <summary>
        /// Sends a routed message.
        /// </summary>        
        public void PublishRoutedMessage(RoutedMessage message, bool ignoreResponse = true)
        {
            // The flag travels with the message; a receiver calling PublishGenericResponse sends a
            // reply only when it is false, so by default routed messages get no reply.
            message.IgnoreResponse = ignoreResponse;
            _publisher.PublishMessage(message);
        }

        public void PublishBroadcast(BroadcastMessage message)
        {
            _publisher.PublishMessage(message);
        }

        public void PublishGenericMessage(GenericMessage message)
        {
            _publisher.PublishMessage(message);
        }
        #endregion

        #region Send Synchronous Messages
        /// <summary>
        /// Each overload set without a timeout uses RequestTimeout and mandatory false, and
        /// forwards to the fullest overload.
        /// </summary>
        public GenericMessage PublishSynchronousMessage(RequestMessage message)
        {
            return PublishSynchronousMessage(message, RequestTimeout, false);
        }

        public GenericMessage PublishSynchronousMessage(RequestMessage message, int timeout)
        {
            return InternalPublishSynchronousRequest(message, timeout, false);
        }

        public GenericMessage PublishSynchronousMessage(RequestMessage message, int timeout, bool mandatory)
        {
            return InternalPublishSynchronousRequest(message, timeout, mandatory);
        }

        public GenericResponse PublishSynchronousMessage(RoutedMessage message)
        {
            return PublishSynchronousMessage(message, RequestTimeout, false);
        }

        public GenericResponse PublishSynchronousMessage(RoutedMessage message, int timeout)
        {
            // Set so the receiver sends back a GenericResponse to wait for; without it the call
            // would just run until the timeout.
            message.IgnoreResponse = false;
            GenericMessage responseMessage = InternalPublishSynchronousRequest(message, timeout, false);
            // A null result (no reply) passes through as null instead of being converted.
            return responseMessage?.ToGenericResponse();
        }

        public GenericResponse PublishSynchronousMessage(RoutedMessage message, int timeout, bool mandatory)
        {
            message.IgnoreResponse = false;
            GenericMessage responseMessage = InternalPublishSynchronousRequest(message, timeout, mandatory);
            return responseMessage?.ToGenericResponse();
        }

        public GenericMessage PublishSynchronousMessage(GenericMessage message)
        {
            return PublishSynchronousMessage(message, RequestTimeout, false);
        }

        public GenericMessage PublishSynchronousMessage(GenericMessage message, int timeout)
        {
            return InternalPublishSynchronousRequest(message, timeout, false);
        }

        public GenericMessage PublishSynchronousMessage(GenericMessage message, int timeout, bool mandatory)
        {
            return InternalPublishSynchronousRequest(message, timeout, mandatory);
        }
        #endregion

        #region Send Synchronous Messages (Async)

        /// <summary>
        /// The async overloads mirror the synchronous ones, but do not log when no reply arrives.
        /// </summary>
        public Task<GenericMessage> PublishSynchronousMessageAsync(RequestMessage message, CancellationToken token)
        {
            return PublishSynchronousMessageAsync(message, RequestTimeout, false, token);
        }

        public Task<GenericMessage> PublishSynchronousMessageAsync(RequestMessage message, int timeout, CancellationToken token)
        {
            return InternalPublishSynchronousRequestAsync(message, timeout, false, token);
        }

        public Task<GenericMessage> PublishSynchronousMessageAsync(RequestMessage message, int timeout, bool mandatory, CancellationToken token)
        {
            return InternalPublishSynchronousRequestAsync(message, timeout, mandatory, token);
        }

        public Task<GenericResponse> PublishSynchronousMessageAsync(RoutedMessage message, CancellationToken token)
        {
            return PublishSynchronousMessageAsync(message, RequestTimeout, false, token);
        }

        public async Task<GenericResponse> PublishSynchronousMessageAsync(RoutedMessage message, int timeout, CancellationToken token)
        {
            message.IgnoreResponse = false;
            // ConfigureAwait(false) lets the conversion run without returning to the caller's
            // synchronization context.
            GenericMessage responseMessage = await InternalPublishSynchronousRequestAsync(message, timeout, false, token).ConfigureAwait(false);
            return responseMessage?.ToGenericResponse();
        }

        public async Task<GenericResponse> PublishSynchronousMessageAsync(RoutedMessage message, int timeout, bool mandatory, CancellationToken token)
        {
            message.IgnoreResponse = false;
            GenericMessage responseMessage = await InternalPublishSynchronousRequestAsync(message, timeout, mandatory, token).ConfigureAwait(false);
            return responseMessage?.ToGenericResponse();
        }

        public Task<GenericMessage> PublishSynchronousMessageAsync(GenericMessage message, CancellationToken token)
        {
            return PublishSynchronousMessageAsync(message, RequestTimeout, false, token);
        }

        public Task<GenericMessage> PublishSynchronousMessageAsync(GenericMessage message, int timeout, CancellationToken token)
        {
            return InternalPublishSynchronousRequestAsync(message, timeout, false, token);
        }

        public Task<GenericMessage> PublishSynchronousMessageAsync(GenericMessage message, int timeout, bool mandatory, CancellationToken token)
        {
            return InternalPublishSynchronousRequestAsync(message, timeout, mandatory, token);
        }
        #endregion
        /// <summary>
        /// Sends a generic response based on the request
        /// </summary>
        public void PublishGenericResponse(RoutedMessage request)
        {
            InternalPublishGenericResponse(request, null);
        }

        public void PublishGenericResponse(RoutedMessage request, Error error)
        {
            InternalPublishGenericResponse(request, error);
        }

        #endregion

        /// <summary>
        /// The subscriber publishes through the given publisher and blocks up to timeout
        /// milliseconds for the reply; null means none came, and this is logged with the routing
        /// key only if a logger is set.
        /// </summary>
        private GenericMessage InternalPublishSynchronousRequest(MessageBase message, int timeout, bool mandatory)
        {
            GenericMessage responseMessage = _subscriber.WaitForMessage(_publisher, message, timeout, mandatory);
            
            if (_traceLogger != null && responseMessage == null)
            {
                _traceLogger.Error("Service did not respond | {0}", message.RoutingKey);
            }

            return responseMessage;
        }

        private Task<GenericMessage> InternalPublishSynchronousRequestAsync(MessageBase message, int timeout, bool mandatory, CancellationToken token)
        {
            return _subscriber.WaitForMessageAsync(_publisher, message, timeout, mandatory, token);
        }

        /// <summary>
        /// This overload is picked for GenericMessage arguments and logs the message name instead
        /// of the routing key.
        /// </summary>
        private GenericMessage InternalPublishSynchronousRequest(GenericMessage message, int timeout, bool mandatory)
        {
            GenericMessage responseMessage = _subscriber.WaitForMessage(_publisher, message, timeout, mandatory);

            if (_traceLogger != null && responseMessage == null)
            {
                _traceLogger.Error("Service did not respond | {0}", message.MessageName);
            }

            return responseMessage;
        }

        private Task<GenericMessage> InternalPublishSynchronousRequestAsync(GenericMessage message, int timeout, bool mandatory, CancellationToken token)
        {
            return _subscriber.WaitForMessageAsync(_publisher, message, timeout, mandatory, token);
        }

        /// <summary>
        /// Replies only when the request asked for one, carrying the error if one is given;
        /// otherwise a given error can only be logged, since no reply will carry it.
        /// </summary>
        private void InternalPublishGenericResponse(RoutedMessage request, Error error)
        {
            // Only send a response if it's requested.
            if (!request.IgnoreResponse)
            {
                PublishResponse(error == null ? new GenericResponse(request) : new GenericResponse(request, error));
            }
            else if (error != null)
            {
                // Only log the error if we've decided to ignore the response.
                // The client of this call expects the exception to be thrown if a response is expected
                _traceLogger?.Error("Routed Message had error but response was ignored | {0} from {1} | Error: {2}", request.MessageName, request.Origin, error);
            }
        }


        /// <summary>
        /// The subscriber keeps one callback per message type; UnregisterCallback removes it by the
        /// same type.
        /// </summary>
        public void RegisterCallback(Type messageType, Action<GenericMessage> callback)
        {
            _subscriber.RegisterCallback(messageType, callback);
        }

        /// <summary>
        /// Receives messages the broker hands back to the publisher, such as mandatory messages
        /// that could not be routed.
        /// </summary>
        public void RegisterBasicReturnCallback(Action<GenericMessage> callback)
        {
            _publisher.RegisterBasicReturnCallback(callback);
        }

        public void UnregisterCallback(Type messageType)
        {
            _subscriber.UnregisterCallback(messageType);
        }

        #region IDisposable Members

        /// <summary>
        /// Both are created once in the constructor and owned by this service, which disposes them.
        /// </summary>
        private readonly MessagePublisher _publisher;
        private readonly MessageSubscriber _subscriber;
        private ITraceLogger _traceLogger;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Dispose(false) does nothing, and a second Dispose(true) is skipped through
            // _disposed, so each component is disposed once.
            if (disposing && !_disposed)
            {
                // The subscriber goes first, so no reply waits or consumers are left active on a
                // publisher that is already disposed.
                _subscriber.Dispose();
                _publisher.Dispose();
                _disposed = true;
            }
        }

        private bool _disposed;

        #endregion
    }
}
