namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    using Newtonsoft.Json;
    using NationalInstruments.Skyline.MessageBus;
    using System.ComponentModel.Composition;
    
    /// <summary>
    /// SystemsManagementGetJobsSummaryRequestBody is an empty message body class for the SystemsManagementGetJobsSummaryRequest message.
    /// </summary>
    public class SystemsManagementGetJobsSummaryRequestBody
    {
    }

    /// <summary>
    /// Message that is used to request the number of succeeded/failed jobs
    /// </summary>
    [Message(Name = Name)]
    public class SystemsManagementGetJobsSummaryRequest : RequestMessage
    {
        /// <summary>
        /// Name of the message
        /// </summary>
        public const string Name = "SystemsManagementGetJobsSummaryRequest";

        /// <summary>
        /// Routing param for this message
        /// </summary>
        private const string RoutingParam = "SystemsManagement";

        /// <summary>
        /// Create SystemsManagementGetJobsSummaryRequest from a generic message
        /// </summary>
        /// <param name="message">The message to convert</param>
        public SystemsManagementGetJobsSummaryRequest(GenericMessage message) :
            base(message)
        {
        }

        /// <summary>
        /// Create SystemsManagementGetJobsSummaryRequest 
        /// </summary>
        public SystemsManagementGetJobsSummaryRequest()    :
            base(Name, "application/json", RoutingParam)
        {
        }
    }
}
