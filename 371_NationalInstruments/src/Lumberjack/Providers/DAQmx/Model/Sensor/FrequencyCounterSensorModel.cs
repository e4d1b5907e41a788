/*
 * Models a general frequency counter sensor and a provider that offers it under the
 * FrequencyCounter sensor class for Frequency, PulseWidth and Custom measurements. The model is a
 * range sensor with a linear scale. It is not sealed and has a protected constructor, so the
 * angular and linear velocity frequency counter models can derive from it with their own scales
 * and element names. Create constructs an instance and then calls Initialize(info); the XML parser
 * reaches Create through its attribute, and the provider reaches it through CreateModel.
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
    public class FrequencyCounterSensorModel : RangeSensorModel
    {
        private const string LocalName = "FrequencyCounterSensor";

        /// <summary>
        /// Protected rather than private so derived velocity models can call it; outside code still
        /// has to use Create.
        /// </summary>
        protected FrequencyCounterSensorModel()
        { }

        public override IEnumerable<ScaleType> SupportedScaleTypes
        {
            // Linear is the default; the velocity subclasses override this with pulse encoder
            // scales.
            get { return new List<ScaleType>() { ScaleType.Linear }; }
        }

        public override XName XmlElementName
        {
            get { return XName.Get(LocalName, "http://www.vendor.example/FlexLogger/DAQmx"); }
        }

        /// <summary>
        /// Always builds the base type, never a subclass; each derived model has its own Create
        /// under its own element name.
        /// </summary>
        [XmlParserFactoryMethod(LocalName, "http://www.vendor.example/FlexLogger/DAQmx")]
        public static FrequencyCounterSensorModel Create(IElementCreateInfo info)
        {
            var child = new FrequencyCounterSensorModel();
            child.Initialize(info);
            return child;
        }
    }

    [Export(typeof(ISensorModelProvider))]
    internal sealed class FrequencyCounterSensorModelProvider : ISensorModelProvider
    {
        /// <summary>
        /// Velocity measurements are left out because the derived velocity models' providers handle
        /// them.
        /// </summary>
        private readonly IList<PhysicalMeasurement> _supportedPhysicalMeasurements = new List<PhysicalMeasurement>
        {
            PhysicalMeasurement.Frequency,
            PhysicalMeasurement.PulseWidth,
            PhysicalMeasurement.Custom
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
            return FrequencyCounterSensorModel.Create(info);
        }
    }
}
