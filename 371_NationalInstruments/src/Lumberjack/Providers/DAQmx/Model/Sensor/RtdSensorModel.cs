using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Xml.Linq;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.DataTypes;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor.DetailsProviders;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.Core;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;
using ScaleType = NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.ScaleType;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor
{
    /// <summary>
    /// Class that represents the model for an RTD sensor.
    /// </summary>
    public sealed class RtdSensorModel : ResistanceSensorModel, IElectricalRangeUpdatingPropertyOwner
    {
        /// <summary>
        /// Element name under the tool's XML namespace; it must match the factory attribute on
        /// Create, or saved projects holding this sensor can no longer be loaded.
        /// </summary>
        private const string LocalName = "RtdSensor";
        /// <summary>
        /// Defaults for properties not yet set; an unset AlphaCoefficient reads back as Pt3851,
        /// which maps to 0.003851 in the table below.
        /// </summary>
        private const RtdAlphaCoefficient DefaultAlphaCoefficient = RtdAlphaCoefficient.Pt3851;
        private const ResistanceConfiguration DefaultResistanceConfiguration = NationalInstruments.Lumberjack.Providers.DAQmx.Model.ResistanceConfiguration.FourWire;
        private const double DefaultR0 = 100d;
        private const double DefaultA = 0.00381;
        private const double DefaultB = -5.87e-07;
        /// <summary>
        /// Default A, B and C are used only when AlphaCoefficient is Custom, since only then do
        /// they appear as metadata items.
        /// </summary>
        private const double DefaultC = -4.4e-12;

        /// <summary>
        /// The category of the R0 range error.
        /// </summary>
        public const string R0ErrorCategory = "R0ErrorCategory";

        /// <summary>
        /// Built lazily on first read and kept afterwards, so the base list is captured once per
        /// instance.
        /// </summary>
        private IReadOnlyList<string> _propertiesCausingMetadataItemsChange;

        /// <summary>
        /// The name of the R0 property.
        /// </summary>
        public const string R0Name = "R0";

        /// <summary>
        /// The name of the AlphaCoefficient property.
        /// </summary>
        public const string AlphaCoefficientName = "AlphaCoefficient";

        /// <summary>
        /// The name of the A property.
        /// </summary>
        public const string AName = "A";

        /// <summary>
        /// The name of the B property.
        /// </summary>
        public const string BName = "B";

        /// <summary>
        /// The name of the C property.
        /// </summary>
        public const string CName = "C";

        /// <summary>
        /// Private so that instances come only from Create, which also runs Initialize.
        /// </summary>
        private RtdSensorModel()
        {
        }

        /// <summary>
        /// Creation method used by the serialization engine.
        /// </summary>
        /// <returns>
        /// The new Rtd sensor model.
        /// </returns>
        [XmlParserFactoryMethod(LocalName, DAQmxConstants.XmlNamespace)]
        public static RtdSensorModel Create(IElementCreateInfo info)
        {
            // Initialize must run before the model is returned; the property getters read values
            // through the symbols it sets up.
            var model = new RtdSensorModel();
            model.Initialize(info);
            return model;
        }
        #region Properties

        /// <summary>
        /// Gets the XML name of this element.
        /// </summary>
        public override XName XmlElementName => XName.Get(LocalName, DAQmxConstants.XmlNamespace);

        /// <summary>
        /// Gets the property names that may cause the metadata items to change.
        /// </summary>
        public override IReadOnlyList<string> PropertiesCausingMetadataItemsChange
        {
            get
            {
                // Not locked, so two threads reading this at once could each build the list; the
                // contents would be the same either way.
                if (_propertiesCausingMetadataItemsChange == null)
                {
                    // Appends this sensor's calibration names to the base names, so a change to
                    // any of them refreshes the metadata.
                    _propertiesCausingMetadataItemsChange = new List<string>(base.PropertiesCausingMetadataItemsChange)
                    {
                        R0Name, AName, BName, CName, AlphaCoefficientName
                    };
                }

                return _propertiesCausingMetadataItemsChange;
            }
        }

        /// <summary>
        /// Gets a property symbol for the R0 property.
        /// </summary>
        public static readonly PropertySymbol R0Symbol =
            ExposePropertySymbol<RtdSensorModel>(R0Name, DefaultR0);

        /// <summary>
        /// Gets a property symbol for the AlphaCoefficient property.
        /// </summary>
        public static readonly PropertySymbol AlphaCoefficientSymbol =
            ExposePropertySymbol<RtdSensorModel>(AlphaCoefficientName, DefaultAlphaCoefficient);

        /// <summary>
        /// Gets a property symbol for the A property.
        /// </summary>
        public static readonly PropertySymbol ASymbol =
            ExposePropertySymbol<RtdSensorModel>(AName, DefaultA);

        /// <summary>
        /// Gets a property symbol for the B property.
        /// </summary>
        public static readonly PropertySymbol BSymbol =
            ExposePropertySymbol<RtdSensorModel>(BName, DefaultB);

        /// <summary>
        /// Gets a property symbol for the C property.
        /// </summary>
        public static readonly PropertySymbol CSymbol =
            ExposePropertySymbol<RtdSensorModel>(CName, DefaultC);

        /// <summary>
        /// Numeric alpha for each named coefficient; every value except Custom must have an entry,
        /// or CreateAlphaCoefficientMetadataItem throws KeyNotFoundException.
        /// </summary>
        internal static readonly IReadOnlyDictionary<RtdAlphaCoefficient, double> AlphaCoefficientToDoubleDictionary =
            new ReadOnlyDictionary<RtdAlphaCoefficient, double>(
                new Dictionary<RtdAlphaCoefficient, double>
                {
                    {RtdAlphaCoefficient.Pt3750, 0.00375},
                    {RtdAlphaCoefficient.Pt3851, 0.003851},
                    {RtdAlphaCoefficient.Pt3911, 0.003911},
                    {RtdAlphaCoefficient.Pt3916, 0.003916},
                    {RtdAlphaCoefficient.Pt3920, 0.00392},
                    {RtdAlphaCoefficient.Pt3928, 0.003928}
                });

        /// <summary>
        /// Metadata always includes R0. It then adds either the three custom coefficients or the
        /// single decoded alpha value, never both.
        /// </summary>
        public override IEnumerable<IMetadataItem> MetadataItems
        {
            get
            {
                IList<IMetadataItem> metadataItems = new List<IMetadataItem>(base.MetadataItems)
                {
                    MetadataItem.FromPropertySymbol(this, R0Symbol)
                };
                // Custom has no entry in the alpha table, so it has to take this branch before any
                // lookup happens.
                if (AlphaCoefficient == RtdAlphaCoefficient.Custom)
                {
                    metadataItems.Add(MetadataItem.FromPropertySymbol(this, ASymbol));
                    metadataItems.Add(MetadataItem.FromPropertySymbol(this, BSymbol));
                    metadataItems.Add(MetadataItem.FromPropertySymbol(this, CSymbol));
                }
                else
                {
                    metadataItems.Add(CreateAlphaCoefficientMetadataItem());
                }

                return metadataItems;
            }
        }

        /// <summary>
        /// Keeps the property's name but reports its value as a Double. For example, Pt3851 is
        /// reported as 0.003851 instead of the enum name.
        /// </summary>
        private IMetadataItem CreateAlphaCoefficientMetadataItem()
        {
            var metadataItem = MetadataItem.FromPropertySymbol(this, AlphaCoefficientSymbol);
            // Decode the enum-based alpha coefficient to its double value.
            var decodedMetadataItemValue = AlphaCoefficientToDoubleDictionary[AlphaCoefficient];
            return new MetadataItem(metadataItem.Name, decodedMetadataItemValue, SolvaNia.Double);
        }

        /// <inheritdoc />
        public override IEnumerable<ScaleType> SupportedScaleTypes =>
            new List<ScaleType> {ScaleType.Linear};

        /// <summary>
        /// Gets or sets the R0 value.
        /// </summary>
        public double R0
        {
            // Returns the symbol default, 100, until a value has been set.
            get => ImmediateValueOrDefault<double>(R0Symbol);

            set => SetOrReplaceImmediateValue(R0Symbol, value);
        }

        /// <summary>
        /// Gets or sets the AlphaCoefficient.
        /// </summary>
        public RtdAlphaCoefficient AlphaCoefficient
        {
            get => ImmediateValueOrDefault<RtdAlphaCoefficient>(AlphaCoefficientSymbol);

            set => SetOrReplaceImmediateValue(AlphaCoefficientSymbol, value);
        }

        /// <summary>
        /// Gets or sets the A.
        /// </summary>
        public double A
        {
            get => ImmediateValueOrDefault<double>(ASymbol);

            set => SetOrReplaceImmediateValue(ASymbol, value);
        }

        /// <summary>
        /// Gets or sets the B.
        /// </summary>
        public double B
        {
            get => ImmediateValueOrDefault<double>(BSymbol);

            set => SetOrReplaceImmediateValue(BSymbol, value);
        }

        /// <summary>
        /// Gets or sets the C.
        /// </summary>
        public double C
        {
            get => ImmediateValueOrDefault<double>(CSymbol);

            set => SetOrReplaceImmediateValue(CSymbol, value);
        }

        /// <summary>
        /// Gets the supported resistance configurations.
        /// </summary>
        public IEnumerable<ResistanceConfiguration> SupportedResistanceConfigurations =>
            new[] { NationalInstruments.Lumberjack.Providers.DAQmx.Model.ResistanceConfiguration.TwoWire, NationalInstruments.Lumberjack.Providers.DAQmx.Model.ResistanceConfiguration.ThreeWire, NationalInstruments.Lumberjack.Providers.DAQmx.Model.ResistanceConfiguration.FourWire };

        /// <summary>
        /// Gets the RTD configuration mediator.
        /// </summary>
        internal IRtdConfigurationMediator ConfigurationMediator => (IRtdConfigurationMediator)base.ConfigurationMediator;

        /// <inheritdoc />
        internal override string MinMaxErrorHint => LocalizedStrings.MinMaxErrorHintAutoRange;

        /// <summary>
        /// Sets the resistance configuration and other parameters to the default values.
        /// </summary>
        internal override void InitializeDefaults()
        {
            // The base defaults are applied first, so this four-wire setting overrides any
            // resistance configuration they choose.
            base.InitializeDefaults();
            ResistanceConfiguration = DefaultResistanceConfiguration;
        }

        /// <inheritdoc />
        internal override bool SetConfigurationErrorIfNeeded(Element originatingSource, IMessageContext context)
        {
            // Short-circuits: when R0 is out of range, the base checks are skipped and only the R0
            // error is reported.
            return SetR0RangeErrorIfNeeded(originatingSource, context) ||
                base.SetConfigurationErrorIfNeeded(originatingSource, context);
        }

        /// <summary>
        /// Sets an error if R0 is outside of the supported resistance range.
        /// </summary>
        /// <param name="originatingSource">The element.</param>
        /// <param name="context">The message context.</param>
        /// <returns>True, if an error was set, else false.</returns>
        private bool SetR0RangeErrorIfNeeded(Element originatingSource, IMessageContext context)
        {
            // Both bounds are read from the mediator's maximum RTD resistance range; reading Value
            // assumes that range is present.
            var minimum = ConfigurationMediator.MaximumRtdResistanceRange.Value.Minimum;
            var maximum = ConfigurationMediator.MaximumRtdResistanceRange.Value.Maximum;
            // Both bounds are inclusive. With a range of 10 to 1000, an R0 of 1000 passes and
            // 1000.1 fails.
            if (R0 >= minimum && R0 <= maximum)
            {
                return false;
            }

            var formatter = new NumericValueFormatter();
            var message = FormatErrorMessage(LocalizedStrings.R0ErrorStringFormat, minimum, maximum, formatter);
            // Reported under R0ErrorCategory and linked to the set-R0 command.
            context.ReportMessage(
                originatingSource,
                R0ErrorCategory,
                originatingSource,
                0,
                message,
                MessageSeverity.Error,
                SetRtdR0Command.Instance.UniqueId,
                true);
            return true;
        }

        private string FormatErrorMessage(string errorString, double minimum, double maximum, NumericValueFormatter formatter)
        {
            return string.Format(
                CultureInfo.CurrentCulture,
                errorString,
                formatter.FormatValue(minimum),
                formatter.FormatValue(maximum));
        }

        /// <inheritdoc />
        internal override void UpdatePhysicalRangeFromTask(IDaqTask task, string channelName)
        {
            // The task and channel name are ignored; the physical range is always reset to the
            // full possible range.
            PhysicalMaximum = PossiblePhysicalRange.Maximum;
            PhysicalMinimum = PossiblePhysicalRange.Minimum;
        }

        /// <inheritdoc />
        internal override void UpdateValuesOnPhysicalUnitChanged(UpdateValueAction updateValue)
        {
            // Converts both bounds through the same unit-change function, so each keeps its value
            // in the new unit.
            PhysicalRange1 = updateValue(PhysicalRange1);
            PhysicalRange2 = updateValue(PhysicalRange2);
        }

        /// <inheritdoc />
        public IReadOnlyCollection<string> PropertiesThatAffectElectricalRange =>
            new[]
            {
                R0Name,
                AlphaCoefficientName,
                AName,
                BName,
                CName,
                ResistanceConfigurationName
            };

        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(IDetailsProvider))
            {
                // Only the details provider is answered here; every other service query goes to
                // the base.
                return new QueryResult<T>(RtdSensorDetailsProvider.Instance as T);
            }

            return base.QueryService<T>();
        }
        #endregion
    }

    /// <summary>
    /// Implementation of the ISensorModelProvider interface to provide functions associated with constructing 
    /// the Rtd sensor model.
    /// </summary>
    [Export(typeof(ISensorModelProvider))]
    internal sealed class RtdSensorModelProvider : ISensorModelProvider
    {
        public SensorClass SensorClass => SensorClass.Rtd;

        public bool IsSupported(PhysicalMeasurement physicalMeasurement)
        {
            // Only temperature measurements are offered an RTD.
            return physicalMeasurement.Equals(PhysicalMeasurement.Temperature);
        }

        public SensorModel CreateModel(IElementCreateInfo info)
        {
            return RtdSensorModel.Create(info);
        }
    }
}
