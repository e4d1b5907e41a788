using System;

namespace NationalInstruments.Skyline.MessageBus.Interfaces
{
    /// <summary>
    /// Receives bus messages and hands them to the callback registered for their type.
    /// </summary>
    public interface IMessageSubscriber
    {
        void RegisterCallback(Type messageType, Action<GenericMessage> callback);
    }
}
