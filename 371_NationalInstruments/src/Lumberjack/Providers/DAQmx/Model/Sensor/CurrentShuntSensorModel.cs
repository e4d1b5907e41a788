using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor
{
    /// <summary>
    /// Sensor configuration for Current Shunt Sensors
    /// </summary>
    public sealed class CurrentShuntSensorModel : RangeSensorModel, IElectricalRangeUpdatingPropertyOwner
    {
        /// <summary>
        /// Metadata item for Shunt Resistor Value.
        /// </summary>
        public static readonly PropertySymbol ShuntResistorValueSymbol =
            ExposePropertySymbol<CurrentShuntSensorModel>("ShuntResistorValue", DefaultShuntResistorValue);

        /// <summary>
        /// MetadataItem and Description name for Shunt Resistor Value
        /// </summary>
        public const string ShuntResistorValueName = "ShuntResistorValue";

        /// <summary>
        /// Default value for ShuntResistorValueSymbol.
        /// </summary>
        private const double DefaultShuntResistorValue = 1.0;

        /// <summary>
        /// LocalName of xml element.
        /// </summary>
        private const string LocalName = "CurrentShuntSensor";

        /// <summary>
        /// Cached value of property changes that we need to generate events for.
        /// </summary>
        private IReadOnlyList<string> _propertiesCausingMetadataItemsChange;

        /// <summary>
        /// Private, so instances are created only by Create when a CurrentShuntSensor element is
        /// loaded.
        /// </summary>
        private CurrentShuntSensorModel()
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
        /// Create a <see cref="CurrentShuntSensorModel"/> from the provided element create information.
        /// </summary>
        /// <param name="info">Information about the element which is being constructed from an xml file.</param>
        /// <returns>Newly created CurrentShuntSensorModel object.</returns>
        [XmlParserFactoryMethod(LocalName, Constants.XmlNamespace)]
        public static CurrentShuntSensorModel Create(IElementCreateInfo info)
        {
            var currentShuntSensorModel = new CurrentShuntSensorModel();
            currentShuntSensorModel.Initialize(info);
            return currentShuntSensorModel;
        }

        /// <summary>
        /// Gets or sets the resistance of the shunt resistor used for the current measurement.
        /// </summary>
        public double ShuntResistorValue
        {
            get
            {
                return ImmediateValueOrDefault<double>(ShuntResistorValueSymbol);
            }

            set
            {
                SetOrReplaceImmediateValue(ShuntResistorValueSymbol, value);
            }
        }

        internal override void InitializeDefaults()
        {
            base.InitializeDefaults();
            // The resistor is set after the base defaults so this value of 1.0 is the one in
            // effect; it matches the symbol default.
            ShuntResistorValue = DefaultShuntResistorValue;
        }

        /// <summary>
        /// Returns a list of properties that, if changed, can impact metadata items.
        /// </summary>
        public override IReadOnlyList<string> PropertiesCausingMetadataItemsChange
        {
            get
            {
                if(_propertiesCausingMetadataItemsChange == null)
                {
                    // Built once and cached; the resistor name is added to the base list.
                    _propertiesCausingMetadataItemsChange = new List<string>(base.PropertiesCausingMetadataItemsChange)
                    {
                        ShuntResistorValueName
                    };
                }
                return _propertiesCausingMetadataItemsChange;
            }
        }

        /// <summary>
        /// Enumerate through metadata items that should be reported
        /// </summary>
        public override IEnumerable<IMetadataItem> MetadataItems
        {
            get
            {
                // A new list on each read: the base items followed by the resistor value.
                return new List<IMetadataItem>(base.MetadataItems)
                {
                    MetadataItem.FromPropertySymbol(this, ShuntResistorValueSymbol)
                };
            }
        }

        /// <summary>
        /// Gets a list of properties that will impact the electrical range.
        /// </summary>
        public IReadOnlyCollection<string> PropertiesThatAffectElectricalRange
        {
            get
            {
                // Only the resistor value affects the electrical range here, because the current
                // is measured as the voltage across it.
                return new[]
                {
                    ShuntResistorValueName
                };
            }
        }
    }
}
