using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.FileMoving.FileMovingRulesManagementMessages
{
    /// <summary>
    /// Routed message added in order to get all allowed root paths.
    /// </summary>
    [Message(Name = Name)]
    public class FileMovingRuleGetAllowedRootDestinationPathsRequest : RequestMessage
    {
        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "FileMovingRuleGetAllowedRootDestinationPathsRequest";

        /// <summary>
        /// Construct message by converting from a generic message.
        /// </summary>
        /// <param name="message">The incoming message to deserialize.</param>
        public FileMovingRuleGetAllowedRootDestinationPathsRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>Routing parameter for GetAllowedRootDestinationPaths</summary>
        private const string RoutingParam = "FileMovingRulesManagement";

        /// <summary>
        /// Construct a message to be sent.
        /// </summary>
        public FileMovingRuleGetAllowedRootDestinationPathsRequest() : base(Name, "application/json", RoutingParam)
        {
        }

    }
}
