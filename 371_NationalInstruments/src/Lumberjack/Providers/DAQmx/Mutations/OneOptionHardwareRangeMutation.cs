/*
 * Resets a channel's ElectricalRange to the default "0, 0, None" when the hardware offers only one
 * range for that channel. It visits every UnidirectionalDAQmxModuleModel with an integer
 * ProductIdentifier and every input channel inside it. A channel is checked only if it has one
 * analog input model and a stored range other than the default. For such a channel it fetches the
 * datasheet for the channel and module. It then calls the range function registered for the analog
 * input's element name. Bridge and strain ranges depend on the sensor's bridge configuration, and
 * current ranges on the shunt resistor location. Other types read a datasheet list directly,
 * unflattened into pairs. The method returns true when any channel was reset.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    internal class OneOptionHardwareRangeMutation : ForwardMutation
    {
        private const string DaqNamespace = "http://www.ni.com/FlexLogger/DAQmx";

        private readonly ICompositionHost _host;

        /// <summary>
        /// The functions are keyed by the analog input's full XName; the lookup in MutateForward
        /// throws KeyNotFoundException for any input type not listed here.
        /// </summary>
        private readonly IDictionary<XName, Func<AnalogInput, XElement, IEnumerable<Range<double>>>> _getSupportedRangesForInput;

        public OneOptionHardwareRangeMutation(ICompositionHost host)
            : base("6.3.0d0", new DateTime(2018, 9, 11))
        {
            _host = host;
            _getSupportedRangesForInput = new Dictionary<XName, Func<AnalogInput, XElement, IEnumerable<Range<double>>>>
            {
                {XName.Get("DAQmxBridgeInput", DaqNamespace), GetSupportedRangesForBridge},
                {XName.Get("DAQmxStrainInput", DaqNamespace), GetSupportedRangesForBridge},
                {XName.Get("DAQmxCurrentInput", DaqNamespace), GetSupportedRangeForCurrent},
                {XName.Get("DAQmxIepeInput", DaqNamespace), (datasheet, element) => { return UnflattenRanges(datasheet.IepeVoltageRanges); }},
                {XName.Get("DAQmxRtdInput", DaqNamespace), (datasheet, element) => { return EnumerableHelper.ToEnumerable(new Range<double>()); }},
                {XName.Get("DAQmxThermocoupleInput", DaqNamespace), (datasheet, element) => { return EnumerableHelper.ToEnumerable(new Range<double>()); }},
                {XName.Get("DAQmxVoltageInput", DaqNamespace), (datasheet, element) => { return UnflattenRanges(datasheet.VoltageRanges); }}
            };
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            var mutationWasDone = false;

            var parsedElementFactory = _host.GetSharedExportedValue<ParsedElementFactory>();
            foreach (var moduleModel in rootElement.Descendants(XName.Get("UnidirectionalDAQmxModuleModel", DaqNamespace)))
            {
                int productIdentifier;
                if (!this.TryGetInteger(moduleModel, "ProductIdentifier", out productIdentifier))
                {
                    continue;
                }

                // Channels are gathered from this module only, so each channel is checked against
                // its own module's datasheet.
                var inputChannels = MutationHelpers.ElementsOfType(
                    moduleModel.Descendants(),
                    typeof(InputChannelModel),
                    parsedElementFactory);
                foreach (var inputChannel in inputChannels)
                {
                    var analogInput = MutationHelpers.ElementsOfType(
                            inputChannel.Descendants(),
                            typeof(AnalogInputModel),
                            parsedElementFactory)
                        .SingleOrDefault();
                    if (analogInput == null)
                    {
                        continue;
                    }

                    string electricalRange;
                    // The text compared next is read using the ValueAndUnit:Range:double tag; the
                    // value written back later includes that tag as a prefix.
                    this.TryGetValueAsString(analogInput, "ElectricalRange", "ValueAndUnit:Range:double", out electricalRange);
                    if (electricalRange.Equals("0, 0, None"))
                    {
                        // This is default value for old logs.
                        continue;
                    }

                    var electricalRangeAttribute = analogInput.Attribute(XName.Get("ElectricalRange"));
                    if (electricalRangeAttribute == null)
                    {
                        continue;
                    }

                    // The datasheet is chosen per channel as well as per module product
                    // identifier.
                    var analogInputDatasheet = this.GetAnalogInputDatasheet(
                        inputChannel, 
                        productIdentifier);
                    var supportedRanges = _getSupportedRangesForInput[analogInput.Name].Invoke(analogInputDatasheet, inputChannel);

                    // Count enumerates the ranges. For example, voltage values {-10, 10, -5, 5}
                    // give two ranges and the channel is left alone, while {-10, 10} gives one
                    // range and the channel is reset. Zero ranges also leave the channel
                    // unchanged.
                    if (supportedRanges.Count() != 1)
                    {
                        continue;
                    }

                    // SetValue overwrites the existing attribute text in place, so the attribute
                    // keeps its position.
                    electricalRangeAttribute.SetValue("[ValueAndUnit:Range:double]0, 0, None");
                    mutationWasDone = true;
                }
            }

            return mutationWasDone;
        }

        /// <summary>
        /// A channel whose bridge configuration cannot be read yields no ranges and is therefore
        /// never reset. If the datasheet says the configuration does not affect the range, the
        /// method uses BridgeRanges, or VoltageRanges when BridgeRanges is empty. Otherwise it
        /// picks the list that matches the configuration name.
        /// </summary>
        private IEnumerable<Range<double>> GetSupportedRangesForBridge(AnalogInput datasheet, XElement channelElement)
        {
            string bridgeConfiguration;
            if (!TryGetBridgeConfiguration(channelElement, out bridgeConfiguration))
            {
                return Enumerable.Empty<Range<double>>();
            }

            // Some Strain/Bridge modules don't support programmable bridge ranges.  The BridgeRanges property is empty, and instead these modules
            // support the ranges specified in [Voltage Ranges]. The BridgeConfigurationAffectsRange property isn't exposed in LabVIEW, so we determine whether
            // the module uses non-programmable ranges if the BridgeRanges property is empty.
            if (!datasheet.BridgeConfigurationAffectsRange && datasheet.BridgeRanges.Any())
            {
                return UnflattenRanges(datasheet.BridgeRanges);
            }

            if (!datasheet.BridgeConfigurationAffectsRange)
            {
                return UnflattenRanges(datasheet.VoltageRanges);
            }

            // These are ordinal, case-sensitive comparisons; any name other than the three listed
            // falls through to an empty result.
            if (bridgeConfiguration.Equals("QuarterBridge"))
            {
                return UnflattenRanges(datasheet.QuarterBridgeRanges);
            }

            if (bridgeConfiguration.Equals("HalfBridge"))
            {
                return UnflattenRanges(datasheet.HalfBridgeRanges);
            }

            if (bridgeConfiguration.Equals("FullBridge"))
            {
                return UnflattenRanges(datasheet.FullBridgeRanges);
            }

            return Enumerable.Empty<Range<double>>();
        }

        private bool TryGetBridgeConfiguration(XElement channel, out string bridgeConfiguration)
        {
            var parsedElementFactory = _host.GetSharedExportedValue<ParsedElementFactory>();
            // SingleOrDefault yields null when the channel has no bridge sensor and throws when it
            // has more than one.
            var bridgeSensorModel = MutationHelpers.ElementsOfType(
                    channel.Descendants(),
                    typeof(BridgeSensorModel),
                    parsedElementFactory)
                .SingleOrDefault();
            if (bridgeSensorModel == null)
            {
                bridgeConfiguration = string.Empty;
                return false;
            }

            // Returns whatever TryGetValueAsString reports for the BridgeConfiguration attribute,
            // read with the BridgeConfiguration tag.
            return this.TryGetValueAsString(bridgeSensorModel, "BridgeConfiguration", "BridgeConfiguration", out bridgeConfiguration);
        }

        /// <summary>
        /// An Internal shunt uses CurrentRanges and an External shunt uses VoltageRanges. A missing
        /// input or any other location yields no ranges, so the channel is not reset.
        /// </summary>
        private IEnumerable<Range<double>> GetSupportedRangeForCurrent(AnalogInput datasheet, XElement channelElement)
        {
            string currentShuntResistorLocation;
            if (!TryGetCurrentShuntResistorLocation(channelElement, out currentShuntResistorLocation))
            {
                return Enumerable.Empty<Range<double>>();
            }

            if (currentShuntResistorLocation.Equals("Internal"))
            {
                return UnflattenRanges(datasheet.CurrentRanges);
            }

            if (currentShuntResistorLocation.Equals("External"))
            {
                return UnflattenRanges(datasheet.VoltageRanges);
            }

            return Enumerable.Empty<Range<double>>();
        }

        private bool TryGetCurrentShuntResistorLocation(XElement channelElement, out string currentShuntLocation)
        {
            // The current input is found by element name in the DAQmx namespace, not through the
            // model-type factory. SingleOrDefault throws if there is more than one.
            var analogInput = channelElement
                .Descendants(XName.Get("DAQmxCurrentInput", DaqNamespace))
                .SingleOrDefault();
            if (analogInput == null)
            {
                currentShuntLocation = string.Empty;
                return false;
            }

            return this.TryGetValueAsString(analogInput, "ShuntResistorLocation", "CurrentShuntResistorLocation", out currentShuntLocation);
        }

        /// <summary>
        /// Consecutive values are paired as minimum and maximum, so [a, b, c, d] becomes Range(a,
        /// b) and Range(c, d). An empty list gives no ranges, and an odd-length list throws
        /// ArgumentOutOfRangeException on its last element.
        /// </summary>
        internal static IList<Range<double>> UnflattenRanges(IEnumerable<double> flattenedRangeList)
        {
            var rangeValueList = flattenedRangeList.ToList();
            var rangeList = new List<Range<double>>();
            for (var i = 0; i < rangeValueList.Count; i += 2)
            {
                rangeList.Add(new Range<double>(rangeValueList[i], rangeValueList[i + 1]));
            }

            return rangeList;
        }
    }
}
