using System.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.Skyline.MessageBus;
using System.ComponentModel.Composition.Hosting;
using Newtonsoft.Json;
namespace NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages
{
    // DO NOT EDIT. This file is generated from the message definition file, changes will be lost. See the MessageBusGenerator repository for details 
    /// <summary>
    /// This class represents the body of the 'SvcMgrSendServiceStatusRequestBroadcast'.
    /// </summary>
    /// <remarks>
    /// 
    /// Required: This ServiceManager is.
    /// 
    /// Broadcast to all services requesting an update on the status.  Those subscribed to the message will use this to signal that they are live.
    /// 
    /// </remarks>
    public class SvcMgrSendServiceStatusRequestBroadcastBody
    {
    }
}
namespace NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages
{
    // DO NOT EDIT. This file is generated from the message definition file, changes will be lost. See the MessageBusGenerator repository for details 
    /// <summary>
    /// This class represents the 'SvcMgrSendServiceStatusRequestBroadcast' BroadcastMessage.
    /// </summary>
    /// <remarks>
    /// 
    /// Required: This ServiceManager is.
    /// 
    /// Broadcast to all services requesting an update on the status.  Those subscribed to the message will use this to signal that they are live.
    /// 
    /// </remarks>
    [Message(Name = SvcMgrSendServiceStatusRequestBroadcast.Name)]
    public class SvcMgrSendServiceStatusRequestBroadcast : BroadcastMessage
    {
        /// <summary>
        ///  The name of this message.
        /// </summary>
        public new const string Name = "SvcMgrSendServiceStatusRequestBroadcast";

        /// <summary>
        /// The routing parameter to use by default.
        /// </summary>
        private const string RoutingParam = "";

        /// <summary>
        /// Constructor for the deserialization and general API invocation.
        /// </summary>
        /// <param name="message">The generic message</param>
        public SvcMgrSendServiceStatusRequestBroadcast(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Construct from user code
        /// </summary>
        public SvcMgrSendServiceStatusRequestBroadcast()
            : base(SvcMgrSendServiceStatusRequestBroadcast.Name, "application/json", SvcMgrSendServiceStatusRequestBroadcast.RoutingParam)
        {
        }
    }
}
