/*
 * Exposes the digital-output attributes of one device channel, each read through the inherited
 * GetAttributeValue on every access. It offers a subset of the input properties, with no minimum
 * rate or filter settings.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace NationalInstruments.DAQmx.Datasheet.Internal
{
    internal sealed class DigitalOutput : DeviceDatasheet, IDigitalOutputDatasheet
    {
        public DigitalOutput(JToken deviceToken, uint productIdentifier, string channel, uint accessoryProductIdentifier)
            : base(deviceToken, productIdentifier, channel, accessoryProductIdentifier)
        {

        }

        public DigitalOutput(JToken deviceToken, uint productIdentifier, string channel)
            : base(deviceToken, productIdentifier, channel)
        {

        }

        public IEnumerable<string> PhysicalLines => GetAttributeValue<string[]>("PhysicalLines");

        public int LineDirectionGroupSize => GetAttributeValue<int>("LineDirectionGroupSize");

        public double MaximumRate => GetAttributeValue<double>("MaximumRate");

        public bool SupportsSampleClock => GetAttributeValue<bool>("SupportsSampleClock");

        /// <summary>
        /// This is the only key that differs from DigitalInput, whose measurement key is "DI".
        /// </summary>
        protected override string MeasurementTokenKey => "DO";

        protected override string PhysicalChannelsKey => "Lines";
    }
}
