using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages
{
    /// <summary>
    /// Response message for service manager add group.
    /// </summary>
    [Message(Name = Name)]
    public class SvcMgrUpdateServiceGroupResponse : ResponseMessage
    {
        /// <summary>
        /// Message name. Used to register this message with the system.
        /// </summary>
        public const string Name = "SvcMgrUpdateServiceGroupResponse";

        /// <summary>
        /// Creates an instance of the class from a <see cref="GenericMessage"/>
        /// </summary>
        /// <param name="message">GenericMessage containing the message content</param>
        public SvcMgrUpdateServiceGroupResponse(GenericMessage message) : base(message)
        {

        }

        /// <summary>
        /// Constructs a new instance of the message to send.
        /// </summary>
        /// <param name="routingSource">Request message that initiated the conversation and contains other routing information.</param>
        public SvcMgrUpdateServiceGroupResponse(IRoutingSource routingSource) : 
            base(Name, "application/json", routingSource.ReplyTo)
        {
            // Success has no body fields, so the correlation id is the only content that ties this
            // reply to its request.
            CorrelationId = routingSource.CorrelationId;
        }

        /// <summary>
        /// Constructs a new instance of the message to send.
        /// </summary>
        /// <param name="routingSource">Request message that initiated the conversation and contains other routing information.</param>
        /// <param name="error">Error containing information about the condition that cause the request to fail.</param>
        public SvcMgrUpdateServiceGroupResponse(IRoutingSource routingSource, Error error) :
            base(Name, "application/json", routingSource.ReplyTo)
        {
            // Error replies keep the same correlation id, so the requester can still match a
            // failure to its request.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }
    }

    #region Message body
    /// <summary>
    /// Definition of the response message body.
    /// </summary>
    public class SvcMgrUpdateServiceGroupResponseBody
    {

    }
    #endregion
}
