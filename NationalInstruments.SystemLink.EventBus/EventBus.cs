// Request handlers found by their [Event] attribute, the subscriptions, results and errors, and the bus over
// AMQP (RabbitMQ.Client): requests and replies by correlation id on one topic exchange.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using FluentValidation;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemLink.Logging;
using RabbitMQ.Client;
using RabbitMQ.Client.Events;
using RabbitMQ.Client.Exceptions;

namespace NationalInstruments.SystemLink.EventBus
{
    /// <summary>
    /// The error a handler or the listener puts in a reply: Name is a code such as
    /// "Skyline.Unauthorized", Info the message, and Args the values the message refers to.
    /// </summary>
    public class EventError
    {
        public string Name { get; set; }

        public string Info { get; set; }

        public List<string> Args { get; set; } = new List<string>();

        /// <summary>
        /// Every With call changes the one instance that Build returns, so using the builder again
        /// after Build also changes the error already built.
        /// </summary>
        public class Builder
        {
            private readonly EventError _error = new EventError();

            public Builder WithName(string name)
            {
                _error.Name = name;
                return this;
            }

            public Builder WithInfo(string info)
            {
                _error.Info = info;
                return this;
            }

            /// <summary>
            /// Null arguments are left out.
            /// </summary>
            public Builder WithArgs(params string[] args)
            {
                // Each call replaces the arguments rather than adding to them; a null array gives
                // an empty list, and WithArgs("a", null, "b") gives ["a", "b"].
                _error.Args = (args ?? Array.Empty<string>()).Where(arg => arg != null).ToList();
                return this;
            }

            public EventError Build() => _error;
        }
    }

    /// <summary>
    /// What a request handler answers: a response, or an error.
    /// </summary>
    public class EventResult
    {
        private EventResult(object response, EventError error)
        {
            Response = response;
            Error = error;
        }

        /// <summary>
        /// Success is decided only by the absence of an error; Ok(null) is a success with no
        /// response.
        /// </summary>
        public bool IsSuccess => Error == null;

        public object Response { get; }

        public EventError Error { get; }

        public static EventResult Ok(object response) => new EventResult(response, null);

        /// <summary>
        /// A null error is replaced by an empty one, so a failed result never reads as a success.
        /// </summary>
        public static EventResult Failed(EventError error) => new EventResult(null, error ?? new EventError());
    }

    /// <summary>
    /// The reply to a request: its result, or the error the handler gave.
    /// </summary>
    public class EventResponse<T>
    {
        /// <summary>
        /// The listener fills Result and Error from the handler's EventResult; the client
        /// deserializes the reply body back into this shape for the caller's TResponse.
        /// </summary>
        public T Result { get; set; }

        public EventError Error { get; set; }
    }

    /// <summary>
    /// Marks a handler method: the request it handles and the name its reply carries.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class EventAttribute : Attribute
    {
        /// <summary>
        /// When responseName is null, replies to this request carry no message type.
        /// </summary>
        public EventAttribute(string requestName, string responseName = null)
        {
            RequestName = requestName;
            ResponseName = responseName;
        }

        public string RequestName { get; }

        public string ResponseName { get; }
    }

    /// <summary>
    /// The action the caller's policies must allow for the handler to run.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class EventAuthorizeAttribute : Attribute
    {
        public EventAuthorizeAttribute(string action, bool workspaceScoped = true)
        {
            // The listener checks this action with PolicyEvaluator.HasAction against the caller's
            // policies, so wildcard grants such as "*" or "feed:*" also satisfy it.
            Action = action;
            WorkspaceScoped = workspaceScoped;
        }

        public string Action { get; }

        public bool WorkspaceScoped { get; }
    }

