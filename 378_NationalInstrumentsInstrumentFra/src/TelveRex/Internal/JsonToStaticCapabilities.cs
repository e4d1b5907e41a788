/*
 * Reads a device capability JSON document into a StaticCapabilities object.
 * ConvertJsonToCapabilities wraps the text in one JsonParser and passes it to helpers that read
 * the vertical, timing and trigger sections. The helpers use dotted key paths with [i] array
 * indexes, such as "HSD Device Capabilities.Triggers[0].Trigger Type". The vertical helper builds
 * several dictionaries keyed by input impedance, and the minimum volts per division is then
 * computed from all of their ranges. Unknown impedance, coupling and trigger-type values fall back
 * to defaults instead of failing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.InstrumentFramework.Scope;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;

namespace NationalInstruments.InstrumentFramework.TelveRex.Internal
{
    internal static class JsonToStaticCapabilities
    {
        /// <summary>
        /// Separator between nested property names in the parser's key paths; some keys spell the
        /// dot inline instead.
        /// </summary>
        private const string PropertyDelimiter = ".";
        public static StaticCapabilities ConvertJsonToCapabilities(string json)
        {
            IJsonParser parser = new JsonParser(json);

            IList<InputImpedance> inputImpedances;
            ReadOnlyDictionary<InputImpedance, IList<double>> bandwidthsByInputImpedance;
            ReadOnlyDictionary<InputImpedance, double> defaultBandwidthByInputImpedance;
            ReadOnlyDictionary<InputImpedance, double> fullBandwidthByInputImpedance;
            ReadOnlyDictionary<InputImpedance, IList<IVerticalRange>> rangesByInputImpedance;
            ReadOnlyDictionary<InputImpedance, IList<ChannelCoupling>> verticalCouplingsByInputImpedance;

            // Vertical capabilities are read first because their ranges feed
            // GetMinimumVoltsPerDivision below.
            GetVerticalCapabilities(parser,
                out inputImpedances,
                out bandwidthsByInputImpedance,
                out defaultBandwidthByInputImpedance,
                out fullBandwidthByInputImpedance,
                out rangesByInputImpedance,
                out verticalCouplingsByInputImpedance);

            return new StaticCapabilities(
                parser.GetValueForKey<string>("Driver Type"),
                parser.GetValueForKey<string>("Driver Version"),
                parser.GetValueForKey<double>("Format Version"),
                parser.GetValueForKey<string>("Product Name"),
                parser.GetValueForKey<List<string>>($"HSD Device Capabilities{PropertyDelimiter}Channel List"),
                inputImpedances,
                bandwidthsByInputImpedance,
                defaultBandwidthByInputImpedance,
                fullBandwidthByInputImpedance,
                rangesByInputImpedance,
                verticalCouplingsByInputImpedance,
                GetTimingCapabilities(parser),
                GetTriggerCapabilities(parser),
                GetMinimumVoltsPerDivision(parser, rangesByInputImpedance.Values.SelectMany(rangeList => rangeList)),
                parser.GetValueForKey<uint>($"HSD Device Capabilities{PropertyDelimiter}Onboard Memory"));
        }

        /// <summary>
        /// Fills six outputs from the Vertical Capabilities array, with one entry per element; each
        /// element supplies one impedance and its bandwidths, ranges, offsets and couplings. The
        /// dictionaries are wrapped read-only after the loop.
        /// </summary>
        private static void GetVerticalCapabilities(IJsonParser parser, out IList<InputImpedance> inputImpedances, out ReadOnlyDictionary<InputImpedance, IList<double>> bandwidths,
            out ReadOnlyDictionary<InputImpedance, double> defaultBandwidth, out ReadOnlyDictionary<InputImpedance, double> fullBandwidth,
            out ReadOnlyDictionary<InputImpedance, IList<IVerticalRange>> ranges, out ReadOnlyDictionary<InputImpedance, IList<ChannelCoupling>> verticalCouplings)
        {
            var impedances = new List<InputImpedance>();
            IDictionary<InputImpedance, IList<double>> bandwidthsByInputImpedance = new Dictionary<InputImpedance, IList<double>>();
            IDictionary<InputImpedance, double> defaultBandwidthByInputImpedance = new Dictionary<InputImpedance, double>();
            IDictionary<InputImpedance, double> fullBandwidthByInputImpedance = new Dictionary<InputImpedance, double>();
            IDictionary<InputImpedance, IList<IVerticalRange>> rangesByInputImpedance = new Dictionary<InputImpedance, IList<IVerticalRange>>();
            IDictionary<InputImpedance, IList<ChannelCoupling>> verticalCouplingsByInputImpedance = new Dictionary<InputImpedance, IList<ChannelCoupling>>();

            const string verticalCapabilitiesKey = "HSD Device Capabilities.Vertical Capabilities";
            // GetArrayLength is called again on each loop test, so the array length is re-read
            // every iteration.
            for (int i = 0; i < parser.GetArrayLength(verticalCapabilitiesKey); i++)
            {
                var capabilityKeyArrayHeader = $"{verticalCapabilitiesKey}[{i}]";

                // The numeric impedance is collapsed to Fifty or OneMegaOhm, so 100000 and 1000000
                // both map to OneMegaOhm.
                var inputImpedance = ConvertValueToInputImpedance(parser.GetValueForKey<uint>($"{capabilityKeyArrayHeader}.Input Impedance"));

                impedances.Add(inputImpedance);
                // Dictionary.Add throws on a duplicate key, so two elements whose values map to
                // the same InputImpedance make the whole conversion throw.
                bandwidthsByInputImpedance.Add(inputImpedance, parser.GetValueForKey<List<double>>($"{capabilityKeyArrayHeader}.Bandwidths"));
                defaultBandwidthByInputImpedance.Add(inputImpedance, parser.GetValueForKey<double>($"{capabilityKeyArrayHeader}.Default Bandwidth"));
                fullBandwidthByInputImpedance.Add(inputImpedance, parser.GetValueForKey<double>($"{capabilityKeyArrayHeader}.Full Bandwidth"));
                // Ranges and offsets come from two parallel JSON arrays, which GetRanges matches
                // by index.
                rangesByInputImpedance.Add(inputImpedance, GetRanges(
                    parser.GetValueForKey<List<double>>($"{capabilityKeyArrayHeader}.Vertical Ranges"),
                    parser.GetValueForKey<List<double>>($"{capabilityKeyArrayHeader}.Vertical Offsets")));
                verticalCouplingsByInputImpedance.Add(inputImpedance,
                    ConvertStringsToChannelCouplings(parser.GetValueForKey<List<string>>($"{capabilityKeyArrayHeader}.Couplings")));
            }

            // The impedance list keeps JSON array order and is returned as the list itself, while
            // the dictionaries are wrapped read-only.
            inputImpedances = impedances;
            bandwidths = new ReadOnlyDictionary<InputImpedance, IList<double>>(bandwidthsByInputImpedance);
            defaultBandwidth = new ReadOnlyDictionary<InputImpedance, double>(defaultBandwidthByInputImpedance);
            fullBandwidth = new ReadOnlyDictionary<InputImpedance, double>(fullBandwidthByInputImpedance);
            ranges = new ReadOnlyDictionary<InputImpedance, IList<IVerticalRange>>(rangesByInputImpedance);
            verticalCouplings = new ReadOnlyDictionary<InputImpedance, IList<ChannelCoupling>>(verticalCouplingsByInputImpedance);
        }

        /// <summary>
        /// Reads the timebase divisor limits, the sample-rate maxima and the clock sources, plus a
        /// table that maps each set of enabled channels to its multi-channel TIS sample rate.
        /// </summary>
        private static TimingCapabilities GetTimingCapabilities(IJsonParser parser)
        {
            // Keys are string arrays, which the default comparer matches by reference, so entries
            // are found by enumerating rather than by looking up an equal array.
            var multiChannelTISSampleRates = new Dictionary<string[], ulong>();
            const string multiChannelTISSampleRatesKey = "HSD Device Capabilities.Multi Channel TIS Sample Rates";
            for (int rateIndex = 0; rateIndex < parser.GetArrayLength(multiChannelTISSampleRatesKey); rateIndex++)
            {
                // Each element of the TIS array holds a Channels Enabled array and a Sample Rate.
                var multiChannelTISArrayHeader = $"{multiChannelTISSampleRatesKey}[{rateIndex}]";

                var channelsEnabledKey = $"{multiChannelTISArrayHeader}.Channels Enabled";
                var channelsEnabled = new string[parser.GetArrayLength(channelsEnabledKey)];
                for (int keyIndex = 0; keyIndex < channelsEnabled.Length; keyIndex++)
                {
                    // Channel numbers are stored as integers in the JSON and turned into their
                    // decimal strings; for example, 0 becomes "0".
                    channelsEnabled[keyIndex] = parser.GetValueForKey<int>($"{channelsEnabledKey}[{keyIndex}]").ToString();
                }

                var sampleRate = parser.GetValueForKey<ulong>($"{multiChannelTISArrayHeader}.Sample Rate");

                multiChannelTISSampleRates.Add(channelsEnabled, sampleRate);
            }

            // The remaining timing values are scalar keys directly under HSD Device Capabilities.
            return new TimingCapabilities(
                parser.GetValueForKey<uint>($"HSD Device Capabilities{PropertyDelimiter}Min Timebase Divisor"),
                parser.GetValueForKey<uint>($"HSD Device Capabilities{PropertyDelimiter}Max Timebase Divisor"),
                parser.GetValueForKey<ulong>($"HSD Device Capabilities{PropertyDelimiter}Max Real-Time Sample Rate"),
                parser.GetValueForKey<ulong>($"HSD Device Capabilities{PropertyDelimiter}Max RIS Sample Rate"),
                parser.GetValueForKey<ulong>($"HSD Device Capabilities{PropertyDelimiter}Single Channel TIS Sample Rate"),
                new ReadOnlyDictionary<string[], ulong>(multiChannelTISSampleRates),
                parser.GetValueForKey<List<string>>($"HSD Device Capabilities{PropertyDelimiter}Reference Clock Input Sources"));
        }

        /// <summary>
        /// Builds the trigger sources by trigger type, the trigger couplings, the RIS-capable
        /// digital sources and the external trigger input capabilities.
        /// </summary>
        private static TriggerCapabilities GetTriggerCapabilities(IJsonParser parser)
        {
            IDictionary<TriggerType, IList<string>> sourcesByType = new Dictionary<TriggerType, IList<string>>();
            const string triggersKey = "HSD Device Capabilities.Triggers";
            for (int i = 0; i < parser.GetArrayLength(triggersKey); i++)
            {
                var triggerCapabilityArrayHeader = $"{triggersKey}[{i}]";
                var triggerType = ConvertStringToTriggerType(parser.GetValueForKey<string>($"{triggerCapabilityArrayHeader}.Trigger Type"));
                // A trigger entry without a Trigger Sources list gets an empty list instead of
                // failing.
                var sources = parser.TryGetValueForKeyOrDefault<List<string>>($"{triggerCapabilityArrayHeader}.Trigger Sources", new List<string>());
                // Add throws if two entries convert to the same TriggerType, and every unknown
                // type name becomes SoftwareReferenceEdge just as "Analog Edge" does.
                sourcesByType.Add(triggerType, sources);
            }
            
            var siteMasterReferenceTrigger0Predefined = false;
            // The site master flag is true only when the Digital trigger sources include "RTSI 0";
            // with no Digital entry it stays false.
            if (sourcesByType.TryGetValue(TriggerType.Digital, out IList<string> digitalTriggerSources))
            {
                siteMasterReferenceTrigger0Predefined = digitalTriggerSources.Contains("RTSI 0");
            }

            var couplings = ConvertStringsToTriggerCouplings(parser.GetValueForKey<List<string>>($"HSD Device Capabilities{PropertyDelimiter}Trigger Couplings"));

            var triggerDelayAddTrigSamples = parser.GetValueForKey<bool>($"HSD Device Capabilities{PropertyDelimiter}Trigger Delay Adds Post Trigger Samples");

            // Read as a plain list of source names with no conversion.
            var supportedDigitalTriggerSourcesForRIS = parser.GetValueForKey<List<string>>($"HSD Device Capabilities{PropertyDelimiter}Digital Trigger Sources Supporting RIS");

            var externalTriggerCapabilitiesPropName = $"HSD Device Capabilities{PropertyDelimiter}External Trigger Channel Capabilities";
            IList<TriggerCoupling> externalTriggerCouplings = new List<TriggerCoupling>();
            IDictionary<InputImpedance, IVerticalRange> externalTrigCapByInputImpedance = new Dictionary<InputImpedance, IVerticalRange>();
            // With an empty external trigger object, the couplings list and the impedance map stay
            // empty and nothing further is read.
            if (!parser.IsObjectEmpty(externalTriggerCapabilitiesPropName))
            {
                // External trigger couplings use the same string mapping as the main trigger
                // couplings, so unknown text becomes AC.
                externalTriggerCouplings = ConvertStringsToTriggerCouplings(parser.GetValueForKey<List<string>>(externalTriggerCapabilitiesPropName + $"{PropertyDelimiter}Trigger Couplings"));

                var inputCapabilitiesKey = externalTriggerCapabilitiesPropName + ".Input Capabilities";
                for (int i = 0; i < parser.GetArrayLength(inputCapabilitiesKey); i++)
                {
                    var inputCapabilityArrayHeader = $"{inputCapabilitiesKey}[{i}]";
                    var inputImpedance = ConvertValueToInputImpedance(parser.GetValueForKey<uint>($"{inputCapabilityArrayHeader}.Input Impedance"));
                    // Each external input has a single range value and always a zero offset.
                    var verticalRange = new VerticalRange(parser.GetValueForKey<double>($"{inputCapabilityArrayHeader}.Vertical Ranges"), 0d);
                    
                    // Add throws if two external inputs convert to the same impedance value.
                    externalTrigCapByInputImpedance.Add(inputImpedance, verticalRange);
                }
            }

            // The external capabilities object is always created, even when it holds nothing.
            return new TriggerCapabilities(
                new ReadOnlyDictionary<TriggerType, IList<string>>(sourcesByType),
                couplings,
                supportedDigitalTriggerSourcesForRIS,
                new ExternalTriggerCapabilities(externalTriggerCouplings, new ReadOnlyDictionary<InputImpedance, IVerticalRange>(externalTrigCapByInputImpedance)),
                triggerDelayAddTrigSamples,
                siteMasterReferenceTrigger0Predefined);
        }

        /// <summary>
        /// Derives the smallest volts-per-division setting from the device resolution in bits and
        /// the smallest range maximum. The resolution selects a divisions figure that is subtracted
        /// from the bit count; resolutions outside the listed bands, such as 9 or 21, keep the
        /// default of 8.
        /// </summary>
        private static double GetMinimumVoltsPerDivision(IJsonParser parser, IEnumerable<IVerticalRange> verticalRanges)
        {
            var resolutionKey = $"HSD Device Capabilities{PropertyDelimiter}Resolution";
            var resolution = parser.GetValueForKey<double>(resolutionKey);

            // Example: resolution 8 gives 7 divisions, 16 gives 8 and 24 gives 9.
            double divisions = 8;
            if (resolution == 8)
            {
                divisions = 7;
            }
            else if (resolution >= 10 && resolution <= 20)
            {
                divisions = 8;
            }
            else if (resolution >= 22 && resolution <= 24)
            {
                divisions = 9;
            }

            // Example: a smallest maximum of 0.05 and resolution 14 give 0.05 * 2 / 2^(14-8) / 8 =
            // 0.1 / 64 / 8, about 0.000195. Min throws on an empty sequence, so at least one
            // vertical range must exist.
            return verticalRanges.Min(range => range.MaximumValue) * 2 / Math.Pow(2, resolution - divisions) / 8;
        }

        /// <summary>
        /// Maps ohm values: 50 goes to Fifty, and 2250, 100000 or 1000000 go to OneMegaOhm; any
        /// other value falls back to Fifty.
        /// </summary>
        private static InputImpedance ConvertValueToInputImpedance(uint impedanceValue)
        {
            switch (impedanceValue)
            {
                case 50:
                    return InputImpedance.Fifty;

                case 2250:
                case 100000:
                case 1000000:
                    return InputImpedance.OneMegaOhm;

                default:
                    return InputImpedance.Fifty;
            }
        }

        /// <summary>
        /// Pairs each range with the offset at the same index, and an empty offsets list gives
        /// every range an offset of 0. A non-empty offsets list shorter than the ranges throws at
        /// the first missing index.
        /// </summary>
        private static IList<IVerticalRange> GetRanges(List<double> rangeNumericValues, List<double> offsets)
        {
            var ranges = new List<IVerticalRange>();
            // The ranges list drives the loop, so any extra offsets beyond its length are ignored.
            for (int i = 0; i < rangeNumericValues.Count; i++)
            {
                var rangeValue = rangeNumericValues[i];

                double offset = 0;
                if (offsets.Count > 0)
                {
                    offset = offsets[i];
                }

                ranges.Add(new VerticalRange(rangeValue, offset));
            }
            return ranges;
        }

        /// <summary>
        /// Maps AC, DC and GND, and treats any other text as AC, so the result has one coupling per
        /// input string and may repeat AC.
        /// </summary>
        private static IList<ChannelCoupling> ConvertStringsToChannelCouplings(List<string> couplingStrings)
        {
            var channelCouplings = new List<ChannelCoupling>();
            foreach (var couplingString in couplingStrings)
            {
                ChannelCoupling verticalCoupling;
                switch (couplingString)
                {
                    case "AC":
                        verticalCoupling = ChannelCoupling.AC;
                        break;

                    case "DC":
                        verticalCoupling = ChannelCoupling.DC;
                        break;

                    case "GND":
                        verticalCoupling = ChannelCoupling.Ground;
                        break;

                    default:
                        // Assume AC coupling
                        verticalCoupling = ChannelCoupling.AC;
                        break;
                }

                channelCouplings.Add(verticalCoupling);
            }

            return channelCouplings;
        }

        /// <summary>
        /// Uses the same mapping as the channel version with three filter couplings added;
        /// unmatched strings likewise become AC.
        /// </summary>
        private static IList<TriggerCoupling> ConvertStringsToTriggerCouplings(List<string> couplingStrings)
        {
            var triggerCouplings = new List<TriggerCoupling>();
            foreach (var couplingString in couplingStrings)
            {
                TriggerCoupling triggerCoupling;
                switch (couplingString)
                {
                    case "AC":
                        triggerCoupling = TriggerCoupling.AC;
                        break;

                    case "DC":
                        triggerCoupling = TriggerCoupling.DC;
                        break;

                    case "GND":
                        triggerCoupling = TriggerCoupling.Ground;
                        break;

                    case "HFReject":
                        triggerCoupling = TriggerCoupling.HighFrequencyReject;
                        break;

                    case "LFReject":
                        triggerCoupling = TriggerCoupling.LowFrequencyReject;
                        break;

                    case "ACPlusHFReject":
                        triggerCoupling = TriggerCoupling.ACPlusHighFrequencyReject;
                        break;

                    default:
                        // Assume AC coupling
                        triggerCoupling = TriggerCoupling.AC;
                        break;
                }

                triggerCouplings.Add(triggerCoupling);
            }

            return triggerCouplings;
        }

        /// <summary>
        /// Maps the JSON trigger type names to TriggerType; both "Analog Edge" and any unrecognised
        /// name give SoftwareReferenceEdge.
        /// </summary>
        private static TriggerType ConvertStringToTriggerType(string triggerType)
        {
            switch (triggerType)
            {
                case "Analog Edge":
                    return TriggerType.SoftwareReferenceEdge;

                case "Analog Window":
                    return TriggerType.SoftwareReferenceWindow;

                case "Immediate":
                    return TriggerType.Immediate;

                case "Software":
                    return TriggerType.Software;

                case "Digital Edge":
                    return TriggerType.Digital;

                case "Video":
                    return TriggerType.Video;

                case "Hysteresis":
                    return TriggerType.SoftwareReferenceHysteresis;

                default:
                    return TriggerType.SoftwareReferenceEdge;
            }
        }
    }
}
