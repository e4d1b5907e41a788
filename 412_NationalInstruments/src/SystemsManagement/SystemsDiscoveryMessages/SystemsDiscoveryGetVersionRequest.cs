using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.SystemsManagement.MessageObjects;

namespace NationalInstruments.SystemsManagement.SystemsDiscoveryMessages
{
    ///<summary>
    /// Body definition for the <see cref="SystemsDiscoveryGetVersionRequest"/>.
    /// The request carries no data
    ///</summary>
    public class SystemsDiscoveryGetVersionRequestBody
    {
        ///<summary>
        /// Default constructor (used by Newtonsoft.Json)
        ///</summary>
        public SystemsDiscoveryGetVersionRequestBody()
        {

        }
    }

    /// <summary>
    /// Request asking the systems discovery service for its version.
    /// </summary>
    [Message(Name=Name)]
    public class SystemsDiscoveryGetVersionRequest : RequestMessage
    {
        ///<summary> Message name</summary>
        public const string Name = "SystemsDiscoveryGetVersionRequest";
        /// <summary>
        /// Same routing parameter as the other requests, so this one goes to the same service.
        /// </summary>
        private const string RoutingParam = "SystemsDiscovery";

        ///<summary>
        /// Constructor from already parsed message
        ///</summary>
        public SystemsDiscoveryGetVersionRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SystemsDiscoveryGetVersionRequest()
            : base(
            Name,
            "application/json",
            RoutingParam
            )
        {
        }
    }
}
