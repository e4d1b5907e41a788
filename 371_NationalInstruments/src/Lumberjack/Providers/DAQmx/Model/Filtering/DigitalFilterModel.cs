using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.DetailsProviders;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DAQmx.Datasheet.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering 
{
    /// <summary>
    /// A model of the configuration of digital filtering for DAQmx channels.
    /// </summary>
    public class DigitalFilterModel : ConfigurationModel
    {
        /// <summary>
        /// The local element name for a <see cref="DigitalFilterModel"/>
        /// </summary>
        public const string LocalName = "DigitalFilterModel";

        /// <summary>
        /// The name of the <see cref="DigitalFilterType"/>. 
        /// </summary>
        public const string DigitalFilterTypeName = "DigitalFilterType";

        /// <summary>
        /// Gets the property symbol for <see cref="DigitalFilterType"/>.
        /// </summary>
        public static readonly PropertySymbol DigitalFilterTypeSymbol = UIModel.ExposePropertySymbol<DigitalFilterModel>(
            DigitalFilterTypeName, 
            DigitalFilterType.Disabled);

        /// <summary>
        /// The name of the <see cref="DigitalFilterMinimumPulseWidthRange"/>. 
        /// </summary>
        public const string DigitalFilterMinimumPulseWidthRangeName = "DigitalFilterMinimumPulseWidthRange";

        /// <summary>
        /// Gets the property symbol for <see cref="DigitalFilterMinimumPulseWidthRange"/>.
        /// </summary>
        public static readonly PropertySymbol DigitalFilterMinimumPulseWidthRangeSymbol = UIModel.ExposePropertySymbol<DigitalFilterModel>(
            DigitalFilterMinimumPulseWidthRangeName, 
            new ValueAndUnit<Range<double>>(new Range<double>(0, 0), Unit.None));

        /// <summary>
        /// The name of the <see cref="DigitalFilterMinimumPulseWidth"/>. 
        /// </summary>
        public const string DigitalFilterMinimumPulseWidthName = "DigitalFilterMinimumPulseWidth";

        /// <summary>
        /// Gets the property symbol for <see cref="DigitalFilterMinimumPulseWidth"/>.
        /// </summary>
        public static readonly PropertySymbol DigitalFilterMinimumPulseWidthSymbol = UIModel.ExposePropertySymbol<DigitalFilterModel>(
            DigitalFilterMinimumPulseWidthName,
            default(double));

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(LocalName, Constants.XmlNamespace); }
        }

        /// <summary>
        /// Gets the value indicating a device's datasheet.
        /// </summary>
        internal IDatasheet Datasheet { get; private set; }

        /// <summary>
        /// Gets digital filter related configuration strategy.
        /// </summary>
        internal IDigitalFilterConfigurationStrategy DigitalFilterConfigurationStrategy { get; private set; }

        /// <summary>
        /// Gets a list of supported filter types.
        /// </summary>
        public IEnumerable<DigitalFilterType> SupportedDigitalFilterTypes
        {
            get
            {
                // Disabled is always offered, so the list is never empty, even when the device has
                // no digital filter.
                var digitalFilterTypes = new List<DigitalFilterType>
                {
                    DigitalFilterType.Disabled
                };

                // Enabled is offered only when the strategy reports hardware support.
                if (DigitalFilterConfigurationStrategy.SupportsDigitalFilter)
                {
                    digitalFilterTypes.Add(DigitalFilterType.Enabled);
                }

                return digitalFilterTypes;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a filter is enabled, assuming the filterings are
        /// supported.
        /// </summary>
        public DigitalFilterType DigitalFilterType
        {
            get
            {
                // Returns the symbol default, Disabled, when no value has been set.
                return ImmediateValueOrDefault<DigitalFilterType>(DigitalFilterTypeSymbol);
            }

            set
            {
                SetOrReplaceImmediateValue(DigitalFilterTypeSymbol, value);
            }
        }

        /// <summary>
        /// Provides device specific recommended minimum pulse width value for Custom minimum pulse width.
        /// If minimum pulse width is not configured, the device uses the default value.
        /// </summary>
        public ValueAndUnit<Range<double>> DigitalFilterMinimumPulseWidthRange
        {
            get
            {
                // Returns the symbol default, a 0 to 0 range with no unit, until
                // InitializeDefaults or a setter assigns one.
                return ImmediateValueOrDefault<ValueAndUnit<Range<double>>>(DigitalFilterMinimumPulseWidthRangeSymbol);
            }

            set
            {
                SetOrReplaceImmediateValue(DigitalFilterMinimumPulseWidthRangeSymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets the minimum pulse width value. If minimum pulse width is not configured,
        /// the device uses the default value.
        /// </summary>
        public double DigitalFilterMinimumPulseWidth
        {
            get
            {
                // Returns 0 until a value is set. The value is in seconds, per
                // DigitalFilterMinimumPulseWidthUnits.
                return ImmediateValueOrDefault<double>(DigitalFilterMinimumPulseWidthSymbol);
            }

            set
            {
                SetOrReplaceImmediateValue(DigitalFilterMinimumPulseWidthSymbol, value);
            }
        }

        /// <summary>
        /// Provides a list of the device specific recommended minimum pulse width values.
        /// This list is only used if the device supports only custom minimum pulse width input.
        /// </summary>
        public IEnumerable<ValueAndUnit<Range<double>>> SupportedCustomDigitalFilterMinimumPulseWidthRanges
        {
            get
            {
                // The strategy decides this list, so InitializeModel must run before this is read.
                return DigitalFilterConfigurationStrategy.SupportedCustomMinimumPulseWidthRanges;
            }
        }

        /// <summary>
        /// Provides a list of the device specific recommended common minimum pulse width values.
        /// This list is only used if the device supports only discrete minimum pulse width input.
        /// </summary>
        public IEnumerable<double> SupportedDiscreteDigitalFilterMinimumPulseWidths
        {
            get
            {
                return DigitalFilterConfigurationStrategy.SupportedDiscreteMinimumPulseWidths;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the discrete or custom minimum pulse width inpu should
        /// be displayed in the UI.
        /// </summary>
        public bool UseDiscreteDigitalFilterMinimumPulseWidths
        {
            get
            {
                // Chooses which of the two supported lists, discrete or custom, InitializeDefaults
                // and ReceiveConfiguration check against.
                return DigitalFilterConfigurationStrategy.UseDiscreteMinimumPulseWidths;
            }
        }

        /// <summary>
        /// Gets the units supported for the digital filter minimum pulse width.
        /// </summary>
        public static Unit DigitalFilterMinimumPulseWidthUnits
        {
            // The unit is fixed, so every pulse width this model stores or publishes is in
            // seconds.
            get { return Unit.Seconds; }
        }

        /// <inheritdoc />
        public override IReadOnlyList<string> PropertiesCausingMetadataItemsChange
        {
            get
            {
                // A change to the filter type or the pulse width can add or remove metadata items,
                // so both names are listed here.
                return _propertiesCausingMetadataItemsChange;
            }
        }

        /// <inheritdoc />
        public override IEnumerable<IMetadataItem> MetadataItems
        {
            get
            {
                var metadataItems = new List<IMetadataItem>();
                // A device without a digital filter publishes no metadata from this model at all.
                if (DigitalFilterConfigurationStrategy.SupportsDigitalFilter)
                {
                    metadataItems.Add(MetadataItem.FromPropertySymbol(this, DigitalFilterTypeSymbol));
                    // The pulse width and its unit are published only while the filter is enabled,
                    // because they have no effect otherwise.
                    if (DigitalFilterType == DigitalFilterType.Enabled)
                    {
                        metadataItems.Add(MetadataItem.FromPropertySymbol(this, DigitalFilterMinimumPulseWidthSymbol));
                        // The unit is written as its abbreviation, for example "s" for seconds.
                        metadataItems.Add(CreateMetadataItem("DigitalFilterMinimumPulseWidthUnits",
                            DigitalFilterMinimumPulseWidthUnits.ToAbbreviation()));
                    }
                }

                return metadataItems;
            }
        }

        /// <summary>
        /// Creates a Digital Filter Model from the specified XML element.
        /// </summary>
        /// <param name="info">Provides information for element creation.</param>
        /// <returns>The created Digital Filter Model.</returns>
        [XmlParserFactoryMethod(LocalName, Constants.XmlNamespace)]
        public static DigitalFilterModel Create(IElementCreateInfo info)
        {
            var digitalFilterModel = new DigitalFilterModel();
            // Initialize reads the XML. InitializeModel must still be called before the
            // strategy-backed properties can be used.
            digitalFilterModel.Initialize(info);

            return digitalFilterModel;
        }

        /// <summary>
        /// Initializes the Digital Filter Model with some required dependencies.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="datasheet">The datasheet.</param>
        internal void InitializeModel(ICompositionHost host, IDatasheet datasheet)
        {
            Datasheet = datasheet;
            // The strategy is chosen from the ancestor input model, so this model must already be
            // attached to its parent when this runs.
            DigitalFilterConfigurationStrategy = CreateDigitalFilterConfigurationStrategy(host);
        }

        /// <inheritdoc/>
        internal override void InitializeDefaults()
        {
            // The list chosen by the mode must not be empty, because First throws on an empty
            // sequence. In discrete mode the first listed width becomes the default. In custom
            // mode the minimum of the first range becomes the default.
            DigitalFilterMinimumPulseWidth = UseDiscreteDigitalFilterMinimumPulseWidths ?
                SupportedDiscreteDigitalFilterMinimumPulseWidths.First() :
                SupportedCustomDigitalFilterMinimumPulseWidthRanges.First().Value.Minimum;

            // The range is set only when custom ranges exist, so in discrete-only mode it can stay
            // at its 0 to 0 default.
            if (SupportedCustomDigitalFilterMinimumPulseWidthRanges.Any())
            {
                DigitalFilterMinimumPulseWidthRange = SupportedCustomDigitalFilterMinimumPulseWidthRanges.First();
            }
        }

        private IDigitalFilterConfigurationStrategy CreateDigitalFilterConfigurationStrategy(ICompositionHost host)
        {
            InputModel firstAncestorInputModel;
            // The ancestor lookup walks the model tree, so it is done under the read lock.
            using (AcquireModelReadLock())
            {
                firstAncestorInputModel = GetFirstAncestorOfType<InputModel>();
            }

            // SingleOrDefault throws if more than one exported provider claims the same input
            // model. Each input model must match at most one provider.
            var provider = host.GetSharedExportedValues<IDigitalFilterConfigurationStrategyProvider>()
                .SingleOrDefault(p => p.IsSupported(firstAncestorInputModel));
            if (provider == null)
            {
                // When no provider matches, a null-object strategy is used instead of null, so
                // callers never need to check for null.
                return NullDigitalFilterConfigurationStrategy.Instance;
            }

            var info = new ElementCreateInfo(host);
            return provider.Create(info, this);
        }

        /// <summary>
        /// Configures digital filter settings for the specified task and physical channel.
        /// </summary>
        /// <param name="settings"> The configuration settings. </param>
        internal virtual void ConfigureDigitalFilter(IDigitalFilterConfigurationSettings settings)
        {
            // The type and the width are copied into the settings before the strategy runs, so the
            // strategy always sees the current model values.
            settings.FilterType = DigitalFilterType;
            settings.MinPulseWidth = DigitalFilterMinimumPulseWidth;
            DigitalFilterConfigurationStrategy.ConfigureDigitalFilter(settings);
        }

        internal void ReceiveConfiguration(DigitalFilterModel otherModel)
        {
            // A missing source, or the shared null model, leaves this model unchanged.
            if (otherModel == NullDigitalFilterModel.Instance ||
                otherModel == null)
            {
                return;
            }

            // Settings are copied only when the other model's width is valid for this device.
            // Otherwise the whole copy is skipped, including the filter type.
            if (UseDiscreteDigitalFilterMinimumPulseWidths)
            {
                // This uses exact double equality, so a width such as 1e-6 matches only if the
                // list holds exactly the same double.
                if (SupportedDiscreteDigitalFilterMinimumPulseWidths.Contains(otherModel.DigitalFilterMinimumPulseWidth))
                {
                    DigitalFilterType = otherModel.DigitalFilterType;
                    DigitalFilterMinimumPulseWidth = otherModel.DigitalFilterMinimumPulseWidth;
                }
            }
            else if (SupportedCustomDigitalFilterMinimumPulseWidthRanges.Any(range => range.Value.Contains(otherModel.DigitalFilterMinimumPulseWidth)))
            {
                DigitalFilterType = otherModel.DigitalFilterType;
                DigitalFilterMinimumPulseWidth = otherModel.DigitalFilterMinimumPulseWidth;
            }
        }

        private IMetadataItem CreateMetadataItem(string propertyName, string value)
        {
            // The name is looked up with the invariant culture so the metadata key does not change
            // with the UI language.
            var str = MetadataItemNames_LanguageInvariant.ResourceManager.GetString(propertyName, CultureInfo.InvariantCulture);
            ValriTor type = SolvaNia.String;
            return new MetadataItem(str, value, type);
        }

        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(IDetailsProvider))
            {
                // The details provider is a shared instance and is the same for every model.
                return new QueryResult<T>(DigitalFilterDetailsProvider.Instance as T);
            }
            return base.QueryService<T>();
        }

        private IReadOnlyList<string> _propertiesCausingMetadataItemsChange = new[] 
        {
            DigitalFilterTypeName,
            DigitalFilterMinimumPulseWidthName
        };
    }
}
