/*
 * Declares the AMQP operations: publishing requests, responses, broadcasts and routed messages;
 * publishing a request and getting its reply back; and registering callbacks by message type,
 * separately for work and for instance delivery.
 */
using System;

namespace NationalInstruments.Skyline.MessageBus.Interfaces
{
    /// <summary>
    /// Communicates with SystemLink over AMQP; see <see cref="AmqpServiceCommunicator"/>.
    /// </summary>
    public interface IAmqpServiceCommunicator
    {
        void PublishResponse(ResponseMessage responseMessage);

        void PublishRequestAsync(RequestMessage requestMessage);

        void PublishGenericResponse(RoutedMessage routedMessage, Error error);

        void PublishGenericResponse(RoutedMessage routedMessage);

        /// <summary>
        /// The reply type follows the input: a RoutedMessage yields a GenericResponse and a
        /// RequestMessage yields a GenericMessage, the latter also with an explicit timeout
        /// overload.
        /// </summary>
        GenericResponse PublishRequest(RoutedMessage routedMessage);

        GenericMessage PublishRequest(RequestMessage requestMessage);

        GenericMessage PublishRequest(RequestMessage requestMessage, int timeout);

        void PublishBroadcast(BroadcastMessage broadcastMessage);

        /// <summary>
        /// When omitted, ignoreResponse is true and apiKey is null.
        /// </summary>
        void PublishRouted(RoutedMessage routedMessage, bool ignoreResponse = true, string apiKey = null);

        void RegisterWorkCallbackForMessage(Type messageType, Action<GenericMessage> callback);

        void RegisterInstanceCallbackForMessage(Type messageType, Action<GenericMessage> callback);
    }
}
