/*
 * Models a position encoder sensor for linear or angular position, with an optional Z index value,
 * and a provider that offers it for the Encoder sensor class. The model's PhysicalMeasurement
 * selects a strategy object that supplies the supported scale types and the default physical
 * range. When the configuration mediator reports that the Z pulse is in use, the Z index value is
 * added to the metadata items. Validation also reports an error when the Z index falls between two
 * encoder steps. The mediator must be a position encoder mediator, because the model casts to that
 * type on every access.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Xml.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.CommonModel;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using ScaleType = NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.ScaleType;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor
{
    public sealed class PositionEncoderSensorModel : RangeSensorModel
    {
        private const string LocalName = "PositionEncoderSensorModel";

        /// <summary>
        /// Category used when reporting the step size error in SetConfigurationErrorIfNeeded.
        /// </summary>
        public const string EncoderStepSizeErrorCategory = "DAQEncoderStepSizeErrorCategory";
        public const string ZIndexValueName = "ZIndexValue";
        /// <summary>
        /// A property symbol with a default of 0.0, exposed for this model type and used to store
        /// ZIndexValue and to build its metadata item.
        /// </summary>
        public static readonly PropertySymbol ZIndexValueSymbol =
            UIModel.ExposePropertySymbol<PositionEncoderSensorModel>(ZIndexValueName, 0.0D);

        /// <summary>
        /// Filled on first read of PropertiesCausingMetadataItemsChange and reused after that.
        /// </summary>
        private IReadOnlyList<string> _propertiesCausingMetadataItemsChange;

        /// <summary>
        /// Hides the base property and casts its value; the cast throws InvalidCastException if the
        /// base mediator does not implement the position encoder interface.
        /// </summary>
        internal new IPositionEncoderConfigurationMediator ConfigurationMediator
        {
            get { return (IPositionEncoderConfigurationMediator) base.ConfigurationMediator; }
        }

        internal override string MinMaxErrorHint
        {
            get { return string.Empty; }
        }

        public double ZIndexValue
        {
            get { return ImmediateValueOrDefault<double>(ZIndexValueSymbol); }
            set { SetOrReplaceImmediateValue(ZIndexValueSymbol, value); }
        }

        /// <summary>
        /// Per-instance map with only two keys, so Strategy works only for LinearPosition and
        /// AngularPosition.
        /// </summary>
        private readonly IDictionary<PhysicalMeasurement, IEncoderSensorStrategy> _sensorStrategies = new Dictionary<PhysicalMeasurement, IEncoderSensorStrategy>
        {
            { PhysicalMeasurement.LinearPosition, new LinearPositionSensorStrategy() },
            { PhysicalMeasurement.AngularPosition, new AngularPositionSensorStrategy() },
        };

        private PositionEncoderSensorModel()
        { }

        public override IReadOnlyList<string> PropertiesCausingMetadataItemsChange
        {
            get
            {
                // The list is built once from the base list plus ZIndexValueName, so base entries
                // that change later are not picked up.
                if (_propertiesCausingMetadataItemsChange == null)
                {
                    _propertiesCausingMetadataItemsChange = new List<string>(base.PropertiesCausingMetadataItemsChange)
                    {
                        ZIndexValueName
                    };
                }

                return _propertiesCausingMetadataItemsChange;
            }
        }

        public override IEnumerable<IMetadataItem> MetadataItems
        {
            get
            {
                // A fresh list is built on every read, starting from the base items.
                var metadataItems = new List<IMetadataItem>(base.MetadataItems);

                // The Z index shows up as metadata only while the Z pulse is in use.
                if (ConfigurationMediator.UseZPulse)
                {
                    metadataItems.Add(MetadataItem.FromPropertySymbol(this, ZIndexValueSymbol));
                }

                return metadataItems;
            }
        }

        public override IEnumerable<ScaleType> SupportedScaleTypes
        {
            get { return Strategy.SupportedScaleTypes; }
        }

        public override XName XmlElementName
        {
            get { return XName.Get(LocalName, "http://www.vendor.example/FlexLogger/DAQmx"); }
        }

        /// <summary>
        /// The indexer throws KeyNotFoundException for any measurement without a strategy; the
        /// provider below only accepts the two mapped ones.
        /// </summary>
        private IEncoderSensorStrategy Strategy => _sensorStrategies[PhysicalMeasurement];

        internal override void InitializeDefaults()
        {
            // The base defaults run first, so the strategy's maximum and minimum replace any range
            // the base sets.
            base.InitializeDefaults();
            PhysicalMaximum = Strategy.DefaultMaximum;
            PhysicalMinimum = Strategy.DefaultMinimum;
        }

        [XmlParserFactoryMethod(LocalName, "http://www.vendor.example/FlexLogger/DAQmx")]
        public static PositionEncoderSensorModel Create(IElementCreateInfo info)
        {
            var child = new PositionEncoderSensorModel();
            child.Initialize(info);
            return child;
        }

        /// <summary>
        /// Left empty, so the physical range is never read back from the DAQmx task and keeps its
        /// defaults or user values.
        /// </summary>
        internal override void UpdatePhysicalRangeFromTask(IDaqTask task, string channelName)
        {
        }

        internal override bool SetConfigurationErrorIfNeeded(Element originatingSource, IMessageContext context)
        {
            // Base errors are checked first, and their result is what this method returns in every
            // case; the step size error is only reported to the context.
            var otherErrorFound = base.SetConfigurationErrorIfNeeded(originatingSource, context);

            //Check to see if our ZIndex is on an increment between two encoder steps:
            double scaledSensorMin;
            // With the Z pulse off, the rounding check is skipped by short-circuiting; otherwise
            // NeedsRounded returns the value used for the message through scaledSensorMin.
            if (!ConfigurationMediator.UseZPulse || !ConfigurationMediator.UnscaledZIndexValue.NeedsRounded(out scaledSensorMin))
            {
                return otherErrorFound;
            }

            var formatter = new CBSCommon.Controls.NumericValueFormatter();
            // Message arguments, in order: the out value passed through ApplyScale, the unit
            // abbreviation, the current Z index, units per pulse, and the unit-per-pulse
            // abbreviation.
            var error = string.Format(
                CultureInfo.CurrentCulture, 
                LocalizedStrings.StepsizeErrorStringFormat,
                formatter.FormatValue(ScaleModel.ApplyScale(scaledSensorMin)),
                ConfigurationMediator.PhysicalUnits.ToAbbreviation(),
                formatter.FormatValue(ZIndexValue),
                formatter.FormatValue(ConfigurationMediator.UnitPerPulse),
                ConfigurationMediator.PhysicalUnits.ToRatiometricAbbreviation(Unit.Pulses));

            // The message is raised as an error against originatingSource and carries
            // SetZValueCommand's unique id.
            context.ReportMessage(originatingSource,
                EncoderStepSizeErrorCategory,
                originatingSource,
                0,
                error,
                MessageSeverity.Error,
                SetZValueCommand.Instance.UniqueId);

            return otherErrorFound;
        }
    }

    [Export(typeof(ISensorModelProvider))]
    internal sealed class AngularPositionEncoderSensorModelProvider : ISensorModelProvider
    {
        /// <summary>
        /// Accepts both linear and angular position despite the class name, matching the two keys
        /// in the model's strategy map.
        /// </summary>
        private readonly IList<PhysicalMeasurement> _supportedPhysicalMeasurements = new List<PhysicalMeasurement>
        {
            PhysicalMeasurement.LinearPosition,
            PhysicalMeasurement.AngularPosition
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
            return PositionEncoderSensorModel.Create(info);
        }
    }
}
