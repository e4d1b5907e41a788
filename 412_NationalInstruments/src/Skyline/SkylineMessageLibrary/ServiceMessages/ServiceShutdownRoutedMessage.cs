using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.ServiceMessages
{
    /// <summary>
    /// Send this to a service to have it shutdown.  A service and its tree of actors may or may not immediately respond to this message,
    /// gracefully stopping first, to make the system idle, followed by a process exit, so put this message on a queue between Message Hubs.
    /// More complicated actor systems may choose to respond to this message early on, for example, responding once they have started to stop actors.
    /// 
    /// This is a routed message, which means that the message will be sent to exactly one service with the appropriate
    /// service class/name.  For example, if a client wishes to have the Tag Service (single instance) shutdown then they would create a
    /// <see cref="ServiceShutdownRoutedMessage"/> message that has the recipient set to the Tag Service class or name, e.g.
    /// "Tag Service".  The system Message Hub will find exactly one instance of the Tag Service and send this message to it.
    /// </summary>
    [Message(Name = Name)]
    public class ServiceShutdownRoutedMessage : RoutedMessage
    {
        /// <summary>
        /// Message name. Used to register this message with the system.
        /// </summary>
        public const string Name = "ServiceShutdownRoutedMessage";
        
        /// <summary>
        /// Creates an instance of the class from a <see cref="GenericMessage"/>
        /// </summary>
        /// <param name="message">GenericMessage containing the message content</param>
        public ServiceShutdownRoutedMessage(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Constructs a new instance of the message to send.
        /// </summary>
        /// <param name="sendTo">Recipient of the message.</param>        
        public ServiceShutdownRoutedMessage(string sendTo) : 
            base(Name, "application/json", sendTo)
        {
        }
    }

    #region Message body
    /// <summary>
    /// Definition of the request message body.
    /// </summary>
    public class ServiceShutdownRoutedMessageBody
    {

    }
    #endregion
}
