using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor
{
    /// <summary>
    /// Represents a DAQmx Resistance Sensor as a <see cref="SensorModel"/> object.
    /// </summary>
    public class ResistanceSensorModel : RangeSensorModel
    {
        #region Fields & Constants

        /// <summary>
        /// XML element name for resistance sensors; changing it stops saved files from loading.
        /// </summary>
        private const string LocalName = "ResistanceSensor";

        /// <summary> The name for ResistanceConfiguration. </summary>
        public const string ResistanceConfigurationName = "ResistanceConfiguration";

        /// <summary>
        /// Built on first read and then reused.
        /// </summary>
        private IReadOnlyList<string> _propertiesCausingMetadataItemsChange;

        /// <summary>
        /// The ResistanceConfiguration default order.
        /// </summary>
        internal static readonly IEnumerable<ResistanceConfiguration> ResistanceConfigurationDefaultOrder = new[]
        {
                ResistanceConfiguration.TwoWire,
                ResistanceConfiguration.FourWire,
                ResistanceConfiguration.ThreeWire
            };

        #endregion

        #region Construction

        /// <summary>
        /// Create a new ResistanceSensorModel.
        /// </summary>
        protected ResistanceSensorModel()
        {
        }
        #endregion

        /// <summary>
        /// This is null when the base mediator is not a resistance mediator, so InitializeDefaults
        /// would then throw.
        /// </summary>
        internal IResistanceConfigurationMediator ConfigurationMediator => base.ConfigurationMediator as IResistanceConfigurationMediator;

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(LocalName, DAQmxModelConstants.XmlNamespace);

        /// <inheritdoc/>
        public override IReadOnlyList<string> PropertiesCausingMetadataItemsChange
        {
            get
            {
                // The list is built once, so base properties added later are not picked up.
                if (_propertiesCausingMetadataItemsChange == null)
                {
                    // Adds the wiring configuration to the base list, so changing it also
                    // refreshes the metadata.
                    _propertiesCausingMetadataItemsChange = new List<string>(base.PropertiesCausingMetadataItemsChange)
                    {
                        ResistanceConfigurationName
                    };
                }

                return _propertiesCausingMetadataItemsChange;
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<IMetadataItem> MetadataItems => new List<IMetadataItem>(base.MetadataItems)
        {
            MetadataItem.FromPropertySymbol(this, ResistanceConfigurationSymbol)
        };

        #region Model Properties

        /// <summary>
        /// Symbol associated with the <see cref="ResistanceConfiguration"/> property.
        /// </summary>
        #pragma warning disable CS0618 //DynamicProperties.PropertySymbol is deprecated
        public static readonly PropertySymbol ResistanceConfigurationSymbol = UIModel.ExposePropertySymbol<ResistanceSensorModel>(
            ResistanceConfigurationName,
            ResistanceConfiguration.TwoWire);
        #pragma warning restore CS0618 //DynamicProperties.PropertySymbol is deprecated
        /// <summary> Property that determines the resistance configuration of this physical resistance measurement.
        /// Two- and FourWire resistance configurations are not supported by all devices.
        ///  </summary>
        public ResistanceConfiguration ResistanceConfiguration
        {
            // Returns TwoWire when nothing has been set, because that is the symbol default.
            get
            {
                return ImmediateValueOrDefault<ResistanceConfiguration>(ResistanceConfigurationSymbol);
            }
            // The value is not checked against what the device supports; that check is done only
            // in InitializeDefaults.
            set
            {
                SetOrReplaceImmediateValue(ResistanceConfigurationSymbol, value);
            }
        }

        #endregion

        /// <summary>
        /// The base defaults must be applied before the wiring is chosen.
        /// </summary>
        internal override void InitializeDefaults()
        {
            base.InitializeDefaults();
            // Picks the first supported mode in the order TwoWire, FourWire, ThreeWire. First
            // throws if the device supports none of them.
            ResistanceConfiguration =
                ResistanceConfigurationDefaultOrder.First(
                    rc => ConfigurationMediator.SupportedResistanceConfigurations.Contains(rc));
        }

        /// <summary>
        /// Registers Create as the XML parser factory for this element.
        /// </summary>
        [XmlParserFactoryMethod(LocalName, NationalInstruments.Lumberjack.Providers.DAQmx.Model.DAQmxModelConstants.XmlNamespace)]
        #region Public API Surface

        /// <summary>
        /// Creates a new ResistanceSensorModel with the <see cref="IElementCreateInfo"/> info.
        /// </summary>
        /// <param name="info"> An ISelement create context that provides creation information to objects.</param>
        /// <returns> Returns the <see cref="ResistanceSensorModel"/>.</returns>
        public static ResistanceSensorModel Create(IElementCreateInfo info)
        {
            // The constructor only allocates; the model is not usable until Initialize has applied
            // the create info.
            var resistance = new ResistanceSensorModel();
            resistance.Initialize(info);

            return resistance;
        }

        #endregion
    }
}
