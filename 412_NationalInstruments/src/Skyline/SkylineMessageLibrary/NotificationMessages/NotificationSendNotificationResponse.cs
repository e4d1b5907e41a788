using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages {
    /// <summary>
    /// Message body for NotificationSendNotificationResponse.
    /// </summary>
    public class NotificationSendNotificationResponseBody {
    }

    /// <summary>
    /// Registers the response name. This type has no body property, so only headers and Error carry
    /// content.
    /// </summary>
    [Message(Name = NotificationSendNotificationResponse.Name)]
    public class NotificationSendNotificationResponse : ResponseMessage {
        #region FIELDS

        /// <summary>
        /// Name of this type of message.
        /// </summary>
        public const string Name = "NotificationSendNotificationResponse";

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Construct a Response message out of a GenericMessage.
        /// </summary>
        /// <param name="message">GenericMessage to convert.</param>
        public NotificationSendNotificationResponse( GenericMessage message ) : base( message ) {
        }

        /// <summary>
        /// Constructor for a successful reponse.
        /// </summary>
        /// <param name="routingSource">Routing informatin from the sender.</param>
        public NotificationSendNotificationResponse(  IRoutingSource routingSource ) : base( Name, "application/json", routingSource.ReplyTo ) {
            // A success reply carries only routing and correlation; the body class is empty.
            CorrelationId = routingSource.CorrelationId;
        }

        /// <summary>
        /// Constructor for an error reponse.
        /// </summary>
        /// <param name="routingSource">Routing informatin from the sender.</param>
        /// <param name="error">Error object description the error.</param>
        public NotificationSendNotificationResponse( IRoutingSource routingSource, Error error) : base( Name, "application/json", routingSource.ReplyTo ) {
            CorrelationId = routingSource.CorrelationId;
            // The error object is the only payload an error reply carries.
            Error = error;
        }

        #endregion
    }
}
