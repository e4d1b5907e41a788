namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    using Newtonsoft.Json;
    using NationalInstruments.Skyline.MessageBus;
    using System.ComponentModel.Composition;
    
    /// <summary>
    /// SystemsManagementGetDiscoveredSystemsSummaryRequestBody is an empty message body class for the SystemsManagementGetDiscoveredSystemsSummaryRequest message.
    /// </summary>
    public class SystemsManagementGetDiscoveredSystemsSummaryRequestBody
    {
    }

    /// <summary>
    /// Message that is used to request the number of discovered systems
    /// </summary>
    [Message(Name = Name)]
    public class SystemsManagementGetDiscoveredSystemsSummaryRequest : RequestMessage
    {
        /// <summary>
        /// Name of the message
        /// </summary>
        public const string Name = "SystemsManagementGetDiscoveredSystemsSummaryRequest";

        /// <summary>
        /// Routing param for this message
        /// </summary>
        private const string RoutingParam = "SystemsManagement";

        /// <summary>
        /// Create SystemsManagementGetDiscoveredSystemsSummaryRequest from a generic message
        /// </summary>
        /// <param name="message">The message to convert</param>
        public SystemsManagementGetDiscoveredSystemsSummaryRequest(GenericMessage message) :
            base(message)
        {
        }

        /// <summary>
        /// Create SystemsManagementGetDiscoveredSystemsSummaryRequest 
        /// </summary>
        public SystemsManagementGetDiscoveredSystemsSummaryRequest()    :
            base(Name, "application/json", RoutingParam)
        {
        }
    }
}
