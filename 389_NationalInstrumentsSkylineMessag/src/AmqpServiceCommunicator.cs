using System;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.MessageBus
{
    /// <summary>
    /// Allows you to communicate over Amqp with the Service.
    /// </summary>
    public class AmqpServiceCommunicator : IAmqpServiceCommunicator
    {
        /// <summary>
        /// Commands go through the message service; callbacks are registered with one of two
        /// subscribers, chosen by the exchange the caller names.
        /// </summary>
        private readonly IMessageSubscriber _workSubscriber;
        private readonly IMessageSubscriber _instanceSubscriber;
        private readonly MessageService _messageService;

        /// <param name="workSubscriber">The subscriber that handles general messages from SystemLink.</param>
        /// <param name="instanceSubscriber">The subscriber that handles instance messages (equipment servers and bundles only).</param>
        /// <param name="messageService">The business logic encompassing the BasicMessageContract implementation.</param>
        public AmqpServiceCommunicator(IMessageSubscriber workSubscriber, IMessageSubscriber instanceSubscriber,
            MessageService messageService)
        {
            _workSubscriber = workSubscriber;
            _instanceSubscriber = instanceSubscriber;
            _messageService = messageService;
        }

        /// <summary>
        /// Publish a <see cref="ResponseMessage"/> to SystemLink.
        /// </summary>
        /// <param name="responseMessage">The message to be published.</param>
        public void PublishResponse(ResponseMessage responseMessage)
        {
            // This and every publish method below add nothing of their own except PublishRouted,
            // so behaviour on a null message or a broker failure is whatever the message service
            // does.
            _messageService.PublishResponse(responseMessage);
        }

        /// <summary>
        /// Publish a <see cref="RequestMessage"/> to SystemLink.
        /// </summary>
        /// <param name="requestMessage">The message to be published.</param>
        public void PublishRequestAsync(RequestMessage requestMessage)
        {
            // Despite the name this returns nothing and hands the message to the non-waiting
            // publish path, so no response comes back to the caller.
            _messageService.PublishRequest(requestMessage);
        }

        /// <summary>
        /// Publish a <see cref="GenericResponse"/> message to SystemLink.
        /// </summary>
        /// <param name="routedMessage">The original routed message receive.</param>
        /// <param name="error">Error that has occurred.</param>
        public void PublishGenericResponse(RoutedMessage routedMessage, Error error)
        {
            // The error variant forwards the error with the received message so the generic
            // response can report it.
            _messageService.PublishGenericResponse(routedMessage, error);
        }

        /// <summary>
        /// Publish a <see cref="GenericResponse"/> message to SystemLink.
        /// </summary>
        /// <param name="routedMessage">The original message received.</param>
        public void PublishGenericResponse(RoutedMessage routedMessage)
        {
            _messageService.PublishGenericResponse(routedMessage);
        }

        /// <summary>
        /// Publish any message derived from a <see cref="RoutedMessage"/> and wait for a response
        /// </summary>
        /// <param name="routedMessage">The message to be published.</param>
        /// <returns>A GenericResponse</returns>
        public GenericResponse PublishRequest(RoutedMessage routedMessage)
        {
            // Blocks until the message service returns the response, and is typed to
            // GenericResponse for routed messages.
            return _messageService.PublishSynchronousMessage(routedMessage);
        }

        /// <summary>
        /// Publish a <see cref="RequestMessage"/> to SystemLink and wait for a response.
        /// </summary>
        /// <param name="requestMessage">The message to be published.</param>
        /// <returns>A GenericMessage</returns>
        public GenericMessage PublishRequest(RequestMessage requestMessage)
        {
            // Without a timeout argument the message service picks the wait; use the overload
            // below to bound it.
            return _messageService.PublishSynchronousMessage(requestMessage);
        }

        /// <summary>
        /// Publish a <see cref="RequestMessage"/> to SystemLink and wait for a response.
        /// </summary>
        /// <param name="requestMessage">The message to be published.</param>
        /// <param name="timeout">Message timeout in milliseconds</param>
        /// <returns>A GenericMessage</returns>
        public GenericMessage PublishRequest(RequestMessage requestMessage, int timeout)
        {
            // The timeout is in milliseconds and is passed through unchanged, so its valid range
            // is set by the message service.
            return _messageService.PublishSynchronousMessage(requestMessage, timeout);
        }

        /// <summary>
        /// Publish a <see cref="BroadcastMessage"/> to SystemLink.
        /// </summary>
        /// <param name="broadcastMessage">The message to be published.</param>
        public void PublishBroadcast(BroadcastMessage broadcastMessage)
        {
            _messageService.PublishBroadcast(broadcastMessage);
        }

        /// <summary>
        /// Publish a <see cref="RoutedMessage"/> to SystemLink
        /// </summary>
        /// <param name="routedMessage">The message to be published.</param>
        /// <param name="ignoreResponse">Optional. Whether to have SystemLink ignore the response. Defaults to true.</param>
        /// <param name="apiKey">Optional. Override the API key.</param>
        public void PublishRouted(RoutedMessage routedMessage, bool ignoreResponse = true, string apiKey = null)
        {
            // A null key leaves the header's existing key in place; an empty string is not null
            // and still replaces it.
            if (apiKey != null)
            {
                // This changes the caller's message object, so the override is still set after the
                // call returns.
                routedMessage.Header.ApiKey = apiKey;
            }
            // The flag is always written, so a value already set on the message is replaced by the
            // argument, which defaults to true.
            routedMessage.IgnoreResponse = ignoreResponse;
            _messageService.PublishRoutedMessage(routedMessage, ignoreResponse);
        }

        /// <summary>
        /// Register a callback method for a specific message type to be used on the work exchange.
        /// </summary>
        /// <param name="messageType">The message type to listen for.</param>
        /// <param name="callback">The callback method to invoke when the specified message type is received.</param>
        public void RegisterWorkCallbackForMessage(Type messageType, Action<GenericMessage> callback)
        {
            // Work-exchange callbacks go to the work subscriber only; the same type registered for
            // instance messages needs its own call below.
            _workSubscriber.RegisterCallback(messageType, callback);
        }

        /// <summary>
        /// Register a callback method for a specific message type to be used on the instance exchange.
        /// </summary>
        /// <param name="messageType">The message type to listen for.</param>
        /// <param name="callback">The callback method to invoke when the specified message type is received.</param>
        public void RegisterInstanceCallbackForMessage(Type messageType, Action<GenericMessage> callback)
        {
            // Instance-exchange callbacks go to the instance subscriber, kept apart from the work
            // subscriber.
            _instanceSubscriber.RegisterCallback(messageType, callback);
        }
    }
}
