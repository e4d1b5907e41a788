/*
 * Outgoing request for the list of discovered systems, whose body type has no members. The
 * parameterless constructor names the message and hands the "SystemsManagement" routing value to
 * the base constructor. The other constructor wraps a GenericMessage that was received.
 */
namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    using NationalInstruments.Skyline.MessageBus;
    using NationalInstruments.SystemsManagement.MessageObjects;
    using Newtonsoft.Json;

    /// <summary>
    /// Has no members, so Json.NET serializes it as {}.
    /// </summary>
    public class SystemsManagementGetDiscoveredSystemsRequestBody
    {
    }

    [NationalInstruments.Skyline.MessageBus.Message(Name = SystemsManagementGetDiscoveredSystemsRequest.Name)]
    public class SystemsManagementGetDiscoveredSystemsRequest : RequestMessage
    {
        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "SystemsManagementGetDiscoveredSystemsRequest";

        /// <summary>
        /// Routing value passed as the third base-constructor argument when a new request is built.
        /// </summary>
        private const string RoutingParam = "SystemsManagement";

        public SystemsManagementGetDiscoveredSystemsRequest(GenericMessage message)
            : base(message)
        {
        }

        public SystemsManagementGetDiscoveredSystemsRequest()
            : base(Name, "application/json", RoutingParam)
        {
        }
    }
}
