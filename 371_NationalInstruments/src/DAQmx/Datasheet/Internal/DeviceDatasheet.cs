/*
 * Abstract base for device-level datasheet views. Both constructors forward to Datasheet, with or
 * without an accessory identifier, and add no state.
 */
using Newtonsoft.Json.Linq;

namespace NationalInstruments.DAQmx.Datasheet.Internal
{
    internal abstract class DeviceDatasheet : Datasheet
    {
        public DeviceDatasheet(JToken deviceToken, uint productIdentifier, string channel, uint accessoryProductIdentifier)
            : base(deviceToken, productIdentifier, channel, accessoryProductIdentifier)
        {

        }

        public DeviceDatasheet(JToken deviceToken, uint productIdentifier, string channel)
            : base(deviceToken, productIdentifier, channel)
        {

        }
    }
}
