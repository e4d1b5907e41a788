namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    using Newtonsoft.Json;
    using NationalInstruments.Skyline.MessageBus;
    using System.ComponentModel.Composition;
    
    /// <summary>
    /// SystemsManagementGetPendingMinionsSummaryRequestBody is an empty message body class for the SystemsManagementGetPendingMinionsSummaryRequest message.
    /// </summary>
    public class SystemsManagementGetPendingMinionsSummaryRequestBody
    {
    }

    /// <summary>
    /// Message that is used to request the number of pending minions
    /// </summary>
    [Message(Name = Name)]
    public class SystemsManagementGetPendingMinionsSummaryRequest : RequestMessage
    {
        /// <summary>
        /// Name of the message
        /// </summary>
        public const string Name = "SystemsManagementGetPendingMinionsSummaryRequest";

        /// <summary>
        /// Routing param for this message
        /// </summary>
        private const string RoutingParam = "SystemsManagement";

        /// <summary>
        /// Create SystemsManagementGetPendingMinionsSummaryRequest from a generic message
        /// </summary>
        /// <param name="message">The message to convert</param>
        public SystemsManagementGetPendingMinionsSummaryRequest(GenericMessage message) :
            base(message)
        {
        }

        /// <summary>
        /// Create SystemsManagementGetPendingMinionsSummaryRequest 
        /// </summary>
        public SystemsManagementGetPendingMinionsSummaryRequest()    :
            base(Name, "application/json", RoutingParam)
        {
        }
    }
}
