/*
 * Declares an empty body type for the trigger-expiration response; it has no fields to serialize.
 */
using Newtonsoft.Json;

// Auto-generated using MessageBusCodeGen
namespace NationalInstruments.Skyline.Alarms.AlarmInstanceMessages
{
    public class AlarmInstanceTriggerInstanceExpirationResponseBody
    {
        public AlarmInstanceTriggerInstanceExpirationResponseBody()
        {
        }
    }
}
