/*
 * Declares the service-level bus calls: publishing requests, responses, routed messages and
 * broadcasts; synchronous publishing that returns the reply; answering a routed request with an
 * error; and registering or removing a callback for a message type.
 */
using System;

namespace NationalInstruments.Skyline.MessageBus.Interfaces
{
    /// <summary>
    /// A service that publishes bus messages and receives them through registered callbacks.
    /// </summary>
    public interface IMessageService
    {
        void PublishRequest(RequestMessage message);

        void PublishResponse(ResponseMessage message);

        /// <summary>
        /// When omitted, ignoreResponse is true.
        /// </summary>
        void PublishRoutedMessage(RoutedMessage message, bool ignoreResponse = true);

        void PublishBroadcast(BroadcastMessage message);

        GenericMessage PublishSynchronousMessage(RequestMessage message);

        GenericResponse PublishSynchronousMessage(RoutedMessage message);

        void PublishGenericResponse(RoutedMessage request, Error error);

        void RegisterCallback(Type messageType, Action<GenericMessage> callback);

        void UnregisterCallback(Type messageType);
    }
}