    public abstract class BaseIntegrationRequestHandler
    {
        /// <summary>
        /// On failure the error is the state the failing rule carries, or one naming the property.
        /// </summary>
        protected bool Validate<T>(T request, IValidator<T> validator, out EventError error)
        {
            if (request == null)
            {
                error = new EventError.Builder().WithName("Skyline.InvalidRequestBody").WithInfo("The request is missing.").Build();
                return false;
            }

            var result = validator.Validate(request);
            if (result.IsValid)
            {
                error = null;
                return true;
            }

            // Only the first failing rule is reported; an EventError placed in that rule's custom
            // state wins over the generic error built from its message and property name.
            var failure = result.Errors.First();
            error = failure.CustomState as EventError
                ?? new EventError.Builder().WithName("Skyline.InvalidJsonValueForKey").WithInfo(failure.ErrorMessage).WithArgs(failure.PropertyName).Build();
            return false;
        }

        protected EventResult Ok(object response) => EventResult.Ok(response);

        protected EventResult Error(EventError error) => EventResult.Failed(error);
    }

    public class EventSubscription
    {
        public EventSubscription(string requestName, string responseName, Type handlerType, MethodInfo method)
        {
            RequestName = requestName;
            ResponseName = responseName;
            HandlerType = handlerType;
            Method = method;
            // The authorization attribute is read once, here; a method without it runs for any
            // caller whose key authenticates with an organization.
            Authorize = method.GetCustomAttribute<EventAuthorizeAttribute>();
        }

        public string RequestName { get; }

        public string ResponseName { get; }

        public Type HandlerType { get; }

        public MethodInfo Method { get; }

        public EventAuthorizeAttribute Authorize { get; }

        /// <summary>
        /// The handler's first parameter is the request type the listener deserializes into; since
        /// the listener invokes the method with the request and the AuthResult and awaits a
        /// Task&lt;EventResult&gt;, each handler method must have exactly those two parameters and
        /// that return type.
        /// </summary>
        public Type RequestType => Method.GetParameters()[0].ParameterType;
    }

    public interface IEventBusSubscriptionsManager
    {
        /// <summary>
        /// Subscribes every method of the handler type that carries an [Event] attribute.
        /// </summary>
        void AddSubscriptions(Type handlerType);

        EventSubscription GetSubscription(string requestName);

        IEnumerable<string> RequestNames { get; }
    }

    public class InMemoryEventBusSubscriptionsManager : IEventBusSubscriptionsManager
    {
        /// <summary>
        /// One subscription per request name, shared by every handler type added to this manager.
        /// </summary>
        private readonly ConcurrentDictionary<string, EventSubscription> _subscriptions = new ConcurrentDictionary<string, EventSubscription>();

        /// <summary>
        /// A copy of the names at the time of the call, so later subscriptions do not change a list
        /// already returned.
        /// </summary>
        public IEnumerable<string> RequestNames => _subscriptions.Keys.ToList();

        public void AddSubscriptions(Type handlerType)
        {
            // Only public instance methods are searched, so static methods with an [Event]
            // attribute are never subscribed.
            foreach (var method in handlerType.GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                var attribute = method.GetCustomAttribute<EventAttribute>();
                if (attribute != null)
                {
                    // A later method with the same request name, from this type or another,
                    // replaces the earlier subscription.
                    _subscriptions[attribute.RequestName] = new EventSubscription(attribute.RequestName, attribute.ResponseName, handlerType, method);
                }
            }
        }

        public EventSubscription GetSubscription(string requestName)
        {
            // Null for a request name that nobody subscribed; the listener then drops the message
            // without a reply.
            return _subscriptions.TryGetValue(requestName, out var subscription) ? subscription : null;
        }
    }

    public interface IEventBusPublisher
    {
        /// <summary>
        /// Publishes an event under its name; nobody replies.
        /// </summary>
        Task Publish(string eventName, object message);

        /// <summary>
        /// Publishes a request as the API key's caller and waits for its reply.
        /// </summary>
        Task<EventResponse<TResponse>> PublishRequest<TRequest, TResponse>(string apiKey, string requestName, TRequest request);
    }

    public interface IEventBusListener
    {
        void Subscribe(Type handlerType);

        /// <summary>
        /// Starts consuming the subscribed requests; false when the bus cannot be reached.
        /// </summary>
        bool StartListening();
    }
}

namespace NationalInstruments.SystemLink.EventBus.RabbitMQ
{
    public class AmqpConfiguration
    {
        public string Host { get; set; }

