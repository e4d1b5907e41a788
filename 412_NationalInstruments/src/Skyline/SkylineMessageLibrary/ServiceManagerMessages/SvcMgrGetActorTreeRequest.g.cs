using System.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.Skyline.MessageBus;
using System.ComponentModel.Composition.Hosting;
using Newtonsoft.Json;
namespace NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages
{
    // DO NOT EDIT. This file is generated from the message definition file, changes will be lost. See the MessageBusGenerator repository for details 
    /// <summary>
    /// This class represents the body of the 'SvcMgrGetActorTreeRequest'.
    /// </summary>
    /// <remarks>
    /// 
    /// Required: Message is expected to have a reply.
    /// 
    /// Return all actors in this service manager.
    /// 
    /// </remarks>
    public class SvcMgrGetActorTreeRequestBody
    {
    }
}
namespace NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages
{
    // DO NOT EDIT. This file is generated from the message definition file, changes will be lost. See the MessageBusGenerator repository for details 
    /// <summary>
    /// This class represents the 'SvcMgrGetActorTreeRequest' RequestMessage.
    /// </summary>
    /// <remarks>
    /// 
    /// Required: Message is expected to have a reply.
    /// 
    /// Return all actors in this service manager.
    /// 
    /// </remarks>
    [Message(Name = SvcMgrGetActorTreeRequest.Name)]
    public class SvcMgrGetActorTreeRequest : RequestMessage
    {
        /// <summary>
        ///  The name of this message.
        /// </summary>
        public new const string Name = "SvcMgrGetActorTreeRequest";

        /// <summary>
        /// The routing parameter to use by default.
        /// </summary>
        private const string RoutingParam = "ServiceManager";

        /// <summary>
        /// Constructor for the deserialization and general API invocation.
        /// </summary>
        /// <param name="message">The generic message</param>
        public SvcMgrGetActorTreeRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Construct from user code
        /// </summary>
        public SvcMgrGetActorTreeRequest()
            : base(SvcMgrGetActorTreeRequest.Name, "application/json", SvcMgrGetActorTreeRequest.RoutingParam)
        {
        }
    }
}
