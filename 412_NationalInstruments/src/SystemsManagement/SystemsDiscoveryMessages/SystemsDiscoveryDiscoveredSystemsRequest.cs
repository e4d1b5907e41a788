using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.SystemsManagement.MessageObjects;

namespace NationalInstruments.SystemsManagement.SystemsDiscoveryMessages
{
    ///<summary>
    /// Body definition for the <see cref="SystemsDiscoveryDiscoveredSystemsRequest"/>.
    /// The request carries no data
    ///</summary>
    public class SystemsDiscoveryDiscoveredSystemsRequestBody
    {
        ///<summary>
        /// Default constructor (used by Newtonsoft.Json)
        ///</summary>
        public SystemsDiscoveryDiscoveredSystemsRequestBody()
        {

        }
    }

    /// <summary>
    /// Request asking the systems discovery service for the discovered systems.
    /// </summary>
    [Message(Name=Name)]
    public class SystemsDiscoveryDiscoveredSystemsRequest : RequestMessage
    {
        ///<summary> Message name</summary>
        public const string Name = "SystemsDiscoveryDiscoveredSystemsRequest";
        /// <summary>
        /// Uses the same routing parameter as the other requests, so that all of them reach the one
        /// service.
        /// </summary>
        private const string RoutingParam = "SystemsDiscovery";

        ///<summary>
        /// Constructor from already parsed message
        ///</summary>
        public SystemsDiscoveryDiscoveredSystemsRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SystemsDiscoveryDiscoveredSystemsRequest()
            : base(
            Name,
            "application/json",
            RoutingParam
            )
        {
        }
    }
}
