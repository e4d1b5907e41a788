/*
 * Declares publishing of typed and generic messages, each with an overload that adds the mandatory
 * flag, plus registration of a callback that receives GenericMessage values.
 */
using System;

namespace NationalInstruments.Skyline.MessageBus.Interfaces
{
    /// <summary>
    /// Publishes bus messages.
    /// </summary>
    public interface IMessagePublisher
    {
        void PublishMessage(MessageBase message);

        void PublishMessage(MessageBase message, bool mandatory);

        void PublishMessage(GenericMessage message);

        void PublishMessage(GenericMessage message, bool mandatory);

        void RegisterBasicReturnCallback(Action<GenericMessage> callback);
    }
}
