/*
 * Models an encoder sensor that measures angular velocity, and a provider that offers it for the
 * Encoder sensor class. The model is a sealed range sensor whose only scale is the angular
 * quadrature encoder. The provider answers IsSupported only for AngularVelocity and builds models
 * through the static Create factory. The XML parser also reaches Create through its attribute, so
 * parsed and newly created instances both go through the private constructor and then
 * Initialize(info).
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
    public sealed class AngularVelocityEncoderSensorModel : RangeSensorModel
    {
        private const string LocalName = "AngularVelocityEncoderSensor";

        private AngularVelocityEncoderSensorModel()
        { }

        public override IEnumerable<ScaleType> SupportedScaleTypes
        {
            // A new one-item list is built on every read, so callers can't change a shared list
            // and a model can't pick any other scale type.
            get { return new List<ScaleType>() {ScaleType.AngularQuadratureEncoder}; }
        }

        public override XName XmlElementName
        {
            get { return XName.Get(LocalName, "http://www.vendor.example/FlexLogger/DAQmx"); }
        }

        /// <summary>
        /// The element name and namespace given here match XmlElementName, so an element this model
        /// writes maps back to this factory on load.
        /// </summary>
        [XmlParserFactoryMethod(LocalName, "http://www.vendor.example/FlexLogger/DAQmx")]
        public static AngularVelocityEncoderSensorModel Create(IElementCreateInfo info)
        {
            var child = new AngularVelocityEncoderSensorModel();
            // The constructor does nothing, so all setup from info happens here, and the object is
            // returned only after Initialize has run.
            child.Initialize(info);
            return child;
        }

        /// <summary>
        /// Replaces the base hint with an empty string for this encoder model.
        /// </summary>
        internal override string MinMaxErrorHint
        {
            get { return string.Empty; }
        }
    }

    [Export(typeof(ISensorModelProvider))]
    internal sealed class AngularVelocityEncoderSensorModelProvider : ISensorModelProvider
    {
        /// <summary>
        /// Holds only AngularVelocity, so IsSupported is false for every other measurement,
        /// including linear velocity.
        /// </summary>
        private readonly IList<PhysicalMeasurement> _supportedPhysicalMeasurements = new List<PhysicalMeasurement>
        {
            PhysicalMeasurement.AngularVelocity,
        };

        public SensorClass SensorClass
        {
            get { return SensorClass.Encoder; }
        }

        public bool IsSupported(PhysicalMeasurement physicalMeasurement)
        {
            return _supportedPhysicalMeasurements.Contains(physicalMeasurement);
        }

        public SensorModel CreateModel(IElementCreateInfo info)
        {
            return AngularVelocityEncoderSensorModel.Create(info);
        }
    }
}
