using System.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.Skyline.MessageBus;
using System.ComponentModel.Composition.Hosting;
using Newtonsoft.Json;
namespace NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages
{
    // DO NOT EDIT. This file is generated from the message definition file, changes will be lost. See the MessageBusGenerator repository for details 
    /// <summary>
    /// This class represents the body of the 'SvcMgrPurgeStoppedServicesRequestBroadcast'.
    /// </summary>
    /// <remarks>
    /// 
    /// Required: This ServiceManager is notifying all of a general shutdown.
    /// 
    /// This message is a notification that the all service managers will issue a shutdown, regardless of stoppable state.  These managers are not to be treated as terminating, as they will come back on line.  If a stopped service is not supposed to be automatically restarted it should be removed form the list prior to this request issuance; but, during the startup period to allow for an overall purge prior to starting services.
    /// 
    /// </remarks>
    public class SvcMgrPurgeStoppedServicesRequestBroadcastBody
    {
    }
}
namespace NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages
{
    // DO NOT EDIT. This file is generated from the message definition file, changes will be lost. See the MessageBusGenerator repository for details 
    /// <summary>
    /// This class represents the 'SvcMgrPurgeStoppedServicesRequestBroadcast' BroadcastMessage.
    /// </summary>
    /// <remarks>
    /// 
    /// Required: This ServiceManager is notifying all of a general shutdown.
    /// 
    /// This message is a notification that the all service managers will issue a shutdown, regardless of stoppable state.  These managers are not to be treated as terminating, as they will come back on line.  If a stopped service is not supposed to be automatically restarted it should be removed form the list prior to this request issuance; but, during the startup period to allow for an overall purge prior to starting services.
    /// 
    /// </remarks>
    [Message(Name = SvcMgrPurgeStoppedServicesRequestBroadcast.Name)]
    public class SvcMgrPurgeStoppedServicesRequestBroadcast : BroadcastMessage
    {
        /// <summary>
        ///  The name of this message.
        /// </summary>
        public new const string Name = "SvcMgrPurgeStoppedServicesRequestBroadcast";

        /// <summary>
        /// The routing parameter to use by default.
        /// </summary>
        private const string RoutingParam = "";

        /// <summary>
        /// Constructor for the deserialization and general API invocation.
        /// </summary>
        /// <param name="message">The generic message</param>
        public SvcMgrPurgeStoppedServicesRequestBroadcast(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Construct from user code
        /// </summary>
        public SvcMgrPurgeStoppedServicesRequestBroadcast()
            : base(SvcMgrPurgeStoppedServicesRequestBroadcast.Name, "application/json", SvcMgrPurgeStoppedServicesRequestBroadcast.RoutingParam)
        {
        }
    }
}
