/*
 * Forward mutation that rewrites the ElectricalRange of bridge and strain analog input channels
 * whose hardware range is expressed in volts per volt. For each ModuleModel with a readable
 * ProductIdentifier, it visits every AnalogInputChannel and reads the BridgeConfiguration of the
 * channel's sensor element. It then fetches the channel's datasheet through the
 * ForwardMutationExtensions helpers and works out the hardware range units from the datasheet and
 * the configuration. When those units are the driver name for VoltsPerVolt, both range bounds go
 * through PrefixUnitConverter with the millivolt and volt units and are written back in the IRange
 * template. The return value reports whether any range changed.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    internal class MillivoltToVoltBridgeRangeMutation : ForwardMutation
    {
        /// <summary>
        /// Produces text such as "[IRange]-0.002, 0.002, System.Double", which TryGetRange reads
        /// back from its first two comma-separated parts.
        /// </summary>
        private const string RangeTemplate = "[IRange]{0}, {1}, System.Double";

        /// <summary>
        /// Registers the mutation with the base ForwardMutation under format version 5.3.0d0.
        /// </summary>
        public MillivoltToVoltBridgeRangeMutation() : base("5.3.0d0", new System.DateTime(2017, 10, 10)) { }

        public override bool MutateForward(
            ref XElement rootElement,
            out IDictionary<string, System.Version> addedNamespaces)
        {
            addedNamespaces = null;

            var wasMutated = false;

            foreach (
                var moduleElement in
                    rootElement.Descendants(XName.Get("ModuleModel", "http://www.ni.com/FlexLogger/DAQmx")))
            {
                int productIdentifier;

                // Without a product identifier no datasheet can be looked up, so the whole module
                // is skipped.
                if (!this.TryGetInteger(moduleElement, "ProductIdentifier", out productIdentifier))
                {
                    continue;
                }

                // Channels are matched in the module element's own namespace, which the outer
                // query has already fixed to the DAQmx namespace.
                foreach (
                    var channelElement in
                        moduleElement.Descendants(
                            XName.Get("AnalogInputChannel", moduleElement.Name.NamespaceName)))
                {
                    string bridgeConfiguration;

                    // Channels without a bridge or strain sensor element are left untouched.
                    if (!TryGetBridgeConfiguration(channelElement, out bridgeConfiguration))
                    {
                        continue;
                    }

                    var datasheet = this.GetAnalogInputDatasheet(channelElement, productIdentifier);

                    // The checks run left to right and stop at the first failure. A null
                    // datasheet, units other than "VoltsOverVolts", a missing ElectricalRange
                    // attribute or bounds that don't parse each leave the channel unchanged.
                    if (datasheet != null
                        && GetHardwareRangeUnits(datasheet, bridgeConfiguration)
                            .Equals(DriverUnitConverter[UnitsPreScaled.VoltsPerVolt])
                        && TryGetRangeAttribute(channelElement, out var rangeAttribute)
                        && this.TryGetRange(rangeAttribute, out var volatageRange))
                    {
                        // Both bounds go through the same Convert call with Unit.Millivolts and
                        // Unit.Volts as the unit arguments, so minimum and maximum are scaled
                        // alike.
                        var unitConverter = PrefixUnitConverter.Instance;
                        var maximumMillivoltValue = unitConverter.Convert(Unit.Millivolts, Unit.Volts, volatageRange.Maximum);
                        var minimumMillivoltValue = unitConverter.Convert(Unit.Millivolts, Unit.Volts, volatageRange.Minimum);

                        // Overwrites the attribute in place using invariant culture, so the
                        // decimal separator is always '.', the minimum comes first as the template
                        // expects, and TryGetRange can read the value back.
                        rangeAttribute.Value = string.Format(
                            CultureInfo.InvariantCulture,
                            RangeTemplate,
                            minimumMillivoltValue,
                            maximumMillivoltValue);

                        wasMutated = true;
                    }
                }
            }

            return wasMutated;
        }

        /// <summary>
        /// Returns false with "None" when no sensor element exists; otherwise the result comes from
        /// TryGetValueAsString with the BridgeConfiguration tag.
        /// </summary>
        private bool TryGetBridgeConfiguration(XElement channelElement, out string bridgeConfiguration)
        {
            var strainSensorName = XName.Get("BridgeSensor", "http://www.ni.com/FlexLogger/DAQmx");

            var bridgeSensorName = XName.Get("StrainSensor", "http://www.ni.com/FlexLogger/DAQmx");

            // Matches either sensor element name. The variable strainSensorName holds
            // "BridgeSensor" and bridgeSensorName holds "StrainSensor", which has no effect since
            // both names are accepted. More than one matching descendant makes SingleOrDefault
            // throw InvalidOperationException.
            var sensorModelElement =
                channelElement.Descendants()
                    .Where(
                        x =>
                            x.Name.Equals(strainSensorName)
                            || x.Name.Equals(bridgeSensorName))
                    .SingleOrDefault();

            if (sensorModelElement == null)
            {
                // "None" matches no branch in GetHardwareRangeUnits; here it only fills the out
                // value, since the caller skips the channel on false.
                bridgeConfiguration = "None";
                return false;
            }

            return this.TryGetValueAsString(
                sensorModelElement, "BridgeConfiguration",
                "BridgeConfiguration", out bridgeConfiguration);
        }

        /// <summary>
        /// Finds the DAQmxStrainInput or DAQmxBridgeInput element below the channel and hands back
        /// its ElectricalRange attribute object itself, so the caller can rewrite it in place. It
        /// returns false when either the element or the attribute is absent.
        /// </summary>
        private bool TryGetRangeAttribute(XElement channelElement, out XAttribute rangeAttribute)
        {
            var strainInputName = XName.Get("DAQmxStrainInput", "http://www.ni.com/FlexLogger/DAQmx");

            var bridgeInputName = XName.Get("DAQmxBridgeInput", "http://www.ni.com/FlexLogger/DAQmx");

            var sensorModelElement =
                channelElement.Descendants()
                    .Where(
                        x =>
                            x.Name.Equals(strainInputName)
                            || x.Name.Equals(bridgeInputName))
                    .SingleOrDefault();

            if (sensorModelElement == null)
            {
                rangeAttribute = null;
                return false;
            }

            rangeAttribute = sensorModelElement.Attribute(XName.Get("ElectricalRange"));

            return rangeAttribute != null;
        }

        /// <summary>
        /// Branch order matters. When the datasheet says the bridge configuration does not affect
        /// the range, the configuration is ignored: the result is volts per volt if the datasheet
        /// lists any bridge ranges, and volts otherwise. Only when the configuration does affect
        /// the range is the quarter, half or full bridge unit taken from the datasheet. Any other
        /// configuration name, such as "None", returns "None".
        /// </summary>
        private string GetHardwareRangeUnits(AnalogInput datasheet, string bridgeConfiguration)
        {
            var units = "None";

            if (!datasheet.BridgeConfigurationAffectsRange
                && datasheet.BridgeRanges.Any())
            {
                units = DriverUnitConverter[UnitsPreScaled.VoltsPerVolt];
            }
            else if (!datasheet.BridgeConfigurationAffectsRange)
            {
                units = DriverUnitConverter[UnitsPreScaled.Volts];
            }
            else if (bridgeConfiguration.Equals("QuarterBridge"))
            {
                units = DriverUnitConverter[datasheet.QuarterBridgeRangeUnits];
            }
            else if (bridgeConfiguration.Equals("HalfBridge"))
            {
                units = DriverUnitConverter[datasheet.HalfBridgeRangeUnits];
            }
            else if (bridgeConfiguration.Equals("FullBridge"))
            {
                units = DriverUnitConverter[datasheet.FullBridgeRangeUnits];
            }

            return units;
        }

        /// <summary>
        /// Maps driver UnitsPreScaled values to the unit names used in the file; the VoltsPerVolt
        /// entry, "VoltsOverVolts", is the value the mutation compares against. A datasheet unit
        /// missing from this table makes the indexer in GetHardwareRangeUnits throw
        /// KeyNotFoundException.
        /// </summary>
        internal static readonly IDictionary<UnitsPreScaled, string> DriverUnitConverter =
            new Dictionary<UnitsPreScaled, string>
            {
                { UnitsPreScaled.Volts, "Volts" },
                { UnitsPreScaled.Amps, "Amps" },
                { UnitsPreScaled.DegreesF, "DegreesFahrenheit" },
                { UnitsPreScaled.DegreesC, "DegreesCelsius" },
                { UnitsPreScaled.DegreesR, "DegreesRankine" },
                { UnitsPreScaled.Kelvins, "Kelvin" },
                { UnitsPreScaled.Strain, "Strain" },
                { UnitsPreScaled.Ohms, "Ohms" },
                { UnitsPreScaled.Hertz, "Hertz" },
                { UnitsPreScaled.Seconds, "Seconds" },
                { UnitsPreScaled.Meters, "Meters" },
                { UnitsPreScaled.Inches, "Inches" },
                { UnitsPreScaled.Degrees, "AngleDegrees" },
                { UnitsPreScaled.Radians, "Radians" },
                { UnitsPreScaled.Ticks, "Ticks" },
                { UnitsPreScaled.RPM, "RevolutionsPerMinute" },
                { UnitsPreScaled.RadiansPerSecond, "RadiansPerSecond" },
                { UnitsPreScaled.DegreesPerSecond, "DegreesPerSecond" },
                { UnitsPreScaled.G, "Gravity" },
                { UnitsPreScaled.MetersPerSecondSquared, "MetersPerSecondSquared" },
                { UnitsPreScaled.InchesPerSecondSquared, "InchesPerSecondSquared" },
                { UnitsPreScaled.MetersPerSecond, "MetersPerSecond" },
                { UnitsPreScaled.InchesPerSecond, "InchesPerSecond" },
                { UnitsPreScaled.Pascals, "Pascals" },
                { UnitsPreScaled.Newtons, "Newtons" },
                { UnitsPreScaled.Pounds, "Pounds" },
                { UnitsPreScaled.KilogramForce, "KilogramForce" },
                { UnitsPreScaled.PoundsPerSquareInch, "PoundsPerSquareInch" },
                { UnitsPreScaled.Bar, "Bar" },
                { UnitsPreScaled.NewtonMeters, "NewtonMeter" },
                { UnitsPreScaled.InchOunces, "OunceInch" },
                { UnitsPreScaled.InchPounds, "PoundInch" },
                { UnitsPreScaled.FootPounds, "PoundFoot" },
                { UnitsPreScaled.VoltsPerVolt, "VoltsOverVolts" },
                { UnitsPreScaled.MillivoltsPerVolt, "MillivoltsPerVolt" },
                { UnitsPreScaled.Coulombs, "Coulombs" },
                { UnitsPreScaled.PicoCoulombs, "Picocoulombs" },
                { UnitsPreScaled.FromTeds, "FromCustomScale" }
            };
    }
}
