using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using NationalInstruments.CBSCommon;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.CommonModel;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.Lumberjack.DAQmx;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor.DetailsProviders;
using NationalInstruments.SourceModel;
using DAQmxResources = NationalInstruments.Lumberjack.Providers.DAQmx.Resources.LocalizedStrings;
using NumericValueFormatter = NationalInstruments.CBSCommon.Controls.NumericValueFormatter;
using ScaleType = NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.ScaleType;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor
{
    /// <summary>
    /// Provides a base class for sensors that scale a raw signal across a range of physical values. This
    /// <seealso cref="RangeSensorModel"/> is not instantiable by itself, but is extended by any sensor whose
    /// physical values are scaled from a raw signal across a range.
    /// </summary>
    public abstract class RangeSensorModel : SensorModel
    {
        /// <summary>
        /// A category for the error that occurs if Physical Maximum is less than the Maximum Electrical Range.
        /// </summary>
        public const string MaximumErrorCategory = "DAQMaximumRangeErrorCategory";

        /// <summary>
        /// A category for the error that occurs if Physical Minimum is greater than the Minimum Electrical Range.
        /// </summary>
        public const string MinimumErrorCategory = "DAQMinimumRangeErrorCategory";

        /// <summary>
        /// A category for the error that occurs if the minimum or maximum values result in an out-of-range electrical value.
        /// </summary>
        public const string MinMaxErrorCategory = "DAQMinMaxErrorCategory";

        /// <summary>
        /// The XML name of the <see cref="ScaleType"/>.
        /// </summary>
        public const string ScaleTypeName = "ScaleType";

        /// <summary>
        /// The XML name of the <see cref="PhysicalMinimum"/> value.
        /// </summary>
        public const string PhysicalRange1Name = "PhysicalMinimum";

        /// <summary>
        /// The default value of <see cref="PhysicalMinimum"/>.
        /// </summary>
        public const double PhysicalMinimumUnassignedValue = Double.NegativeInfinity;

        /// <summary>
        /// The XML name of the <see cref="PhysicalMaximum"/> value.
        /// </summary>
        public const string PhysicalRange2Name = "PhysicalMaximum";

        /// <summary>
        /// The default value of <see cref="PhysicalMaximum"/>.
        /// </summary>
        public const double PhysicalMaximumUnassignedValue = Double.PositiveInfinity;

        /// <summary>
        /// The XML name of the <see cref="ElectricalMinimum"/> value.
        /// </summary>
        public const string ElectricalMinimumName = "ElectricalMinimum";

        /// <summary>
        /// The XML name of the <see cref="ElectricalMaximum"/> value.
        /// </summary>
        public const string ElectricalMaximumName = "ElectricalMaximum";

        /// <summary>
        /// Cast with as, so a mediator that does not implement IRangeConfigurationMediator yields
        /// null here; the PhysicalMinimum and PhysicalMaximum setters handle that null, but
        /// QueryChannel and SetRangeErrorIfNeeded dereference it directly.
        /// </summary>
        internal IRangeConfigurationMediator ConfigurationMediator
        {
            get { return base.ConfigurationMediator as IRangeConfigurationMediator; }
        }

        /// <summary>
        /// Gets the child-element instance of <see cref="T:NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.ScaleModel"/>
        /// that implements the scale this sensor applies.
        /// </summary>
        public ScaleModel ScaleModel
        {
            get
            {
                // SingleOrDefault throws if more than one ScaleModel component is attached, so
                // UpdateScaleModel must remove the old scale before adding a new one.
                var scaleModel = Components.OfType<ScaleModel>().SingleOrDefault();
                // Falls back to the NullScaleModel singleton so callers never see null; code that
                // needs to know whether a real scale exists compares against
                // NullScaleModel.Instance.
                return scaleModel ?? NullScaleModel.Instance;
            }
        }

        /// <summary>
        /// Gets the child-element instance of <see cref="UnitModel"/>
        /// that implements the physical units this sensor uses.
        /// </summary>
        public UnitModel PhysicalUnitModel
        {
            get
            {
                // As with ScaleModel, more than one UnitModel component makes SingleOrDefault
                // throw.
                var unitModel = Components.OfType<UnitModel>().SingleOrDefault();
                return unitModel ?? NullUnitModel.Instance;
            }
        }

        /// <summary>
        /// Gets the information about the units of the sensor's physical values.
        /// </summary>
        public Unit PhysicalUnits { get { return PhysicalUnitModel.Units; } }

        #region Scale

        /// <summary>
        /// The property symbol that represents the ScaleType property.
        /// </summary>
        public static readonly PropertySymbol ScaleTypeSymbol = UIModel.ExposePropertySymbol<RangeSensorModel>(
            ScaleTypeName,
            ScaleType.None);

        /// <summary>
        /// Gets or sets the symbol type for the scale.  The symbol type is used after the channel is
        /// acquired by DAQmx, to convert it from raw signal into a physical range.
        /// </summary>
        public ScaleType ScaleType
        {
            get { return ImmediateValueOrDefault<ScaleType>(ScaleTypeSymbol); }
            set { SetOrReplaceImmediateValue(ScaleTypeSymbol, value); }
        }

        /// <summary>
        /// Gets the scale type that should be used if no scale type is configured for the channel.
        /// </summary>
        public virtual ScaleType DefaultScaleType
        {
            // First throws on an empty sequence, so any override of SupportedScaleTypes must
            // return at least one entry.
            get { return SupportedScaleTypes.First(); }
        }

        /// <summary>
        /// Gets a list of the scale types that are supported by this sensor.
        /// </summary>
        public virtual IEnumerable<ScaleType> SupportedScaleTypes
        {
            get { return new List<ScaleType> { ScaleType.Linear, ScaleType.InverseLinear, ScaleType.TwoPoint }; }
        }

        #endregion Scale

        /// <summary>
        /// Appended below the min/max warning text in SetRangeErrorIfNeeded; an override returning
        /// null or empty suppresses the extra paragraph.
        /// </summary>
        internal virtual string MinMaxErrorHint
        {
            get { return DAQmxResources.MinMaxErrorHintElectricalRange; }
        }

        #region Physical Range Properties

        /// <summary>
        /// Always represents the property symbol for the <see cref="PhysicalMinimum"/> property,
        /// even after XML saving, sync, or reordering, whereas the name of properties may
        /// change depending on user input.
        /// </summary>
        public static readonly PropertySymbol PhysicalRange1Symbol = UIModel.ExposePropertySymbol<RangeSensorModel>(
            PhysicalRange1Name,
            PhysicalMinimumUnassignedValue);

        /// <summary>
        /// Always represents the property symbol for the <see cref="PhysicalMaximum"/> property,
        /// even after XML saving, sync, or reordering, whereas the name of properties may
        /// change depending on user input.
        /// </summary>
        public static readonly PropertySymbol PhysicalRange2Symbol = UIModel.ExposePropertySymbol<RangeSensorModel>(
            PhysicalRange2Name,
            PhysicalMaximumUnassignedValue);

        internal double PhysicalRange1
        {
            get { return ImmediateValueOrDefault<double>(PhysicalRange1Symbol); }
            set { SetOrReplaceImmediateValue(PhysicalRange1Symbol, value); }
        }

        internal double PhysicalRange2
        {
            get { return ImmediateValueOrDefault<double>(PhysicalRange2Symbol); }
            set { SetOrReplaceImmediateValue(PhysicalRange2Symbol, value); }
        }

        /// <summary>
        /// Range 1 and Range 2 hold the user's order, not a sorted pair; a value pinned to a
        /// possible-range edge decides the order first, so equal or clipped values still map
        /// consistently. Example: range 1 = 10, range 2 = 0, possible range -5..5 gives false, so
        /// range 2 is the minimum.
        /// </summary>
        private bool PhysicalRange1IsMinimum
        {
            get
            {
                if (PhysicalRange1 == PossiblePhysicalRange.Minimum || PhysicalRange2 == PossiblePhysicalRange.Maximum)
                {
                    return true;
                }
                else if (PhysicalRange1 == PossiblePhysicalRange.Maximum || PhysicalRange2 == PossiblePhysicalRange.Minimum)
                {
                    return false;
                }
                else
                {
                    // Equal values count as range 1 being the minimum.
                    return (PhysicalRange1 <= PhysicalRange2);
                }
            }
        }

        /// <summary>
        /// Gets or sets the physical value that corresponds to the minimum electrical range.
        /// </summary>
        public double PhysicalMinimum
        {
            get { return PhysicalRange1IsMinimum ? PhysicalRange1 : PhysicalRange2; }
            set
            {
                // Configuration mediator could be null and UseHardwareRange false if the source model xml was armed in the NI
                // Sensor Editor; this causes us to lose information about the user's ordering. If we're seeing that combination,
                // then fall back on ordering by whether Range 1 or Range 2 is the minimum.
                if (ConfigurationMediator == null || ConfigurationMediator.UseHardwareRange)
                {
                    PhysicalRange1 = value;
                }
                else
                {
                    if (PhysicalRange1 <= PhysicalRange2)
                    {
                        PhysicalRange1 = value;
                    }
                    else
                    {
                        PhysicalRange2 = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the physical value that corresponds to the maximum electrical range.
        /// </summary>
        public double PhysicalMaximum
        {
            get { return PhysicalRange1IsMinimum ? PhysicalRange2 : PhysicalRange1; }
            set
            {
                // Configuration mediator could be null and UseHardwareRange false if the source model xml was armed in the NI
                // Sensor Editor; this causes us to lose information about the user's ordering. If we're seeing that combination,
                // then fall back on ordering by whether Range 1 or Range 2 is the maximum.
                if (ConfigurationMediator == null || ConfigurationMediator.UseHardwareRange)
                {
                    PhysicalRange2 = value;
                }
                else
                {
                    if (PhysicalRange2 >= PhysicalRange1)
                    {
                        PhysicalRange2 = value;
                    }
                    else
                    {
                        PhysicalRange1 = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the physical value that corresponds to the maximum electrical value based on the electrical and
        /// physical voltage range.
        /// </summary>
        public double ActualPhysicalMaximum
        {
            get
            {
                // The unassigned default of positive infinity is never contained, so an unset
                // maximum reports the top of the possible range; equal min and max also fall back
                // to it.
                if (!PossiblePhysicalRange.Contains(PhysicalMaximum) ||
                    PhysicalMinimum == PhysicalMaximum)
                {
                    return PossiblePhysicalRange.Maximum;
                }
                else
                {
                    // Caps the requested maximum at the top of the possible range.
                    return Math.Min(PhysicalMaximum, PossiblePhysicalRange.Maximum);
                }
            }
        }

        /// <summary>
        /// Gets the physical value that corresponds to the minimum electrical value based on the electrical and
        /// physical voltage range.
        /// </summary>
        public double ActualPhysicalMinimum
        {
            get
            {
                // Same rule as ActualPhysicalMaximum: an unset (negative infinity) or degenerate
                // minimum reports the bottom of the possible range.
                if (!PossiblePhysicalRange.Contains(PhysicalMinimum) ||
                    PhysicalMinimum == PhysicalMaximum)
                {
                    return PossiblePhysicalRange.Minimum;
                }
                else
                {
                    return Math.Max(PhysicalMinimum, PossiblePhysicalRange.Minimum);
                }
            }
        }

        /// <summary>
        /// Gets the allowed physically valid range of values for this sensor.
        /// </summary>
        public Range<double> PossiblePhysicalRange
        {
            get
            {
                // Scaling may invert order (for example an inverse linear scale), so the ends are
                // re-sorted with Min and Max. Example: electrical 0..10 through a scale of -2x
                // gives 0 and -20, so the range is -20..0.
                var electricalMinScaled = ScaleModel.ApplyScale(ElectricalMinimum);
                var electricalMaxScaled = ScaleModel.ApplyScale(ElectricalMaximum);
                return new Range<double>(Math.Min(electricalMinScaled, electricalMaxScaled), Math.Max(electricalMinScaled, electricalMaxScaled));
            }
        }
        #endregion

        #region Electrical Range Properties

        /// <summary>
        /// The property symbol that represents the ElectricalMinimum property.
        /// </summary>
        public static readonly PropertySymbol ElectricalMinimumSymbol = UIModel.ExposePropertySymbol<RangeSensorModel>(
            ElectricalMinimumName,
            default(double));

        /// <summary>
        /// Gets or sets the minimum raw value that corresponds to the minimum physical value.
        /// </summary>
        public double ElectricalMinimum
        {
            get { return ImmediateValueOrDefault<double>(ElectricalMinimumSymbol); }
            set { SetOrReplaceImmediateValue(ElectricalMinimumSymbol, value); }
        }

        /// <summary>
        /// The property symbol that represents the ElectricalMaximum property.
        /// </summary>
        public static readonly PropertySymbol ElectricalMaximumSymbol = UIModel.ExposePropertySymbol<RangeSensorModel>(
            ElectricalMaximumName,
            default(double));

        /// <summary>
        /// Gets or sets the maximum raw value that corresponds to the maximum physical value.
        /// </summary>
        public double ElectricalMaximum
        {
            get { return ImmediateValueOrDefault<double>(ElectricalMaximumSymbol); }
            set { SetOrReplaceImmediateValue(ElectricalMaximumSymbol, value); }
        }

        #endregion

        private IReadOnlyList<string> _propertiesCausingMetadataItemsChange;
        /// <summary>
        /// Gets a list of user-customizable sensor properties that can affect what metadata items get emitted.
        /// </summary>
        public override IReadOnlyList<string> PropertiesCausingMetadataItemsChange
        {
            get
            {
                // Built once and cached; the base list is copied at first access, so later changes
                // to the base list are not reflected.
                return _propertiesCausingMetadataItemsChange ??
                    (_propertiesCausingMetadataItemsChange = new List<String>(base.PropertiesCausingMetadataItemsChange)
                        { PhysicalRange1Name, PhysicalRange2Name, ScaleTypeName, ElectricalMinimumName, ElectricalMaximumName });
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<IMetadataItem> MetadataItems
        {
            get
            {
                var list = new List<IMetadataItem>(base.MetadataItems) {
                    new MetadataItem(MetadataItemNames_LanguageInvariant.PhysicalMaximum, ActualPhysicalMaximum,
                        SolvaNia.Double),
                    new MetadataItem(MetadataItemNames_LanguageInvariant.PhysicalMinimum, ActualPhysicalMinimum,
                        SolvaNia.Double),
                    MetadataItem.FromPropertySymbol(this, ScaleTypeSymbol),
                };

                // The scale and unit items are appended after this sensor's own items.
                list.AddRange(ScaleModel.MetadataItems);
                list.AddRange(PhysicalUnitModel.MetadataItems);

                return list;
            }
        }

        /// <inheritdoc/>
        internal override void InitializeModel(PhysicalMeasurement physicalMeasurement, IConfigurationMediator configurationMediator)
        {
            // The base must initialize first so ConfigurationMediator is set; the units are set up
            // before the scale is initialized.
            base.InitializeModel(physicalMeasurement, configurationMediator);
            InitializePhysicalUnits(physicalMeasurement);
            ScaleModel.InitializeModel(this);
        }

        /// <inheritdoc/>
        internal override void InitializeDefaults()
        {
            PhysicalUnitModel.InitializeDefaults();
            // Sets the property, not the model; the scale component itself is created when the
            // ScaleType change is transacted.
            ScaleType = DefaultScaleType;
        }

        /// <inheritdoc/>
        internal override void ConfigureHardwareSpecificSettings(Input.InputModel inputModel)
        {
            // Direct cast: throws InvalidCastException if this sensor is paired with an input that
            // is not a RangeInputModel.
            var rangeInputModel = (Input.RangeInputModel)inputModel;
            UpdateMaximumElectricalRange(rangeInputModel.GetMaximumElectricalRange());
        }

        /// <summary>
        /// Updates settings for a change in the physical unit model with all necessary context for converting to new units. For
        /// example, when updating from percent to volts, you need to convert specific values based on the mapped voltage range.
        /// </summary>
        internal virtual void UpdateValuesOnPhysicalUnitChanged(UpdateValueAction updateValue)
        {
            // Each stored slot is converted in place, so the user's ordering of range 1 and
            // range 2 is kept and no value is read after it has already been converted.
            PhysicalRange1 = updateValue(PhysicalRange1);
            PhysicalRange2 = updateValue(PhysicalRange2);
        }

        internal void UpdateMaximumElectricalRange(Range<double> maximumRange)
        {
            ElectricalMinimum = maximumRange.Minimum;
            ElectricalMaximum = maximumRange.Maximum;
        }

        /// <inheritdoc/>
        internal override void QueryChannel(IDaqTask task, string channelName)
        {
            if (ConfigurationMediator.UseHardwareRange)
            {
                // Update physical range using values from the task
                UpdatePhysicalRangeFromTask(task, channelName);
            }
        }

        /// <inheritdoc/>
        internal override bool SetConfigurationErrorIfNeeded(Element originatingSource, IMessageContext context)
        {
            return ScaleModel.SetConfigurationErrorIfNeeded(originatingSource, context) ||
                SetRangeErrorIfNeeded(originatingSource, context);
        }

        private bool SetRangeErrorIfNeeded(Element originatingSource, IMessageContext context)
        {
            // With a hardware range the physical limits come from the task, so there is nothing
            // for the user to get wrong and no message is raised.
            if (ConfigurationMediator.UseHardwareRange)
            {
                return false;
            }

            var minMaxErrorString = DAQmxResources.MinMaxErrorStringFormat;
            if (!string.IsNullOrEmpty(MinMaxErrorHint))
            {
                minMaxErrorString += Environment.NewLine + Environment.NewLine + MinMaxErrorHint;
            }

            var formatter = new NumericValueFormatter();

            // PhysicalMaximum message
            string actualPhysicalMaximumString = formatter.FormatValue(ActualPhysicalMaximum);
            string desiredPhysicalMaximumString = formatter.FormatValue(PhysicalMaximum);
            // Values are compared after formatting, so differences below the formatter's display
            // precision do not raise a warning.
            bool maxMatch = string.Equals(actualPhysicalMaximumString, desiredPhysicalMaximumString);
            // Equal limits are a blocking error and stop further checks; the other mismatches are
            // only warnings and the method still returns false.
            if (PhysicalMaximum == PhysicalMinimum)
            {
                string fatalMessage = DAQmxResources.MinEqualsMaxError;
                context.ReportMessage(originatingSource, MinMaxErrorCategory, originatingSource, 0, fatalMessage, MessageSeverity.Error, "NI.Sensor", true);
                return true;
            }
            else if (!maxMatch)
            {
                // The category follows the user's slot: if range 1 is not the minimum, the user
                // sees this value as their minimum.
                string category = PhysicalRange1IsMinimum ? MaximumErrorCategory : MinimumErrorCategory;
                string messageLine1 = FormatErrorMessage(PhysicalMaximum, ActualPhysicalMaximum, PhysicalUnitModel, minMaxErrorString, formatter);
                context.ReportMessage(originatingSource, category, originatingSource, 0, messageLine1, MessageSeverity.Warning, "NI.Sensor");
            }

            // PhysicalMinimum message
            string actualPhysicalMinimumString = formatter.FormatValue(ActualPhysicalMinimum);
            string desiredPhysicalMinimumString = formatter.FormatValue(PhysicalMinimum);
            bool minMatch = string.Equals(actualPhysicalMinimumString, desiredPhysicalMinimumString);
            if (!minMatch)
            {
                string category = PhysicalRange1IsMinimum ? MinimumErrorCategory : MaximumErrorCategory;
                string messageLine1 = FormatErrorMessage(PhysicalMinimum, ActualPhysicalMinimum, PhysicalUnitModel, minMaxErrorString, formatter);
                context.ReportMessage(originatingSource, category, originatingSource, 0, messageLine1, MessageSeverity.Warning, "NI.Sensor");
            }

            return false;
        }

        private string FormatErrorMessage(
            double desired,
            double actual,
            UnitModel physicalUnitModel,
            string minMaxErrorString,
            NumericValueFormatter formatter)
        {
            // Format arguments are, in order: actual, desired, unit abbreviation, possible
            // minimum, possible maximum.
            return String.Format(
                CultureInfo.CurrentCulture,
                minMaxErrorString,
                formatter.FormatValue(actual),
                formatter.FormatValue(desired),
                physicalUnitModel.UnitAbbreviation,
                formatter.FormatValue(PossiblePhysicalRange.Minimum),
                formatter.FormatValue(PossiblePhysicalRange.Maximum));
        }

        internal virtual void UpdatePhysicalRangeFromTask(IDaqTask task, string channelName)
        {
            // Only the proxy task exposes GetMinMax; any other task leaves the physical range
            // unchanged.
            var proxy = task as LumberjackTaskProxy;
            if (proxy == null)
            {
                return;
            }

            double minimum, maximum;
            proxy.GetMinMax(channelName, out minimum, out maximum);
            ScalePhysicalRangeFromTask(ref minimum, ref maximum);
            // The maximum is written before the minimum; with a hardware range each setter writes
            // a fixed slot, so this leaves range 1 as the minimum and range 2 as the maximum.
            PhysicalMaximum = maximum;
            PhysicalMinimum = minimum;
        }
        internal void ScalePhysicalRangeFromTask(ref double physicalMinimum, ref double physicalMaximum)
        {
            physicalMinimum = ScaleModel.ApplyScale(physicalMinimum);
            physicalMaximum = ScaleModel.ApplyScale(physicalMaximum);

            // Scaling can reverse the order, so the pair is swapped to keep the minimum at or
            // below the maximum before clipping.
            if (physicalMinimum > physicalMaximum)
            {
                double swap = physicalMinimum;
                physicalMinimum = physicalMaximum;
                physicalMaximum = swap;
            }

            // Don't allow range to exceed physical maximums
            physicalMaximum = PossiblePhysicalRange.Clip(physicalMaximum);
            physicalMinimum = PossiblePhysicalRange.Clip(physicalMinimum);
        }

        /// <inheritdoc/>
        protected override void OnNestedPropertyTransacted(TransactionItem item)
        {
            base.OnNestedPropertyTransacted(item);

            if (item.PropertyName == ScaleTypeName)
            {
                UpdateScaleModel();
            }
        }

        /// <summary>
        /// Updates the scale on this sensor based on the current ScaleType. If the scale has changed, a new ScaleModel gets
        /// created and replaces the old one. If the scale hasn't changed, this will do nothing.
        /// </summary>
        public void UpdateScaleModel()
        {
            var currentScaleModel = ScaleModel;

            // None is never kept: it is replaced by the default before a provider is looked up.
            if (ScaleType == ScaleType.None)
            {
                ScaleType = DefaultScaleType;
            }

            // SingleOrDefault throws if two exported providers claim the same scale type; no
            // provider leaves the current scale untouched.
            var provider = Host.GetSharedExportedValues<IScaleModelProvider>().SingleOrDefault(p => p.ScaleType == ScaleType);
            if (provider == null)
            {
                return;
            }

            var createInfo = new ElementCreateInfo(Host);
            var newScaleModel = provider.CreateModel(createInfo);
            // Comparing by type means re-selecting the same scale keeps the existing model and its
            // settings; the freshly created model is discarded.
            if (newScaleModel.GetType() == currentScaleModel.GetType())
            {
                // The user clicked the same scale model they were already using
                return;
            }

            // The null scale singleton is never attached, so it must not be removed.
            if (currentScaleModel != NullScaleModel.Instance)
            {
                RemoveComponent(currentScaleModel);
            }

            // The new scale is added before it is initialized, so InitializeModel sees it as this
            // sensor's component.
            AddComponent(newScaleModel);
            newScaleModel.InitializeModel(this);
            newScaleModel.InitializeDefaults();
        }

        private void InitializePhysicalUnits(PhysicalMeasurement physicalMeasurement)
        {
            // An existing unit model, for example one loaded from XML, is kept and only
            // re-initialized.
            if (PhysicalUnitModel != NullUnitModel.Instance)
            {
                PhysicalUnitModel.InitializeModel(physicalMeasurement);
                return;
            }

            // If no provider supports the measurement, the sensor stays on NullUnitModel.
            var provider = Host.GetSharedExportedValues<IUnitModelProvider>().SingleOrDefault(p => p.IsSupported(physicalMeasurement));
            if (provider == null)
            {
                return;
            }

            var createInfo = new ElementCreateInfo(Host);
            var newModel = provider.CreateModel(createInfo);
            AddComponent(newModel);
            newModel.InitializeModel(physicalMeasurement);
        }

        /// <summary>
        /// Determines whether the model has changes that require configuration of this sensor be reset. For example,
        /// software ranges (<see cref="PhysicalMaximum"/> and <see cref="PhysicalMinimum"/>) don't need reconfiguration.
        /// </summary>
        /// <param name="propertyName">The name of the property changed.</param>
        /// <returns>true if a reconfiguration is needed; false otherwise.</returns>
        public override bool ShouldModelPropertyChangeCauseReconfiguration(string propertyName)
        {
            // Physical range edits need reconfiguration only when limits are user-defined; every
            // other property always triggers it.
            if (propertyName == PhysicalRange1Name || propertyName == PhysicalRange2Name)
            {
                if (ConfigurationMediator.UseHardwareRange)
                {
                    // Only interested if it's hardware reconfiguration
                    return false;
                }
            }

            return true;
        }

        /// <inheritdoc/>
        public override void GetPendingChannelsForComponentAdded(Element owner, IReconfigureCuratorContext context)
        {
            // The as cast passes null when the owner is not an InputChannelModel.
            context.AddPendingChannelToAdd(owner as Channel.InputChannelModel);
        }

        /// <inheritdoc/>
        public override void GetPendingChannelsForComponentRemoved(Element owner, IReconfigureCuratorContext context)
        {
            context.AddPendingChannelToRemove(owner as Channel.InputChannelModel);
        }

        /// <inheritdoc/>
        internal override void ConfigureScale(JsonScaleConfigurationBuilder configurationBuilder, string channelName, Unit electricalUnits)
        {
            ScaleModel.ConfigureScale(configurationBuilder, channelName, electricalUnits, PhysicalUnitModel.AsIUnits);
        }

        /// <inheritdoc/>
        internal override void ConfigureCalibrationRequest(ICalibrationRequestBuilder calibrationRequestBuilder, double sampleRate)
        {
            ScaleModel.TryConfigureCalibrationRequest(calibrationRequestBuilder, sampleRate);
        }

        /// <inheritdoc/>
        internal override void CompleteCalibrationRequest(double? result)
        {
            ScaleModel.CompleteCalibrationRequest(result);
        }

        internal bool CanRequestZeroCalibration
        {
            get { return ScaleModel.CanRequestZeroCalibration; }
        }

        internal void RequestZeroCalibration()
        {
            ScaleModel.RequestZeroCalibration();
        }

        internal bool HasBeenZeroed
        {
            get { return ScaleModel.HasBeenZeroed; }
        }

        /// <summary>
        /// Maps the actual physical limits back to raw values; if the reverse scale inverts them
        /// relative to the physical order, they are swapped so the raw pair follows the physical
        /// order.
        /// </summary>
        internal virtual void GetUnscaledActualRange(out double minimum, out double maximum)
        {
            var actualScaledEu0 = ActualPhysicalMinimum;
            var actualScaledEu1 = ActualPhysicalMaximum;
            minimum = ScaleModel.ReverseScale(actualScaledEu0);
            maximum = ScaleModel.ReverseScale(actualScaledEu1);
            if ((minimum > maximum && actualScaledEu0 < actualScaledEu1)
                || (minimum < maximum && actualScaledEu0 > actualScaledEu1))
            {
                var swap = maximum;
                maximum = minimum;
                minimum = swap;
            }
        }

        /// <inheritdoc/>
        public override QueryResult<T> QueryService<T>()
        {
            // Only IDetailsProvider is answered here; any other service goes to the base.
            if (typeof(T) == typeof(IDetailsProvider))
            {
                return new QueryResult<T>(RangeSensorDetailsProvider.Instance as T);
            }
            return base.QueryService<T>();
        }
    }
}