        /// <summary>
        /// Kept as text and parsed when the connection is built; a value that is not a number falls
        /// back to the client's default port.
        /// </summary>
        public string Port { get; set; }

        public string ExchangeName { get; set; }

        public string User { get; set; }

        public string Password { get; set; }

        public string CertPath { get; set; }

        public bool UseTls { get; set; }

        public string TlsServerName { get; set; }

        /// <summary>
        /// How many deliveries the client may dispatch at the same time; values below 1 are raised
        /// to 1.
        /// </summary>
        public int ConsumerDispatchConcurrency { get; set; } = 1;
    }

    public interface IRabbitMQConnection : IDisposable
    {
        bool IsConnected { get; }

        /// <summary>
        /// Connects when not connected; false when the broker cannot be reached.
        /// </summary>
        bool TryConnect();

        IModel CreateModel();
    }

    public class DefaultRabbitMQPersistentConnection : IRabbitMQConnection
    {
        /// <summary>
        /// Each TryConnect makes up to this many attempts, waiting 1 s after the first failure and
        /// 2 s after the second.
        /// </summary>
        private const int ConnectAttempts = 3;

        private readonly ConnectionFactory _factory;
        private readonly ILogger _logger;
        private readonly object _lock = new object();
        private IConnection _connection;
        private bool _disposed;

        public DefaultRabbitMQPersistentConnection(AmqpConfiguration configuration, ILogger logger)
        {
            _logger = logger;
            _factory = new ConnectionFactory
            {
                HostName = configuration.Host,
                Port = int.TryParse(configuration.Port, out var port) ? port : AmqpTcpEndpoint.UseDefaultPort,
                UserName = configuration.User,
                Password = configuration.Password,
                DispatchConsumersAsync = true,
                ConsumerDispatchConcurrency = Math.Max(1, configuration.ConsumerDispatchConcurrency),
                AutomaticRecoveryEnabled = true,
            };
            if (configuration.UseTls)
            {
                _factory.Ssl = new SslOption
                {
                    Enabled = true,
                    ServerName = configuration.TlsServerName ?? configuration.Host,
                    CertPath = configuration.CertPath,
                };
            }
        }

        /// <summary>
        /// Becomes false for good once Dispose has run, even while the connection object is still
        /// open.
        /// </summary>
        public bool IsConnected => _connection != null && _connection.IsOpen && !_disposed;

        public bool TryConnect()
        {
            lock (_lock)
            {
                // The loop stops at the first success; the whole retry sequence runs under the
                // lock, so concurrent callers wait for it and then see its result.
                for (var attempt = 1; attempt <= ConnectAttempts && !IsConnected; attempt++)
                {
                    try
                    {
                        _connection = _factory.CreateConnection();
                    }
                    catch (BrokerUnreachableException ex)
                    {
                        // Only an unreachable broker is retried and logged; any other exception
                        // from CreateConnection propagates out of TryConnect.
                        _logger.LogWarning($"[EventBus] Attempt {attempt}/{ConnectAttempts} to reach the message bus at {_factory.HostName}:{_factory.Port} failed: {ex.InnerException?.Message ?? ex.Message}");
                        if (attempt < ConnectAttempts)
                        {
                            Thread.Sleep(TimeSpan.FromSeconds(attempt));
                        }
                    }
                }

                if (IsConnected)
                {
                    _logger.LogInfo($"[EventBus] Connected to the message bus at {_factory.HostName}:{_factory.Port}");
                }

                return IsConnected;
            }
        }

        public IModel CreateModel()
        {
            // Connects on demand, so a caller may ask for a channel without connecting first; when
            // every attempt fails the caller gets an exception instead of false.
            if (!IsConnected && !TryConnect())
            {
                throw new InvalidOperationException("The message bus cannot be reached.");
            }

            return _connection.CreateModel();
        }

