/*
 * Exposes the digital-input attributes of one device channel as typed properties. Every property
 * calls the inherited GetAttributeValue with its attribute name on each access, so this class
 * stores nothing itself. The two overridden keys supply "DI" and "Lines" to the base class.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace NationalInstruments.DAQmx.Datasheet.Internal
{
    internal sealed class DigitalInput : DeviceDatasheet, IDigitalInputDatasheet
    {
        public DigitalInput(JToken deviceToken, uint productIdentifier, string channel, uint accessoryProductIdentifier)
            : base(deviceToken, productIdentifier, channel, accessoryProductIdentifier)
        {

        }

        public DigitalInput(JToken deviceToken, uint productIdentifier, string channel)
            : base(deviceToken, productIdentifier, channel)
        {

        }

        /// <summary>
        /// Arrays are exposed as IEnumerable&lt;string&gt; or IEnumerable&lt;double&gt;, and each
        /// access calls GetAttributeValue again.
        /// </summary>
        public IEnumerable<string> PhysicalLines => GetAttributeValue<string[]>("PhysicalLines");

        public int LineDirectionGroupSize => GetAttributeValue<int>("LineDirectionGroupSize");

        public double MaximumRate => GetAttributeValue<double>("MaximumRate");

        public double MinimumRate => GetAttributeValue<double>("MinimumRate");

        public bool SupportsSampleClock => GetAttributeValue<bool>("SupportsSampleClock");

        public bool SupportsDigitalFilter => GetAttributeValue<bool>("SupportsDigitalFilter");

        public IEnumerable<double> CustomDigitalFilterMinimumPulseWidthRanges => GetAttributeValue<double[]>("CustomDigitalFilterMinimumPulseWidthRanges");

        public IEnumerable<double> SupportedDiscreteDigitalFilterMinimumPulseWidths => GetAttributeValue<double[]>("SupportedDiscreteDigitalFilterMinimumPulseWidths");

        /// <summary>
        /// DigitalOutput differs here only, returning "DO"; both use "Lines" as the channels key.
        /// </summary>
        protected override string MeasurementTokenKey => "DI";

        protected override string PhysicalChannelsKey => "Lines";
    }
}
