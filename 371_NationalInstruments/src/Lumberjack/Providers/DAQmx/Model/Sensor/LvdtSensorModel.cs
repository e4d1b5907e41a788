using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor
{
    /// <summary>
    /// Represents a DAQmx LVDT Sensor as a <see cref="SensorModel"/> object.
    /// </summary>
    /// <remarks>
    /// Initializes a new instance of the <see cref="LvdtSensorModel"/> class.
    /// </remarks>
    public sealed class LvdtSensorModel : RangeSensorModel
    {
        #region Fields & Constants

        /// <summary>
        /// XML element name for LVDT sensors; changing it stops saved files from loading.
        /// </summary>
        private const string LocalName = "LvdtSensor";

        #endregion

        #region Construction
        /// <summary>
        /// Creation is possible only through Create, which also runs Initialize.
        /// </summary>
        private LvdtSensorModel() { }
        #endregion

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(LocalName, DAQmxModelConstants.XmlNamespace);

        /// <inheritdoc/>
        public override ScaleType DefaultScaleType => ScaleType.InverseLinear;

        /// <summary>
        /// Registers Create as the XML parser factory for this element.
        /// </summary>
        [XmlParserFactoryMethod(LocalName, DAQmxModelConstants.XmlNamespace)]
        #region Public API Surface

        /// <summary>
        /// Creates a new LvdtSensorModel with the <see cref="IElementCreateInfo"/> info.
        /// </summary>
        /// <param name="info"> An ISelement create context that provides creation information to objects.</param>
        /// <returns> Returns the <see cref="LvdtSensorModel"/>.</returns>
        public static LvdtSensorModel Create(IElementCreateInfo info)
        {
            // The model is not usable until Initialize has applied the create info.
            var lvdt = new LvdtSensorModel();
            lvdt.Initialize(info);

            return lvdt;
        }

        #endregion
    }
}
