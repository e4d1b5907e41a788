using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.Salt.SaltObjects;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    /// <summary>
    /// Request message body definition
    /// </summary>
    public class SaltGetDiscoveredSystemsRequestBody {}

    /// <summary>
    /// Request Message of SaltGetDiscoveredSystems
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class SaltGetDiscoveredSystemsRequest : RequestMessage
    {
        /// <summary>
        /// Message name
        /// </summary>
        public const string Name = "SaltGetDiscoveredSystemsRequest";
        /// <summary>
        /// Routing key for this request. The request has no body fields, so no converters or body
        /// cache are defined here.
        /// </summary>
        private const string RoutingParam = "Salt";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message"></param>
        public SaltGetDiscoveredSystemsRequest(GenericMessage message) : base(message) { }

        /// <summary>
        /// Constructor for messages
        /// </summary>
        public SaltGetDiscoveredSystemsRequest() : base(Name, "application/json", RoutingParam) { }
    }
}
