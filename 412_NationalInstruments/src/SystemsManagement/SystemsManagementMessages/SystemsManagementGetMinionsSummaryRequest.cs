namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    using Newtonsoft.Json;
    using NationalInstruments.Skyline.MessageBus;
    using System.ComponentModel.Composition;
    
    /// <summary>
    /// SystemsManagementGetMinionsSummaryRequestBody is an empty message body class for the SystemsManagementGetMinionsSummaryRequest message.
    /// </summary>
    public class SystemsManagementGetMinionsSummaryRequestBody
    {
    }

    /// <summary>
    /// Message that is used to request the number of connected/disconnected Minions
    /// </summary>
    [Message(Name = Name)]
    public class SystemsManagementGetMinionsSummaryRequest : RequestMessage
    {
        /// <summary>
        /// Name of the message
        /// </summary>
        public const string Name = "SystemsManagementGetMinionsSummaryRequest";

        /// <summary>
        /// Routing param for this message
        /// </summary>
        private const string RoutingParam = "SystemsManagement";

        /// <summary>
        /// Create SystemsManagementGetMinionsSummaryRequest from a generic message
        /// </summary>
        /// <param name="message">The message to convert</param>
        public SystemsManagementGetMinionsSummaryRequest(GenericMessage message) :
            base(message)
        {
        }

        /// <summary>
        /// Create SystemsManagementGetMinionsSummaryRequest 
        /// </summary>
        public SystemsManagementGetMinionsSummaryRequest()    :
            base(Name, "application/json", RoutingParam)
        {
        }
    }
}
