using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using Newtonsoft.Json;

// Auto-generated using MessageBusCodeGen
namespace NationalInstruments.Skyline.Alarms.AlarmInstanceMessages
{
    /// <summary>
    /// Response to the AlarmInstanceTriggerInstanceExpirationRequest
    /// </summary>
    [Message(Name = Name)]
    public class AlarmInstanceTriggerInstanceExpirationResponse : ResponseMessage
    {
        /// <summary>
        /// Name of message
        /// </summary>
        public new const string Name = "AlarmInstanceTriggerInstanceExpirationResponse";
        /// <summary>
        /// Wrap passed GenericMessage. Does not validate that Name==GenericMessage.Name.
        /// </summary>
        /// <param name="message">string constructor assumes is JSON encoded</param>
        public AlarmInstanceTriggerInstanceExpirationResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Instantiate a message with a reply to field; no body is necessary
        /// </summary>
        /// <param name="routingSource">Source used to create a message with proper routing values</param>
        public AlarmInstanceTriggerInstanceExpirationResponse(IRoutingSource routingSource) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Only the correlation id is copied; with no body fields, the reply is matched to its
            // request by that id alone.
            CorrelationId = routingSource.CorrelationId; 
        }

        /// <summary>
        /// Instantiate with an error
        /// </summary>
        /// <param name="error">error</param>
        /// <param name="routingSource">Source used to create a message with proper routing values</param>
        public AlarmInstanceTriggerInstanceExpirationResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The error travels on the base response, and the correlation id still ties it to the
            // request.
            CorrelationId = routingSource.CorrelationId; 
            Error = error;
        }
    }
}
