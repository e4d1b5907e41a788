using System.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.Skyline.MessageBus;
using System.ComponentModel.Composition.Hosting;
using Newtonsoft.Json;
namespace NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages
{
    // DO NOT EDIT. This file is generated from the message definition file, changes will be lost. See the MessageBusGenerator repository for details 
    /// <summary>
    /// This class represents the body of the 'SvcMgrRunningServiceManagersRequest'.
    /// </summary>
    /// <remarks>
    /// 
    /// Required: Message is expected to have a reply.
    /// 
    /// Return all service managers belonging to this cluster.
    /// 
    /// </remarks>
    public class SvcMgrRunningServiceManagersRequestBody
    {
    }
}
namespace NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages
{
    // DO NOT EDIT. This file is generated from the message definition file, changes will be lost. See the MessageBusGenerator repository for details 
    /// <summary>
    /// This class represents the 'SvcMgrRunningServiceManagersRequest' RequestMessage.
    /// </summary>
    /// <remarks>
    /// 
    /// Required: Message is expected to have a reply.
    /// 
    /// Return all service managers belonging to this cluster.
    /// 
    /// </remarks>
    [Message(Name = SvcMgrRunningServiceManagersRequest.Name)]
    public class SvcMgrRunningServiceManagersRequest : RequestMessage
    {
        /// <summary>
        ///  The name of this message.
        /// </summary>
        public new const string Name = "SvcMgrRunningServiceManagersRequest";

        /// <summary>
        /// The routing parameter to use by default.
        /// </summary>
        private const string RoutingParam = "ServiceManager";

        /// <summary>
        /// Constructor for the deserialization and general API invocation.
        /// </summary>
        /// <param name="message">The generic message</param>
        public SvcMgrRunningServiceManagersRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Construct from user code
        /// </summary>
        public SvcMgrRunningServiceManagersRequest()
            : base(SvcMgrRunningServiceManagersRequest.Name, "application/json", SvcMgrRunningServiceManagersRequest.RoutingParam)
        {
        }
    }
}
