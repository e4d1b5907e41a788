/*
 * Maps a raw electrical reading to a physical value using the straight line through two
 * calibration points. Each point pairs a prescaled (electrical) value with a scaled (physical)
 * value. The prescaled values come from three sources: a ranged sensor ancestor at initialization,
 * a completed calibration request that stamps the current UTC time, or direct entry that clears
 * the stamp. ApplyScale and ReverseScale both recompute slope and offset from the four values on
 * every call, and return 0 when the line is undefined. The configuration check reports equal
 * scaled or equal prescaled points as errors, and warns when the configured physical limits fall
 * outside the scaled span.
 */
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.CommonModel;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

using LocalizedStrings = NationalInstruments.Lumberjack.Providers.DAQmx.Resources.LocalizedStrings;
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale
{
    /// <summary>
    /// A model for scaling raw to physical charateristics using physical measurements.
    /// </summary>
    public class TwoPointScaleModel : ScaleModel
    {
        /// <summary>
        /// This element name is used both by XmlElementName and for registering the parser factory
        /// in Create.
        /// </summary>
        private const string LocalName = "TwoPointScaleModel";
        /// <summary>
        /// These are the message categories used by SetConfigurationErrorIfNeeded: the out-of-range
        /// category serves both limit warnings, the zero-slope category covers equal scaled points,
        /// and the infinite-slope category covers equal prescaled points.
        /// </summary>
        internal static readonly string OutSideOfRangeErrorCategory = "DAQTwoPointOutSideOfRangeErrorCategory";
        internal static readonly string ZeroSlopeErrorCategory = "DAQTwoPointScaleZeroSlopeErrorCategory";
        internal static readonly string InfiniteSlopeErrorCategory = "DAQTwoPointScaleInfiniteSlopeErrorCategory";
        /// <summary>
        /// Holds the four points plus both calibration timestamps, so any of them changing signals
        /// that MetadataItems, which reads exactly these, may differ.
        /// </summary>
        private IReadOnlyList<string> _propertiesCausingMetadataItemsChange = new[]
            {
                PrescaledMinimumName,
                PrescaledMaximumName,
                ScaledMinimumName,
                ScaledMaximumName,
                FirstPointCalibrationTimestampName,
                SecondPointCalibrationTimestampName
            };

        /// <summary>
        /// The XName that identifies the element type, universal to all plug-ins.
        /// </summary>
        public override XName XmlElementName => XName.Get(LocalName, DaqConstants.Namespace);

        #region Properties

        #region PrescaledMinimum

        /// <summary>
        /// This is the persisted property name, also listed by TwoPointScaleDetailsProvider and by
        /// the metadata change list.
        /// </summary>
        public const string PrescaledMinimumName = "PreScaledMinimum";

        /// <summary>
        /// Symbol that represents the underlying property of the model.
        /// </summary>
        public static readonly PropertySymbol PrescaledMinimumSymbol = ExposePropertySymbol<TwoPointScaleModel>(PrescaledMinimumName, double.NaN);

        /// <summary>
        /// Gets the value of underlying PrescaledMinimum property.
        /// </summary>
        /// <value>Value of underlying PrescaledMinimum property.</value>
        public double PrescaledMinimum
        {
            // The value defaults to NaN until set; while it stays NaN the slope is NaN, so
            // ApplyScale and ReverseScale return 0.
            get => ImmediateValueOrDefault<double>(PrescaledMinimumSymbol);
            // The private setter means the electrical points change only through
            // InitializeDefaults and UpdatePrescaledValue, so a calibration write keeps its
            // timestamp in step.
            private set => SetOrReplaceImmediateValue(PrescaledMinimumSymbol, value);
        }

        #endregion

        #region PrescaledMaximum

        public const string PrescaledMaximumName = "PreScaledMaximum";

        /// <summary>
        /// Symbol that represents the underlying property of the model.
        /// </summary>
        public static readonly PropertySymbol PrescaledMaximumSymbol = ExposePropertySymbol<TwoPointScaleModel>(PrescaledMaximumName, double.NaN);

        /// <summary>
        /// Gets the value of underlying PrescaledMaximum property.
        /// </summary>
        /// <value>Value of underlying PrescaledMaximum property.</value>
        public double PrescaledMaximum
        {
            get => ImmediateValueOrDefault<double>(PrescaledMaximumSymbol);
            private set => SetOrReplaceImmediateValue(PrescaledMaximumSymbol, value);
        }

        #endregion

        #region ScaledMinimum

        public const string ScaledMinimumName = "ScaledMinimum";

        /// <summary>
        /// Symbol that represents the underlying property of the model.
        /// </summary>
        public static readonly PropertySymbol ScaledMinimumSymbol = ExposePropertySymbol<TwoPointScaleModel>(ScaledMinimumName, double.NaN);

        /// <summary>
        /// Gets the value of underlying ScaledMinimum property.
        /// </summary>
        /// <value>Value of underlying ScaledMinimum property.</value>
        public double ScaledMinimum
        {
            get => ImmediateValueOrDefault<double>(ScaledMinimumSymbol);
            // The scaled points are publicly settable and, unlike the prescaled ones, are
            // converted by UpdateValuesForPhysicalUnitChanged.
            set => SetOrReplaceImmediateValue(ScaledMinimumSymbol, value);
        }

        #endregion

        #region ScaledMaximum

        public const string ScaledMaximumName = "ScaledMaximum";

        /// <summary>
        /// Symbol that represents the underlying property of the model.
        /// </summary>
        public static readonly PropertySymbol ScaledMaximumSymbol = ExposePropertySymbol<TwoPointScaleModel>(ScaledMaximumName, double.NaN);

        /// <summary>
        /// Gets the value of underlying ScaledMaximum property.
        /// </summary>
        /// <value>Value of underlying ScaledMaximum property.</value>
        public double ScaledMaximum
        {
            get => ImmediateValueOrDefault<double>(ScaledMaximumSymbol);
            set => SetOrReplaceImmediateValue(ScaledMaximumSymbol, value);
        }

        #endregion

        /// <summary>
        /// Records which point a pending calibration will write; it is set by RequestCalibration
        /// and read by CompleteCalibrationRequest.
        /// </summary>
        internal TwoPointScalePointNumber CalibrationRequestPointNumber { get; set; }

        #region FirstPointCalibrationTimestamp

        /// <summary>
        /// The timestamp defaults to InvalidDateTime and is flagged DoNotPersistToDesign;
        /// MetadataItems emits it only once it is valid.
        /// </summary>
        public const string FirstPointCalibrationTimestampName = "FirstPointCalibrationTimestamp";

        /// <summary>
        /// Symbol that represents the underlying property of the model.
        /// </summary>
        public static readonly PropertySymbol FirstPointCalibrationTimestampSymbol = ExposePropertySymbol<TwoPointScaleModel>(
            FirstPointCalibrationTimestampName,
            DateTimeExtensions.InvalidDateTime,
            serializer: PropertyExpressionSerializer.StaticInstance,
            attributes: PropertySymbolAttributes.DoNotPersistToDesign);

        /// <summary>
        /// Gets the value of underlying FirstPointCalibrationTimestamp property.
        /// </summary>
        /// <value>Value of underlying FirstPointCalibrationTimestamp property.</value>
        public DateTime FirstPointCalibrationTimestamp
        {
            get => ImmediateValueOrDefault<DateTime>(FirstPointCalibrationTimestampSymbol);
            // Written only together with PrescaledMinimum, inside UpdatePrescaledValue.
            private set => SetOrReplaceImmediateValue(FirstPointCalibrationTimestampSymbol, value);
        }

        #endregion

        #region SecondPointCalibrationTimestamp

        public const string SecondPointCalibrationTimestampName = "SecondPointCalibrationTimestamp";

        /// <summary>
        /// Symbol that represents the underlying property of the model.
        /// </summary>
        public static readonly PropertySymbol SecondPointCalibrationTimestampSymbol = ExposePropertySymbol<TwoPointScaleModel>(
            SecondPointCalibrationTimestampName,
            DateTimeExtensions.InvalidDateTime,
            serializer: PropertyExpressionSerializer.StaticInstance,
            attributes: PropertySymbolAttributes.DoNotPersistToDesign);

        /// <summary>
        /// Gets the value of underlying SecondPointCalibrationTimestamp property.
        /// </summary>
        /// <value>Value of underlying SecondPointCalibrationTimestamp property.</value>
        public DateTime SecondPointCalibrationTimestamp
        {
            get => ImmediateValueOrDefault<DateTime>(SecondPointCalibrationTimestampSymbol);
            // Written only together with PrescaledMaximum, inside UpdatePrescaledValue.
            private set => SetOrReplaceImmediateValue(SecondPointCalibrationTimestampSymbol, value);
        }

        #endregion

        /// <summary>
        /// The Actual values order each pair, so that range checks and clamping still work when a
        /// pair is entered inverted. For example, ScaledMinimum 10 with ScaledMaximum 0 gives an
        /// actual span of 0 to 10.
        /// </summary>
        private double ActualScaledMaximum => Math.Max(ScaledMaximum, ScaledMinimum);

        private double ActualScaledMinimum => Math.Min(ScaledMaximum, ScaledMinimum);

        private double ActualPrescaledMaximum => Math.Max(PrescaledMaximum, PrescaledMinimum);

        private double ActualPrescaledMinimum => Math.Min(PrescaledMaximum, PrescaledMinimum);

        #endregion

        /// <summary>
        /// Stores the point and the operation that the next completed measurement belongs to;
        /// CompleteCalibrationRequest depends on this call having come first.
        /// </summary>
        internal void RequestCalibration(TwoPointScalePointNumber pointNumber, CalibrationRequestOperation operation)
        {
            CalibrationRequestPointNumber = pointNumber;
            CalibrationRequestOperation = operation;
        }

        /// <summary>
        /// Implements the logic for creating a TwoPointScaleModel element from source element create information.
        /// </summary>
        [XmlParserFactoryMethod(LocalName, DaqConstants.Namespace)]
        public static TwoPointScaleModel Create(IElementCreateInfo info)
        {
            // Registered with the XML parser under LocalName and the DAQ namespace; the new
            // element is initialized from the create info before it is returned.
            var factoryProduct = new TwoPointScaleModel();
            factoryProduct.Initialize(info);
            return factoryProduct;
        }

        internal override void ConfigureScale(
            JsonScaleConfigurationBuilder configurationBuilder,
            string unscaledChannelAlias,
            Unit electricalUnits,
            IUnits physicalUnits)
        {
            // The points are passed as entered, not reordered through the Actual properties; the
            // unit arguments are not used here.
            configurationBuilder.ConfigureTwoPointScale(
                unscaledChannelAlias,
                PrescaledMinimum,
                PrescaledMaximum,
                ScaledMinimum,
                ScaledMaximum);
        }

        internal override void InitializeDefaults()
        {
            // Defaults come from the nearest RangeSensorModel ancestor. Without one, all four
            // points keep their NaN defaults and the scale yields 0 until they are set.
            var rangedSensor = GetFirstAncestorOfType<RangeSensorModel>();
            if (rangedSensor != null)
            {
                PrescaledMinimum = rangedSensor.ElectricalMinimum;
                PrescaledMaximum = rangedSensor.ElectricalMaximum;
                ScaledMinimum = rangedSensor.PhysicalMinimum;
                ScaledMaximum = rangedSensor.PhysicalMaximum;
            }
        }

        /// <summary>
        /// Applies the scale to the input and returns the resulting <see cref="double"/> value.
        /// </summary>
        /// <param name="value">Raw value before the scale is applied.</param>
        /// <returns>Scaled value to the input value.</returns>
        public override double ApplyScale(double value)
        {
            // An undefined line, meaning a NaN or infinite slope or offset, makes the output 0
            // rather than passing a non-finite number on.
            if (!TryGetSlopeAndOffset(out var slope, out var offset))
            {
                return 0.0;
            }

            // Example: prescaled 0 to 5 with scaled 0 to 100 gives slope 20 and offset 0, so an
            // input of 2.5 maps to 50.
            var result = (value * slope) + offset;

            // When the hardware range is in use, the result is clamped to the ordered scaled span;
            // in the example above an input of 6 gives 120, which is clamped to 100.
            if (ConfigurationMediator.UseHardwareRange)
            {
                return MathUtilities.Clamp(result, ActualScaledMinimum, ActualScaledMaximum);
            }

            return result;
        }

        /// <summary>
        /// Converts a scaled <see cref="double"/> value into the value read by the hardware.
        /// </summary>
        /// <param name="value">Scaled value to convert prior to sending to hardware.</param>
        /// <returns>Raw hardware provided value.</returns>
        public override double ReverseScale(double value)
        {
            if (!TryGetSlopeAndOffset(out var slope, out var offset))
            {
                return 0.0;
            }

            // The inversion is delegated to LinearScaleApiModel with the same slope and offset as
            // ApplyScale; no clamping happens in this direction.
            return LinearScaleApiModel.ApplyReverseLinearScale(value, slope, offset);
        }

        /// <summary>
        /// Invoked when a shortcut measurement is completed.
        /// </summary>
        /// <param name="result">The electrically scaled measurement.</param>
        protected override void CompleteCalibrationRequest(double result)
        {
            PropertySymbol destinationPropertySymbol;
            // The first point is stored into PrescaledMinimum and the second into
            // PrescaledMaximum; any other stored point number throws InvalidEnumArgumentException.
            if (CalibrationRequestPointNumber == TwoPointScalePointNumber.First)
            {
                destinationPropertySymbol = PrescaledMinimumSymbol;
            }
            else if (CalibrationRequestPointNumber == TwoPointScalePointNumber.Second)
            {
                destinationPropertySymbol = PrescaledMaximumSymbol;
            }
            else
            {
                throw new InvalidEnumArgumentException(
                    nameof(CalibrationRequestPointNumber),
                    (int)CalibrationRequestPointNumber,
                    typeof(TwoPointScalePointNumber));
            }

            // Stamping the current UTC time marks the point as measured, so its timestamp then
            // appears in MetadataItems.
            UpdatePrescaledValue(destinationPropertySymbol, result, DateTime.UtcNow);
        }

        internal void SetElectricalPointAndClearTimestamp(PropertySymbol electricalPointPropertySymbol, double value)
        {
            // Manual entry writes InvalidDateTime, so MetadataItems drops the timestamp for that
            // point.
            UpdatePrescaledValue(electricalPointPropertySymbol, value, DateTimeExtensions.InvalidDateTime);
        }

        private void UpdatePrescaledValue(PropertySymbol electricalPointPropertySymbol, double value, DateTime timestamp)
        {
            // Each symbol is matched to its value-and-timestamp pair so both always change
            // together; any other symbol throws ArgumentException.
            if (electricalPointPropertySymbol == PrescaledMinimumSymbol)
            {
                PrescaledMinimum = value;
                FirstPointCalibrationTimestamp = timestamp;
                return;
            }

            if (electricalPointPropertySymbol == PrescaledMaximumSymbol)
            {
                PrescaledMaximum = value;
                SecondPointCalibrationTimestamp = timestamp;
                return;
            }

            throw new ArgumentException("Unknown property symbol: " + electricalPointPropertySymbol.Name);
        }

        private bool TryGetSlopeAndOffset(out double slope, out double offset)
        {
            // Slope and offset are recomputed from the current points on every call, so edits take
            // effect at once without any cached value to refresh.
            CalculateSlopeAndOffset(PrescaledMinimum, PrescaledMaximum, ScaledMinimum, ScaledMaximum, out slope, out offset);

            // Equal prescaled points divide by zero. Prescaled 1 and 1 with scaled 0 and 10 give
            // an infinite slope, and equal scaled values on top of that give 0/0, which is NaN.
            // Equal scaled points alone give slope 0, which passes this check and maps every input
            // to ScaledMinimum.
            if (double.IsInfinity(slope) || double.IsInfinity(offset) || double.IsNaN(slope) || double.IsNaN(offset))
            {
                slope = 0.0;
                offset = 0.0;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Calculates the slope and offset.
        /// </summary>
        /// <param name="prescaledMinimum">The prescaled minimum.</param>
        /// <param name="prescaledMaximum">The prescaled maximum.</param>
        /// <param name="scaledMinimum">The scaled minimum.</param>
        /// <param name="scaledMaximum">The scaled maximum.</param>
        /// <param name="slope">Slope.</param>
        /// <param name="offset">Offset.</param>
        public static void CalculateSlopeAndOffset(double prescaledMinimum, double prescaledMaximum, double scaledMinimum, double scaledMaximum, out double slope, out double offset)
        {
            // Computes the straight line through (prescaledMinimum, scaledMinimum) and
            // (prescaledMaximum, scaledMaximum). Example: prescaled 1 to 5 with scaled 0 to 100
            // gives slope 25 and offset 0 - 25 * 1 = -25. Callers detect a non-finite result.
            slope = (scaledMaximum - scaledMinimum) / (prescaledMaximum - prescaledMinimum);
            offset = scaledMinimum - (slope * prescaledMinimum);
        }

        /// <summary>
        /// Gets a list of all relevant property that affect metadata items.
        /// </summary>
        public override IReadOnlyList<string> PropertiesCausingMetadataItemsChange => _propertiesCausingMetadataItemsChange;

        /// <summary>
        /// Gets a list of all the metadata items which need to be added to the channel.
        /// </summary>
        public override IEnumerable<IMetadataItem> MetadataItems
        {
            get
            {
                // The four points are always listed; the capacity of 4 covers them, and the list
                // grows for each valid timestamp.
                var result = new List<IMetadataItem>(4)
                {
                    MetadataItem.FromPropertySymbol(this, PrescaledMinimumSymbol),
                    MetadataItem.FromPropertySymbol(this, PrescaledMaximumSymbol),
                    MetadataItem.FromPropertySymbol(this, ScaledMinimumSymbol),
                    MetadataItem.FromPropertySymbol(this, ScaledMaximumSymbol),
                };

                // Timestamps are added only when IsValid reports true, so manually entered or
                // default points contribute no timestamp.
                if (FirstPointCalibrationTimestamp.IsValid())
                {
                    result.Add(new MetadataItem(MetadataItemNames_LanguageInvariant.FirstPointCalibrationTimestamp, FirstPointCalibrationTimestamp, SolvaNia.Timestamp));
                }

                if (SecondPointCalibrationTimestamp.IsValid())
                {
                    result.Add(new MetadataItem(MetadataItemNames_LanguageInvariant.SecondPointCalibrationTimestamp, SecondPointCalibrationTimestamp, SolvaNia.Timestamp));
                }

                return result;
            }
        }

        /// <inheritdoc />
        public override void UpdateValuesForPhysicalUnitChanged(UpdateValueAction convertValue)
        {
            // Only the physical points are converted; the prescaled points are electrical and do
            // not depend on the physical unit.
            ScaledMinimum = convertValue(ScaledMinimum);
            ScaledMaximum = convertValue(ScaledMaximum);
        }

        internal override bool SetConfigurationErrorIfNeeded(Element originatingSource, IMessageContext context)
        {
            // Starts from the base result. Only the two error checks below set the returned flag;
            // the range warnings leave it unchanged.
            var hasError = base.SetConfigurationErrorIfNeeded(originatingSource, context);

            // This is an exact equality test; NaN defaults compare unequal, so unset points raise
            // neither slope error.
            if (ScaledMaximum == ScaledMinimum)
            {
                context.ReportMessage(
                    originatingSource,
                    ZeroSlopeErrorCategory,
                    originatingSource,
                    0,
                    LocalizedStrings.ZeroSlopeErrorMessage,
                    MessageSeverity.Error,
                    nameof(SetConfigurationErrorIfNeeded));
                hasError = true;
            }

            // Equal electrical points make the slope infinite, which is reported under the
            // infinite-slope category.
            if (PrescaledMinimum == PrescaledMaximum)
            {
                context.ReportMessage(
                    originatingSource,
                    InfiniteSlopeErrorCategory,
                    originatingSource,
                    0,
                    LocalizedStrings.ZeroSlopeErrorMessage,
                    MessageSeverity.Error,
                    nameof(SetConfigurationErrorIfNeeded));
                hasError = true;
            }

            // A physical maximum outside the ordered scaled span only warns, and only when it lies
            // inside PossiblePhysicalRange. The warning carries SetMaximumCommand's unique id
            // where the errors carry the method name.
            if (!IsWithinScaledRange(ConfigurationMediator.PhysicalMaximum))
            {
                if (ConfigurationMediator.PossiblePhysicalRange.Contains(ConfigurationMediator.PhysicalMaximum))
                {
                    context.ReportMessage(
                        originatingSource,
                        OutSideOfRangeErrorCategory,
                        originatingSource,
                        0,
                        LocalizedStrings.MaximumOutsideTwoPointErrorMessage,
                        MessageSeverity.Warning,
                        SetMaximumCommand.Instance.UniqueId);
                }
            }

            // Same rule for the physical minimum; this warning carries SetMinimumCommand's unique
            // id.
            if (!IsWithinScaledRange(ConfigurationMediator.PhysicalMinimum))
            {
                if (ConfigurationMediator.PossiblePhysicalRange.Contains(ConfigurationMediator.PhysicalMinimum))
                {
                    context.ReportMessage(
                        originatingSource,
                        OutSideOfRangeErrorCategory,
                        originatingSource,
                        0,
                        LocalizedStrings.MinimumOutsideTwoPointErrorMessage,
                        MessageSeverity.Warning,
                        SetMinimumCommand.Instance.UniqueId);
                }
            }

            return hasError;
        }

        private bool IsWithinScaledRange(double value)
        {
            // The test is inclusive at both ends of the ordered span. If either scaled point is
            // NaN, Math.Min and Math.Max return NaN, and every value counts as outside.
            return value >= ActualScaledMinimum && value <= ActualScaledMaximum;
        }

        /// <summary>
        /// Returns the first service of type specified by <typeparamref name="T"/>, or its null reference (Nothing in Visual Basic) if no services are available.
        /// </summary>
        public override QueryResult<T> QueryService<T>()
        {
            // Hands out the shared TwoPointScaleDetailsProvider, which names the four points as
            // affecting details; every other service is requested from the base.
            if (typeof(T) == typeof(IDetailsProvider))
            {
                return new QueryResult<T>(DetailsProviders.TwoPointScaleDetailsProvider.Instance as T);
            }

            return base.QueryService<T>();
        }
    }
}
