using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using Newtonsoft.Json;

// Auto-generated using MessageBusCodeGen
namespace NationalInstruments.Skyline.Alarms.AlarmInstanceMessages
{
    /// <summary>
    /// Request message to trigger expiration of the indicated instance.
    /// </summary>
    [Message(Name = Name)]
    public class AlarmInstanceTriggerInstanceExpirationRequest : RequestMessage
    {
        /// <summary>
        /// Name of message
        /// </summary>
        public new const string Name = "AlarmInstanceTriggerInstanceExpirationRequest";
        /// <summary>
        /// Routing parameters.
        /// </summary>
        private const string RoutingParam = "AlarmInstance";

        /// <summary>
        /// Wrap passed GenericMessage. Does not validate that Name==GenericMessage.Name.
        /// </summary>
        /// <param name="message">string constructor assumes is JSON encoded</param>
        public AlarmInstanceTriggerInstanceExpirationRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Instantiate a new AlarmInstanceTriggerInstanceExpirationRequest with empty body
        /// </summary>
        public AlarmInstanceTriggerInstanceExpirationRequest() : base(Name, "application/json", RoutingParam)
        {
        }
    }
}
