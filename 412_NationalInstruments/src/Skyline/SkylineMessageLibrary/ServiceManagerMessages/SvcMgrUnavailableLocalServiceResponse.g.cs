using System.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.Skyline.MessageBus;
using System.ComponentModel.Composition.Hosting;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
namespace NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages
{
    // DO NOT EDIT. This file is generated from the message definition file, changes will be lost. See the MessageBusGenerator repository for details 
    /// <summary>
    /// This class represents the body of the 'SvcMgrUnavailableLocalServiceResponse'.
    /// </summary>
    /// <remarks>
    /// 
    /// Required: Message is expected to have a reply.
    /// 
    /// Mark a local service as unavailable at the cluster level.
    /// 
    /// </remarks>
    public class SvcMgrUnavailableLocalServiceResponseBody
    {
    }
}
namespace NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages
{
    // DO NOT EDIT. This file is generated from the message definition file, changes will be lost. See the MessageBusGenerator repository for details 
    /// <summary>
    /// This class represents the 'SvcMgrUnavailableLocalServiceResponse' ResponseMessage.
    /// </summary>
    /// <remarks>
    /// 
    /// Required: Message is expected to have a reply.
    /// 
    /// Mark a local service as unavailable at the cluster level.
    /// 
    /// </remarks>
    [Message(Name = SvcMgrUnavailableLocalServiceResponse.Name)]
    public class SvcMgrUnavailableLocalServiceResponse : ResponseMessage
    {
        /// <summary>
        ///  The name of this message.
        /// </summary>
        public new const string Name = "SvcMgrUnavailableLocalServiceResponse";

        /// <summary>
        /// Constructor for the deserialization and general API invocation.
        /// </summary>
        /// <param name="message">The generic message</param>
        public SvcMgrUnavailableLocalServiceResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Construct from user code
        /// </summary>
        /// <param name="routingSource">The reply to and correlation id are pulled from this source</param>

        public SvcMgrUnavailableLocalServiceResponse(NationalInstruments.Skyline.MessageBus.Interfaces.IRoutingSource routingSource
        )
            : base(SvcMgrUnavailableLocalServiceResponse.Name, "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
        }

        /// <summary>
        /// Construct with an error from user code
        /// </summary>
        /// <param name="routingSource">The IRoutingSource where the source request message can be taken from to extract the required routing and error information</param>
        /// <param name="error">The error to send with the message</param>
        public SvcMgrUnavailableLocalServiceResponse(NationalInstruments.Skyline.MessageBus.Interfaces.IRoutingSource routingSource, Error error)
            : base(SvcMgrUnavailableLocalServiceResponse.Name, "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            this.Error = error;
        }

        
    }
}
