/*
 * Models a voltage sensor on a range sensor base, adding a coupling setting held as a dynamic
 * property. DC is both its registered default and its initialized default. Instances come only
 * from the Create factory, which is tied to the VoltageSensor element in the task namespace,
 * matching XmlElementName. Coupling joins both the metadata items and the list of properties that
 * change them.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor
{
    /// <summary>
    /// Represents a DAQmx voltage sensor.
    /// </summary>
    public sealed class VoltageSensorModel : RangeSensorModel
    {
        private const string LocalName = "VoltageSensor";

        /// <summary>
        /// The name of the <see cref="Coupling"/> property.
        /// </summary>
        public const string CouplingName = "Coupling";

        /// <summary>
        /// Exposes the <see cref="Coupling"/> property as a <see cref="PropertySymbol"/>.
        /// </summary>
        public static readonly PropertySymbol CouplingSymbol =
            ExposePropertySymbol<VoltageSensorModel>(CouplingName, Coupling.DC);

        /// <summary>
        /// Filled lazily by PropertiesCausingMetadataItemsChange and reused afterwards.
        /// </summary>
        private IReadOnlyList<string> _propertiesCausingMetadataItemsChange;

        /// <summary>
        /// Private, so every instance goes through Create and its Initialize call.
        /// </summary>
        private VoltageSensorModel()
        {
        }

        /// <summary>
        /// Gets or sets the coupling of voltage signal.
        /// </summary>
        /// <value>
        /// The coupling of voltage signal.
        /// </value>
        public Coupling Coupling
        {
            get { return ImmediateValueOrDefault<Coupling>(CouplingSymbol); }
            set { SetOrReplaceImmediateValue(CouplingSymbol, value); }
        }

        internal override void InitializeDefaults()
        {
            base.InitializeDefaults();
            // Set after the base defaults, so this is the value left in place.
            Coupling = Coupling.DC;
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(LocalName, LumberjackDAQmxProvider.TaskNamespace); }
        }

        /// <summary>
        /// The attribute uses the same local name and namespace as XmlElementName, so saved
        /// VoltageSensor elements are parsed back through this method.
        /// </summary>
        [XmlParserFactoryMethod(LocalName, LumberjackDAQmxProvider.TaskNamespace)]
        public static VoltageSensorModel Create(IElementCreateInfo info)
        {
            var sensor = new VoltageSensorModel();
            sensor.Initialize(info);
            return sensor;
        }

        public override IReadOnlyList<string> PropertiesCausingMetadataItemsChange
        {
            get
            {
                if (_propertiesCausingMetadataItemsChange == null)
                {
                    // Created once on first read: the base names followed by the coupling name.
                    _propertiesCausingMetadataItemsChange = new List<string>(base.PropertiesCausingMetadataItemsChange) { CouplingName };
                }

                return _propertiesCausingMetadataItemsChange;
            }
        }

        /// <inheritdoc />
        public override IEnumerable<IMetadataItem> MetadataItems
        {
            get
            {
                // Coupling is always appended after the base items, whatever its value.
                var metadataItems = new List<IMetadataItem>(base.MetadataItems)
                    {
                        MetadataItem.FromPropertySymbol(this, CouplingSymbol)
                    };
                return metadataItems;
            }
        }
    }
}