        /// <summary>
        /// Runs once; later calls return at once, and a failure while closing is logged instead of
        /// thrown.
        /// </summary>
        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;
            try
            {
                _connection?.Dispose();
            }
            catch (Exception ex)
            {
                _logger.LogError($"[EventBus] Closing the connection failed: {ex.Message}");
            }
        }
    }

    internal static class BusMessages
    {
        /// <summary>
        /// Carries the caller's API key from the client to the listener, under the same header name
        /// that the user services client sends.
        /// </summary>
        public const string ApiKeyHeader = "x-ni-api-key";

        public static byte[] Serialize(object value, JsonSerializerOptions options)
        {
            // Serializes by the runtime type, so members of a derived type are written too; a null
            // value becomes the JSON null.
            return JsonSerializer.SerializeToUtf8Bytes(value, value?.GetType() ?? typeof(object), options);
        }

        public static string GetHeader(IBasicProperties properties, string name)
        {
            if (properties?.Headers != null && properties.Headers.TryGetValue(name, out var value))
            {
                // The broker hands string header values back as byte arrays, which are decoded as
                // UTF-8; other values fall back to ToString.
                return value is byte[] bytes ? Encoding.UTF8.GetString(bytes) : value?.ToString();
            }

            return null;
        }
    }

    /// <summary>
    /// Publishes events and requests on the exchange; replies come back on this host's own queue and are
    /// matched to their request by correlation id.
    /// </summary>
    public class EventBusRabbitMQClient : IEventBusPublisher, IDisposable
    {
        private readonly IRabbitMQConnection _connection;
        private readonly ILogger _logger;
        private readonly string _exchange;
        private readonly string _replyQueue;
        private readonly TimeSpan _timeout;
        private readonly JsonSerializerOptions _serializerOptions;
        /// <summary>
        /// Requests waiting for a reply, keyed by correlation id; the reply consumer completes the
        /// matching entry.
        /// </summary>
        private readonly ConcurrentDictionary<string, TaskCompletionSource<byte[]>> _pending = new ConcurrentDictionary<string, TaskCompletionSource<byte[]>>();
        /// <summary>
        /// Guards the cached channel and every publish on it, since one channel is shared by all
        /// callers of this client.
        /// </summary>
        private readonly object _lock = new object();
        private IModel _channel;

        public EventBusRabbitMQClient(IRabbitMQConnection connection, ILogger logger, string exchange, string hostId, TimeSpan timeout, JsonSerializerOptions serializerOptions)
        {
            _connection = connection;
            _logger = logger;
            _exchange = exchange;
            // One reply queue per host id: the host id "host1" gives the queue "host1_replies".
            _replyQueue = hostId + "_replies";
            _timeout = timeout;
            _serializerOptions = serializerOptions;
        }

        public Task Publish(string eventName, object message)
        {
            // The routing key is the event name, so it reaches every queue bound to that name; no
            // reply queue is set and the returned task is already complete.
            var channel = GetChannel();
            lock (_lock)
            {
                var properties = channel.CreateBasicProperties();
                properties.ContentType = "application/json";
                properties.Type = eventName;
                channel.BasicPublish(_exchange, eventName, properties, BusMessages.Serialize(message, _serializerOptions));
            }

            return Task.CompletedTask;
        }

        public async Task<EventResponse<TResponse>> PublishRequest<TRequest, TResponse>(string apiKey, string requestName, TRequest request)
        {
            var channel = GetChannel();
            var correlationId = Guid.NewGuid().ToString("N");
            // Continuations run asynchronously, so completing the reply inside the consumer
            // callback does not run the waiting caller's code on the consumer's thread.
            var reply = new TaskCompletionSource<byte[]>(TaskCreationOptions.RunContinuationsAsynchronously);
            // Registered before publishing, so a reply that arrives at once still finds its entry.
            _pending[correlationId] = reply;
            try
            {
                lock (_lock)
                {
                    var properties = channel.CreateBasicProperties();
                    properties.ContentType = "application/json";
                    properties.Type = requestName;
                    properties.CorrelationId = correlationId;
                    properties.ReplyTo = _replyQueue;
                    properties.Headers = new Dictionary<string, object> { [BusMessages.ApiKeyHeader] = apiKey ?? string.Empty };
                    channel.BasicPublish(_exchange, requestName, properties, BusMessages.Serialize(request, _serializerOptions));
                }

                // When the timeout wins, the call throws; the delay itself is not cancelled when
                // the reply comes first.
                var finished = await Task.WhenAny(reply.Task, Task.Delay(_timeout)).ConfigureAwait(false);
                if (finished != reply.Task)
                {
                    throw new TimeoutException($"No reply to '{requestName}' within {_timeout.TotalSeconds} s.");
                }

                return JsonSerializer.Deserialize<EventResponse<TResponse>>(reply.Task.Result, _serializerOptions);
            }
            finally
            {
                // Removed on every path, so a reply that arrives after the timeout finds no entry
                // and is dropped.
                _pending.TryRemove(correlationId, out _);
            }
        }

        private IModel GetChannel()
        {
            lock (_lock)
            {
                // An open channel is reused; otherwise a new one declares the exchange and the
                // reply queue and attaches the reply consumer before any request is published on
                // it.
                if (_channel != null && _channel.IsOpen)
                {
                    return _channel;
                }

                _channel = _connection.CreateModel();
                _channel.ExchangeDeclare(_exchange, ExchangeType.Topic, durable: true);
                // Exclusive and auto-delete: only this connection consumes the queue, and the
                // broker removes it when the connection closes.
                _channel.QueueDeclare(_replyQueue, durable: false, exclusive: true, autoDelete: true);
                var consumer = new AsyncEventingBasicConsumer(_channel);
                consumer.Received += (sender, delivery) =>
                {
                    // Replies whose correlation id is missing or no longer waiting are ignored;
                    // entries made on an earlier channel still match, since the pending map
                    // outlives the channel.
                    if (delivery.BasicProperties?.CorrelationId != null && _pending.TryGetValue(delivery.BasicProperties.CorrelationId, out var pending))
                    {
                        pending.TrySetResult(delivery.Body.ToArray());
                    }

                    return Task.CompletedTask;
                };
                _channel.BasicConsume(_replyQueue, autoAck: true, consumer);
                return _channel;
            }
        }

        /// <summary>
        /// Closes the channel and forgets it; a later call makes a new one, while requests waiting
        /// at this point end only by their timeout.
        /// </summary>
        public void Dispose()
        {
            lock (_lock)
            {
                _channel?.Dispose();
                _channel = null;
            }
        }
    }

    /// <summary>
    /// Consumes the subscribed requests from the service's queue: each request's API key is checked with the
    /// user service, the handler's [EventAuthorize] action with the caller's policies, and the handler's result
    /// is sent back to the queue the request names.
    /// </summary>
    public class EventBusRabbitMQListener : IEventBusListener, IDisposable
    {
        private readonly IRabbitMQConnection _connection;
        private readonly ILogger _logger;
        private readonly IEventBusSubscriptionsManager _subscriptions;
        private readonly IServiceProvider _serviceProvider;
        private readonly IUserServicesClient _userServicesClient;
        private readonly string _exchange;
        private readonly string _queueName;
        private readonly JsonSerializerOptions _serializerOptions;
        private IModel _channel;

        public EventBusRabbitMQListener(
            IRabbitMQConnection connection,
            ILogger logger,
            IEventBusSubscriptionsManager subscriptions,
            IServiceProvider serviceProvider,
            IUserServicesClient userServicesClient,
            string exchange,
            string queueName,
            JsonSerializerOptions serializerOptions)
        {
            _connection = connection;
            _logger = logger;
            _subscriptions = subscriptions;
            _serviceProvider = serviceProvider;
            _userServicesClient = userServicesClient;
            _exchange = exchange;
            _queueName = queueName;
            _serializerOptions = serializerOptions;
        }

        public void Subscribe(Type handlerType)
        {
            _subscriptions.AddSubscriptions(handlerType);
        }

        /// <summary>
        /// Only names subscribed before this call are bound to the queue, so Subscribe has to be
        /// called for every handler type first.
        /// </summary>
        public bool StartListening()
        {
            if (!_connection.IsConnected && !_connection.TryConnect())
            {
                return false;
            }

            _channel = _connection.CreateModel();
            _channel.ExchangeDeclare(_exchange, ExchangeType.Topic, durable: true);
            // A durable, non-exclusive queue, so several instances of the service can share it
            // under the same name.
            _channel.QueueDeclare(_queueName, durable: true, exclusive: false, autoDelete: false);
            foreach (var requestName in _subscriptions.RequestNames)
            {
                _channel.QueueBind(_queueName, _exchange, requestName);
            }

            var consumer = new AsyncEventingBasicConsumer(_channel);
            consumer.Received += HandleDelivery;
            // Deliveries are acknowledged on receipt, so the broker removes each request from the
            // queue before its handler runs.
            _channel.BasicConsume(_queueName, autoAck: true, consumer);
            _logger.LogInfo($"[EventBus] Listening on '{_queueName}' for {string.Join(", ", _subscriptions.RequestNames)}");
            return true;
        }

        private async Task HandleDelivery(object sender, BasicDeliverEventArgs delivery)
        {
            // The routing key is the request name it was published under, which is how the
            // subscription is found.
            var subscription = _subscriptions.GetSubscription(delivery.RoutingKey);
            if (subscription == null)
            {
                return;
            }

            object reply;
            try
            {
                reply = await Handle(subscription, delivery).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                _logger.LogError($"[EventBus] Handling '{delivery.RoutingKey}' failed: {ex}");
                reply = new EventResponse<object> { Error = new EventError.Builder().WithName("Skyline.Error").WithInfo(ex.Message).Build() };
            }

            var replyTo = delivery.BasicProperties?.ReplyTo;
            // Messages without a reply queue, such as published events, are handled but never
            // answered.
            if (!string.IsNullOrEmpty(replyTo))
            {
                var properties = _channel.CreateBasicProperties();
                properties.ContentType = "application/json";
                properties.Type = subscription.ResponseName;
                properties.CorrelationId = delivery.BasicProperties.CorrelationId;
                // With a dispatch concurrency above 1, handlers finish on several threads, so
                // publishing on the shared channel is locked.
                lock (_channel)
                {
                    _channel.BasicPublish(string.Empty, replyTo, properties, BusMessages.Serialize(reply, _serializerOptions));
                }
            }
        }

        private async Task<EventResponse<object>> Handle(EventSubscription subscription, BasicDeliverEventArgs delivery)
        {
            var apiKey = BusMessages.GetHeader(delivery.BasicProperties, BusMessages.ApiKeyHeader);
            // An empty or absent key is refused without calling the user services.
            var authResult = string.IsNullOrEmpty(apiKey) ? null : await _userServicesClient.AuthAsync(apiKey).ConfigureAwait(false);
            // Only OK passes; a key that authenticates without an organization is refused as well,
            // and a required action must be granted by at least one of the caller's policies.
            if (authResult == null || authResult.Status != AuthStatus.OK || (subscription.Authorize != null && !PolicyEvaluator.HasAction(subscription.Authorize.Action, authResult.Policies)))
            {
                return new EventResponse<object> { Error = new EventError.Builder().WithName("Skyline.Unauthorized").WithInfo("The requested operation is not authorized.").Build() };
            }

            // The body is deserialized into the handler's first parameter type with the listener's
            // serializer options.
            var request = JsonSerializer.Deserialize(delivery.Body.Span, subscription.RequestType, _serializerOptions);
            // The handler is resolved from the service provider for each request, so its lifetime
            // is the one it was registered with.
            var handler = _serviceProvider.GetService(subscription.HandlerType) ?? throw new InvalidOperationException($"No handler {subscription.HandlerType.Name} is registered.");
            // The handler's EventResult becomes the reply; an exception thrown before the method
            // returns its task arrives wrapped by reflection, so the error reply then carries the
            // wrapper's message.
            var result = await ((Task<EventResult>)subscription.Method.Invoke(handler, new[] { request, authResult })).ConfigureAwait(false);
            return new EventResponse<object> { Result = result.Response, Error = result.Error };
        }

        public void Dispose()
        {
            // Only the channel is closed; the connection is left to whoever owns it.
            _channel?.Dispose();
        }
    }
}
