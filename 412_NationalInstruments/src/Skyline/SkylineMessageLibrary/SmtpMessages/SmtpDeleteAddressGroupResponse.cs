using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.SmtpMessages 
{
    /// <summary>
    /// Has no fields. A success reply is signalled only by the absence of Error, and this type is
    /// not in the LabVIEW conversion table.
    /// </summary>
    public class SmtpDeleteAddressGroupResponseBody
    {

        public SmtpDeleteAddressGroupResponseBody()
        {
        }
    } 

    /// <summary>
    /// Represents a response to a delete address group.
    /// </summary>
    [Message(Name = Name)]
    public class SmtpDeleteAddressGroupResponse : ResponseMessage
    {
        public const string Name = "SmtpDeleteAddressGroupResponse";
        
        #region ConstructorSection

        /// <summary>
        /// Create a new ResponseMessage from a GenericMessage.
        /// </summary>
        /// <param name="message">A GenericMessage object.</param>
        public SmtpDeleteAddressGroupResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Create a response to a RequestMessage from its routing info.
        /// </summary>
        /// <remarks>DO NOT USE IF RESPONSE IS ERROR</remarks>
        /// <param name="routingSource">The request message you are trying to respond to.</param>
        public SmtpDeleteAddressGroupResponse(IRoutingSource routingSource)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copies the correlation id so the requester can match this reply.
            CorrelationId = routingSource.CorrelationId;
        }

        /// <summary>
        /// Create an error response to a RequestMessage from its routing info.
        /// </summary>
        /// <param name="routingSource">The request message you are trying to respond to.</param>
        /// <param name="error">The error you would like to return to requester.</param>
        public SmtpDeleteAddressGroupResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Sets both the correlation id and the error, so the requester can tell a failed reply
            // apart and still pair it.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        #endregion

    }
}
