/*
 * Request for the list of all audit types, routed under "AuditTrail". It carries no parameters.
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
    public class AuditTypeListRequestBody
    {
        /// <summary>
        /// Has no properties, because the request needs no input.
        /// </summary>
        public AuditTypeListRequestBody() { }
    }

    /// <summary>
    /// AuditTypeListRequest
    /// </summary>
    [Message(Name = Name)]
    public class AuditTypeListRequest : RequestMessage
    {
        public const string Name = "AuditTypeListRequest";

        const string RoutingParam = "AuditTrail";

        public AuditTypeListRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Sets only the message name, the JSON content type and the routing parameter. The class
        /// declares no body override of its own.
        /// </summary>
        public AuditTypeListRequest() : base(Name, "application/json", RoutingParam)
        {
        }
    }
}
