/*
 * Models a strain-gage sensor on top of the bridge sensor model and exposes it to the
 * serialization engine and to provider discovery. A map pairs each supported TEDS gage type with a
 * bridge configuration and a strain-gage bridge type. The current BridgeConfiguration filters that
 * map to give the selectable gage types, and the scale model's GageType is looked up in it to give
 * the bridge type. For range checks, the physical minimum and maximum are turned back into
 * unscaled values through the strain scale, put in order, and clamped to the unscaled possible
 * range. The exported provider builds this model when Strain is the requested measurement.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor.DetailsProviders;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor
{
    /// <summary>
    /// Class that represents the model for a Strain sensor.
    /// </summary>
    public class StrainSensorModel : BridgeSensorModel
    {
        /// <summary>
        /// The same name serves as the element's XML name and as the factory key, so saved elements
        /// named this way are parsed back through Create.
        /// </summary>
        private const string LocalName = "StrainSensor";

        /// <summary>
        /// Each gage type's value holds the bridge configuration as Key and the bridge type as
        /// Value; different gage types can share a pair, for example TwoElementsOppositeSign and
        /// TwoElementChevron both give HalfBridge with HalfBridgeII. The field is an instance
        /// field, so each model builds its own copy.
        /// </summary>
        private readonly Dictionary<TedsGageType,KeyValuePair<BridgeConfiguration,StrainGageBridgeType>> StrainGageTypeBridgeConfigurationMap =
        new Dictionary<TedsGageType, KeyValuePair<BridgeConfiguration, StrainGageBridgeType>>
        {
            {
                TedsGageType.SingleElement,
                new KeyValuePair<BridgeConfiguration, StrainGageBridgeType>(
                    NationalInstruments.Lumberjack.Providers.DAQmx.Model.BridgeConfiguration.QuarterBridge,StrainGageBridgeType.QuarterBridgeI)
            },
            {
                TedsGageType.TwoPoissonElements,
                new KeyValuePair<BridgeConfiguration, StrainGageBridgeType>(
                    NationalInstruments.Lumberjack.Providers.DAQmx.Model.BridgeConfiguration.HalfBridge,StrainGageBridgeType.HalfBridgeI)
            },
            {
                TedsGageType.TwoElementsOppositeSign,
                new KeyValuePair<BridgeConfiguration, StrainGageBridgeType>(
                    NationalInstruments.Lumberjack.Providers.DAQmx.Model.BridgeConfiguration.HalfBridge,StrainGageBridgeType.HalfBridgeII)
            },
            {
                TedsGageType.TwoElementChevron,
                new KeyValuePair<BridgeConfiguration, StrainGageBridgeType>(
                    NationalInstruments.Lumberjack.Providers.DAQmx.Model.BridgeConfiguration.HalfBridge,StrainGageBridgeType.HalfBridgeII)
            },
            {
                TedsGageType.FourElementPoissonSameSign,
                new KeyValuePair<BridgeConfiguration, StrainGageBridgeType>(
                    NationalInstruments.Lumberjack.Providers.DAQmx.Model.BridgeConfiguration.FullBridge,StrainGageBridgeType.FullBridgeIII)
            },
            {
                TedsGageType.FourElementPoissonOppositeSign,
                new KeyValuePair<BridgeConfiguration, StrainGageBridgeType>(
                    NationalInstruments.Lumberjack.Providers.DAQmx.Model.BridgeConfiguration.FullBridge,StrainGageBridgeType.FullBridgeII)
            },
            {
                TedsGageType.FourUniaxialElements,
                new KeyValuePair<BridgeConfiguration, StrainGageBridgeType>(
                    NationalInstruments.Lumberjack.Providers.DAQmx.Model.BridgeConfiguration.FullBridge,StrainGageBridgeType.FullBridgeI)
            },
            {
                TedsGageType.FourElementDualChevron,
                new KeyValuePair<BridgeConfiguration, StrainGageBridgeType>(
                    NationalInstruments.Lumberjack.Providers.DAQmx.Model.BridgeConfiguration.FullBridge,StrainGageBridgeType.FullBridgeI)
            },

        };

        /// <summary>
        /// A private constructor means instances come only from Create, which runs Initialize
        /// before the model is returned.
        /// </summary>
        private StrainSensorModel() { }

        /// <summary>
        /// Creation method used by the serialization engine.
        /// </summary>
        /// <returns>
        /// The new Strain sensor model.
        /// </returns>
        [XmlParserFactoryMethod(LocalName, DAQmxConstants.XmlNamespace)]
        public static StrainSensorModel Create(IElementCreateInfo info)
        {
            var model = new StrainSensorModel();
            // Initialize runs before anything reads ScaleModel or the bridge properties, since
            // those depend on the state it sets up from info.
            model.Initialize(info);
            return model;
        }

        #region Properties

        /// <summary>
        /// Gets the XML name of this element.
        /// </summary>
        public override XName XmlElementName => XName.Get(LocalName, DAQmxConstants.XmlNamespace);

        /// <summary>
        /// Gets the scale model contained in the sensor model.
        /// </summary>
        public new StrainScaleModel ScaleModel => base.ScaleModel as StrainScaleModel;
       
        /// <summary>
        /// Gets the supported scale types for the Strain sensor model.
        /// </summary>
        public override IEnumerable<ScaleType> SupportedScaleTypes =>
            new List<ScaleType> { ScaleType.Strain };

        /// <summary>
        /// Gets the supported gage types.
        /// </summary>
        public IEnumerable<TedsGageType> SupportedGageTypes => StrainGageTypeBridgeConfigurationMap
                .Where((kvp) => kvp.Value.Key == BridgeConfiguration)
                .Select((kvp) => kvp.Key)
                .ToList();


        /// <summary>
        /// Gets the strain gage bridge type corresponding to the current Bridge Configuration and the GageType.
        /// </summary>
        internal StrainGageBridgeType StrainGageBridgeType
        {
            get
            {
                // The lookup requires the scale model to be a StrainScaleModel, because the "as"
                // cast in ScaleModel otherwise yields null, and its GageType to be a key of the
                // map; the indexer throws KeyNotFoundException for any other gage type.
                return StrainGageTypeBridgeConfigurationMap[this.ScaleModel.GageType].Value;
            }
        }

        #endregion

        #region Scaling

        /// <summary>
        /// Unscaled values must be reordered because a scale that reverses sign turns the larger
        /// physical value into the smaller unscaled one. For example, if ReverseScale maps 0 to 0
        /// and 500 to -1, the physical range 0..500 becomes -1..0 after the swap.
        /// </summary>
        internal override void GetUnscaledActualRange(out double minimum, out double maximum)
        {
            var valueMin = PhysicalMinimum;
            var valueMax = PhysicalMaximum;
            var possibleValueMin = PossiblePhysicalRange.Minimum;
            var possibleValueMax = PossiblePhysicalRange.Maximum;

            // Reverse scaling converts each physical bound into the units the device measures
            // before unscaled comparisons are made.
            var unscaledMin = ScaleModel.ReverseScale(valueMin);
            var unscaledMax = ScaleModel.ReverseScale(valueMax);
            SwapMinimumAndMaximumIfNecessary(ref unscaledMin, ref unscaledMax);

            // The possible range is converted and ordered the same way, so both ranges are in the
            // same units and direction before clamping.
            var unscaledPossibleMin = ScaleModel.ReverseScale(possibleValueMin);
            var unscaledPossibleMax = ScaleModel.ReverseScale(possibleValueMax);
            SwapMinimumAndMaximumIfNecessary(ref unscaledPossibleMin, ref unscaledPossibleMax);

            // Each bound is clamped on its own into the possible range; if both lie beyond the
            // same end, both land on that end. For example, unscaled -3..-2 with a possible range
            // of -2..2 clamps to -2..-2.
            minimum = MathUtilities.Clamp(unscaledMin, unscaledPossibleMin, unscaledPossibleMax);
            maximum = MathUtilities.Clamp(unscaledMax, unscaledPossibleMin, unscaledPossibleMax);

            // if the clamping of the minimum ended up making the min and max the same then reset them back
            if (minimum == maximum)
            {
                // A range of zero width is replaced by the whole possible range, so -2..-2 in the
                // example above becomes -2..2 rather than a single point.
                minimum = unscaledPossibleMin;
                maximum = unscaledPossibleMax;
            }
        }

        /// <summary>
        /// Equal bounds are left unchanged; only a minimum that is strictly greater than the
        /// maximum is swapped.
        /// </summary>
        private static void SwapMinimumAndMaximumIfNecessary(ref double minimum, ref double maximum)
        {
            if (minimum <= maximum)
            {
                return;
            }
            var temp = minimum;
            minimum = maximum;
            maximum = temp;
        }
        #endregion
        /// <summary>
        /// Display strings cover more gage types than the bridge map, including the rosette grids
        /// and TwoElementsSameSign, so having a label here does not make a gage type appear in
        /// SupportedGageTypes.
        /// </summary>
        internal static IReadOnlyDictionary<TedsGageType, string> GageTypesAndLocalizedStrings =
            new Dictionary<TedsGageType, string>()
            {
                {TedsGageType.SingleElement, LocalizedStrings.GageTypeSingleElement},
                {TedsGageType.TwoPoissonElements, LocalizedStrings.GageTypeTwoPoissonElements},
                {TedsGageType.TwoElementsOppositeSign,  LocalizedStrings.GageTypeTwoElementsOppositeSign},
                {TedsGageType.TwoElementsSameSign, LocalizedStrings.GageTypeTwoElementsSameSign},
                {TedsGageType.TwoElementChevron, LocalizedStrings.GageTypeTwoElementChevron},
                {TedsGageType.FourElementPoissonSameSign, LocalizedStrings.GageTypeFourElementPoissonSameSign},
                {TedsGageType.FourElementPoissonOppositeSign, LocalizedStrings.GageTypeFourElementPoissonOppositeSign},
                {TedsGageType.FourUniaxialElements, LocalizedStrings.GageTypeFourUniaxialElements},
                {TedsGageType.FourElementDualChevron, LocalizedStrings.GageTypeFourElementDualChevron},
                {TedsGageType.TeeRosetteGrid1Degree0, LocalizedStrings.GageTypeTeeRosetteGrid1deg0},
                {TedsGageType.TeeRosetteGrid2Degree90, LocalizedStrings.GageTypeTeeRosetteGrid2deg90},
                {TedsGageType.DeltaRosetteGrid1Degree0, LocalizedStrings.GageTypeDeltaRosetteGrid1deg0},
                {TedsGageType.DeltaRosetteGrid2Degree60, LocalizedStrings.GageTypeDeltaRosetteGrid2deg60},
                {TedsGageType.DeltaRosetteGrid3Degree120, LocalizedStrings.GageTypeDeltaRosetteGrid3deg120},
                {TedsGageType.RectangularRosetteGrid1Degree0, LocalizedStrings.GageTypeRectangularRosetteGrid1deg0},
                {TedsGageType.RectangularRosetteGrid2Degree45, LocalizedStrings.GageTypeRectangularRosetteGrid2deg45},
                {TedsGageType.RectangularRosetteGrid3Degree90, LocalizedStrings.GageTypeRectangularRosetteGrid3deg90}
            };

    }

    /// <summary>
    /// Implementation of the ISensorModelProvider interface to provide functions associated with constructing 
    /// the strain sensor model.
    /// </summary>
    [Export(typeof(ISensorModelProvider))]
    internal sealed class StrainSensorModelProvider : ISensorModelProvider
    {
        /// <summary>
        /// The provider reports the general Bridge sensor class; IsSupported then restricts it to
        /// strain measurements.
        /// </summary>
        public SensorClass SensorClass => SensorClass.Bridge;

        public bool IsSupported(PhysicalMeasurement physicalMeasurement)
        {
            // Only Strain is in the list, so every other physical measurement returns false.
            return _supportedPhysicalMeasurements.Contains(physicalMeasurement);
        }

        public SensorModel CreateModel(IElementCreateInfo info)
        {
            return StrainSensorModel.Create(info);
        }

        /// <summary>
        /// The field initializer runs at construction, so the list is filled before IsSupported can
        /// be called.
        /// </summary>
        private readonly IList<PhysicalMeasurement> _supportedPhysicalMeasurements = new List<PhysicalMeasurement>() { PhysicalMeasurement.Strain };
    }
}
