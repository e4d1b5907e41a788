using System.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.Skyline.MessageBus;
using System.ComponentModel.Composition.Hosting;
using Newtonsoft.Json;
namespace NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages
{
    // DO NOT EDIT. This file is generated from the message definition file, changes will be lost. See the MessageBusGenerator repository for details 
    /// <summary>
    /// This class represents the body of the 'SvcMgrGetServiceInfoSnapshotRequest'.
    /// </summary>
    /// <remarks>
    /// 
    /// Required: Message is expected to have a reply.
    /// 
    /// This message allows for a single process to dump out the contents of its static services information table in JSON format to another process over the message bus.  It requires a reply.
    /// 
    /// </remarks>
    public class SvcMgrGetServiceInfoSnapshotRequestBody
    {
    }
}
namespace NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages
{
    // DO NOT EDIT. This file is generated from the message definition file, changes will be lost. See the MessageBusGenerator repository for details 
    /// <summary>
    /// This class represents the 'SvcMgrGetServiceInfoSnapshotRequest' RequestMessage.
    /// </summary>
    /// <remarks>
    /// 
    /// Required: Message is expected to have a reply.
    /// 
    /// This message allows for a single process to dump out the contents of its static services information table in JSON format to another process over the message bus.  It requires a reply.
    /// 
    /// </remarks>
    [Message(Name = SvcMgrGetServiceInfoSnapshotRequest.Name)]
    public class SvcMgrGetServiceInfoSnapshotRequest : RequestMessage
    {
        /// <summary>
        ///  The name of this message.
        /// </summary>
        public new const string Name = "SvcMgrGetServiceInfoSnapshotRequest";

        /// <summary>
        /// The routing parameter to use by default.
        /// </summary>
        private const string RoutingParam = "ServiceManager";

        /// <summary>
        /// Constructor for the deserialization and general API invocation.
        /// </summary>
        /// <param name="message">The generic message</param>
        public SvcMgrGetServiceInfoSnapshotRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Construct from user code
        /// </summary>
        public SvcMgrGetServiceInfoSnapshotRequest()
            : base(SvcMgrGetServiceInfoSnapshotRequest.Name, "application/json", SvcMgrGetServiceInfoSnapshotRequest.RoutingParam)
        {
        }
    }
}
