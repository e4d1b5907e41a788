/*
 * Models a thermocouple sensor on a range sensor base, storing the thermocouple type as a dynamic
 * property and persisting as the ThermocoupleSensor element in the task namespace. Creation goes
 * through the static Create factory, which initializes the element, and InitializeDefaults then
 * picks type K. The type is declared as affecting the electrical range and appears both in the
 * metadata items and in the properties that change them. The physical range is taken from the
 * possible range rather than read from the task, and QueryService hands out the thermocouple
 * details provider.
 */
using LocalizedStrings = NationalInstruments.Lumberjack.Providers.DAQmx.Resources.LocalizedStrings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor.DetailsProviders;
using ScaleType = NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.ScaleType;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor
{
    /// <summary>
    /// Represents a DAQmx thermocouple sensor.
    /// </summary>
    public sealed class ThermocoupleSensorModel : RangeSensorModel, IElectricalRangeUpdatingPropertyOwner
    {
        private const string LocalName = "ThermocoupleSensor";

        private IReadOnlyList<string> _propertiesCausingMetadataItemsChange;
        /// <summary>
        /// Every value of the enum counts as supported. The Cast is deferred, so it runs again on
        /// each enumeration.
        /// </summary>
        internal static readonly IEnumerable<ThermocoupleType> AllSupportedThermocoupleTypes = Enum.GetValues(typeof(ThermocoupleType)).Cast<ThermocoupleType>();

        /// <summary>
        /// The name of the <see cref="ThermocoupleType"/> property.
        /// </summary>
        public static readonly string ThermocoupleTypeName = "ThermocoupleType";

        /// <summary>
        /// Exposes the <see cref="ThermocoupleType"/> property as a <see cref="PropertySymbol"/>.
        /// </summary>
        public static readonly PropertySymbol ThermocoupleTypeSymbol =
            ExposePropertySymbol<ThermocoupleSensorModel>(ThermocoupleTypeName, ThermocoupleType.J);

        private ThermocoupleSensorModel()
        {
        }

        /// <inheritdoc/>
        public IReadOnlyCollection<string> PropertiesThatAffectElectricalRange
        {
            get
            {
                // Only the thermocouple type is reported as changing the electrical range; a new
                // array is returned on each read.
                return new[] { ThermocoupleTypeName };
            }
        }

        /// <summary>
        /// Gets or sets the thermocouple type.
        /// </summary>
        public ThermocoupleType ThermocoupleType
        {
            get { return ImmediateValueOrDefault<ThermocoupleType>(ThermocoupleTypeSymbol); }
            set { SetOrReplaceImmediateValue(ThermocoupleTypeSymbol, value); }
        }

        /// <summary>
        /// Gets the available <see cref="ThermocoupleType"/>s.
        /// </summary>
        public IEnumerable<ThermocoupleType> SupportedThermocoupleTypes
        {
            get
            {
                return AllSupportedThermocoupleTypes;
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<ScaleType> SupportedScaleTypes => new List<ScaleType> { ScaleType.Linear };

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(LocalName, LumberjackDAQmxProvider.TaskNamespace); }
        }

        /// <inheritdoc />
        public override IReadOnlyList<string> PropertiesCausingMetadataItemsChange
        {
            get
            {
                if (_propertiesCausingMetadataItemsChange == null)
                {
                    // Built on first read and cached, so later reads return the same list: the
                    // base names plus the thermocouple type.
                    _propertiesCausingMetadataItemsChange = new List<string>(base.PropertiesCausingMetadataItemsChange) { ThermocoupleTypeName };
                }

                return _propertiesCausingMetadataItemsChange;
            }
        }

        /// <inheritdoc />
        public override IEnumerable<IMetadataItem> MetadataItems
        {
            get
            {
                // The thermocouple type item is always appended after the base items, whatever its
                // value.
                var metadataItems = new List<IMetadataItem>(base.MetadataItems) { MetadataItem.FromPropertySymbol(this, ThermocoupleTypeSymbol) };
                return metadataItems;
            }
        }

        /// <inheritdoc/>
        internal override string MinMaxErrorHint { get { return LocalizedStrings.MinMaxErrorHintThermocouple; } }

        /// <summary>
        /// Registered under the same local name and namespace that XmlElementName returns, so a
        /// persisted element is read back through this factory.
        /// </summary>
        [XmlParserFactoryMethod(LocalName, LumberjackDAQmxProvider.TaskNamespace)]
        public static ThermocoupleSensorModel Create(IElementCreateInfo info)
        {
            var sensor = new ThermocoupleSensorModel();
            sensor.Initialize(info);
            return sensor;
        }

        internal override void InitializeDefaults()
        {
            base.InitializeDefaults();
            // Sets type K explicitly after the base defaults, instead of relying on the J default
            // registered with the symbol.
            ThermocoupleType = ThermocoupleType.K;
        }

        internal override void UpdatePhysicalRangeFromTask(IDaqTask task, string channelName)
        {
            // The task and channel name are not read; the physical range is reset to the full
            // possible range.
            PhysicalMaximum = PossiblePhysicalRange.Maximum;
            PhysicalMinimum = PossiblePhysicalRange.Minimum;
        }

        internal override void UpdateValuesOnPhysicalUnitChanged(UpdateValueAction updateValue)
        {
            // Both stored range endpoints pass through the caller's conversion, so they follow the
            // new physical unit.
            PhysicalRange1 = updateValue(PhysicalRange1);
            PhysicalRange2 = updateValue(PhysicalRange2);
        }

        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(IDetailsProvider))
            {
                // Returns the shared details provider instance for IDetailsProvider; any other
                // service type falls back to the base lookup.
                return new QueryResult<T>(ThermocoupleSensorDetailsProvider.Instance as T);
            }

            return base.QueryService<T>();
        }
    }
}
