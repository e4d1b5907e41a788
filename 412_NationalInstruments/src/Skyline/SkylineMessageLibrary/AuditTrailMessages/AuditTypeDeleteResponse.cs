/*
 * Reply to an audit type delete request. It carries no body data, only success or an Error. Each
 * outgoing constructor sends it to the request's ReplyTo address and copies the request's
 * CorrelationId.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
#pragma warning disable 1591
#pragma warning disable 1570
#pragma warning disable 1584
#pragma warning disable 1587

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AuditTrailMessages
{
    /// <exclude/>
    public class AuditTypeDeleteResponseBody
    {
        /// <summary>
        /// Has no properties; the reply's content is just whether Error is set.
        /// </summary>
        public AuditTypeDeleteResponseBody() { }
    }

    /// <summary>
    /// AuditTypeDeleteResponse
    /// </summary>
    [Message(Name = Name)]
    public class AuditTypeDeleteResponse : ResponseMessage
    {
        public const string Name = "AuditTypeDeleteResponse";

        public AuditTypeDeleteResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Uses the request's ReplyTo as the destination and copies its CorrelationId, so the reply
        /// can be matched to the request.
        /// </summary>
        public AuditTypeDeleteResponse(IRoutingSource routingSource)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
        }

        /// <summary>
        /// Same routing as the success constructor, with the Error attached to report a failed
        /// delete.
        /// </summary>
        public AuditTypeDeleteResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }
    }
}
