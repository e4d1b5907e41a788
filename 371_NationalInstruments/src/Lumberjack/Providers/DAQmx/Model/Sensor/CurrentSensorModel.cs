using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor
{
    /// <summary>
    /// Sensor configuration for Current Sensors
    /// </summary>
    public sealed class CurrentSensorModel : RangeSensorModel
    {
        /// <summary>
        /// LocalName of xml element.
        /// </summary>
        private const string LocalName = "CurrentSensor";

        /// <summary>
        /// Private, so instances are created only by Create, which the XML parser calls for a
        /// CurrentSensor element.
        /// </summary>
        private CurrentSensorModel()
        {
        }

        /// <summary>
        /// The XName of this model as it would appear in a serialized xml file.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(LocalName, Constants.XmlNamespace); }
        }

        /// <summary>
        /// Create a <see cref="CurrentSensorModel"/> from the provided element create information.
        /// </summary>
        /// <param name="info">Information about the element which is being constructed from an xml file.</param>
        /// <returns>Newly created CurrentSensorModel object.</returns>
        [XmlParserFactoryMethod(LocalName, Constants.XmlNamespace)]
        public static CurrentSensorModel Create(IElementCreateInfo info)
        {
            // This type adds no properties of its own; Initialize fills in everything held by the
            // range sensor base.
            var currentSensorModel = new CurrentSensorModel();
            currentSensorModel.Initialize(info);
            return currentSensorModel;
        }
    }
}
