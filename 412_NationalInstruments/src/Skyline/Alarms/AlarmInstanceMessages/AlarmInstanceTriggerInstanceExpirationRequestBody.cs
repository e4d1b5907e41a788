using Newtonsoft.Json;

// Auto-generated using MessageBusCodeGen
namespace NationalInstruments.Skyline.Alarms.AlarmInstanceMessages
{
    /// <summary>
    /// Contains data for AlarmInstanceTriggerInstanceExpirationRequest
    /// </summary>
    public class AlarmInstanceTriggerInstanceExpirationRequestBody
    {
        /// <summary>
        /// The body has no fields, so it serializes as an empty JSON object.
        /// </summary>
        public AlarmInstanceTriggerInstanceExpirationRequestBody()
        {
        }
    }
}
