/*
 * Models angular velocity measured with a frequency counter, and a provider that offers it under
 * the FrequencyCounter sensor class. The model derives from FrequencyCounterSensorModel, whose
 * protected constructor allows the subclass. It keeps the base's other behaviour but narrows the
 * scale to the angular pulse encoder and uses its own XML element name. The provider handles only
 * AngularVelocity, so it sits beside the base frequency counter provider, which handles other
 * measurements, without overlapping it. Both the parser attribute and CreateModel go through
 * Create, which constructs the model and then calls Initialize.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor
{
    public sealed class AngularVelocityFrequencyCounterSensorModel : FrequencyCounterSensorModel
    {
        private const string LocalName = "AngularVelocityFrequencyCounterSensor";
        
        /// <summary>
        /// Private, so instances come only from Create; the protected base constructor is what
        /// makes this derivation possible.
        /// </summary>
        private AngularVelocityFrequencyCounterSensorModel()
        { }

        public override IEnumerable<ScaleType> SupportedScaleTypes
        {
            // Overrides the base's Linear scale list, so this sensor offers only the angular pulse
            // encoder scale.
            get { return new List<ScaleType>() { ScaleType.AngularPulseEncoder }; }
        }

        public override XName XmlElementName
        {
            get { return XName.Get(LocalName, "http://www.vendor.example/FlexLogger/DAQmx"); }
        }

        /// <summary>
        /// This static Create hides the base class's Create of the same name; each one is
        /// registered under a different element name.
        /// </summary>
        [XmlParserFactoryMethod(LocalName, "http://www.vendor.example/FlexLogger/DAQmx")]
        public static AngularVelocityFrequencyCounterSensorModel Create(IElementCreateInfo info)
        {
            var child = new AngularVelocityFrequencyCounterSensorModel();
            child.Initialize(info);
            return child;
        }
    }

    [Export(typeof(ISensorModelProvider))]
    internal sealed class AngularVelocityFrequencyCounterSensorModelProvider : ISensorModelProvider
    {
        /// <summary>
        /// AngularVelocity is the only entry, so this provider never claims the frequency, pulse
        /// width or custom measurements.
        /// </summary>
        private readonly IList<PhysicalMeasurement> _supportedPhysicalMeasurements = new List<PhysicalMeasurement>
        {
            PhysicalMeasurement.AngularVelocity
        };

        public SensorClass SensorClass
        {
            get { return SensorClass.FrequencyCounter; }
        }

        public bool IsSupported(PhysicalMeasurement physicalMeasurement)
        {
            return _supportedPhysicalMeasurements.Contains(physicalMeasurement);
        }

        public SensorModel CreateModel(IElementCreateInfo info)
        {
            return AngularVelocityFrequencyCounterSensorModel.Create(info);
        }
    }
}
