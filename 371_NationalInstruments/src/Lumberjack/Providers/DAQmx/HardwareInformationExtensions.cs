/*
 * Extension methods that derive a device's digital line lists, source lists and counter sources
 * from its product identifier. Each digital query gets the device's digital input and output
 * datasheets from the datasheet factory, then applies set operations. Lines in both sets are
 * bidirectional, and lines in only one set are unidirectional. The source variants format each
 * line with the device's user alias. Counter sources are prefixed with the user alias and cut to
 * four on cDAQ devices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.Datasheet;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Core.HardwareTopology;


using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
namespace NationalInstruments.Lumberjack.Providers.DAQmx
{
    internal static class HardwareInformationExtensions
    {
        /// <summary>
        /// Bidirectional digital sources.
        /// </summary>
        public static List<string> GetBidirectionalDigitalSources(this HardwareInformation hardwareInformation)
        {
            return hardwareInformation.GetBidirectionalDigitalLines()
                .Select(line => line.FormatDeviceSpecificSource(hardwareInformation.UserAlias)).ToList();
        }

        /// <summary>
        /// Digital sources on a certain port number.
        /// </summary>
        public static List<string> GetSourcesOnDigitalPort(this HardwareInformation hardwareInformation, int portNumber)
        {
            // The port filter runs on the raw datasheet line names before formatting, so the
            // "portN/" prefix test still applies.
            return hardwareInformation.GetLinesOnDigitalPort(portNumber)
                .Select(line => line.FormatDeviceSpecificSource(hardwareInformation.UserAlias)).ToList();
        }
        
        /// <summary>
        /// Digital channel lines on a certain port number i.e. ["port0/line0", "port0/line1"].
        /// </summary>
        public static List<string> GetLinesOnDigitalPort(this HardwareInformation hardwareInformation, int portNumber)
        {
            // Union yields the output lines first, then input lines not already seen, so a
            // bidirectional line appears only once.
            var (inputs, outputs) = hardwareInformation.GetDigitalLines();

            // The trailing slash stops port 1 from matching port 10: portNumber 1 keeps
            // "port1/line0" but drops "port10/line0".
            return outputs.Union(inputs)
                .Where(line => line.StartsWith($"port{portNumber}/")).ToList();
        }

        /// <summary>
        /// Unidirectional digital Source.
        /// </summary>
        public static List<string> GetUnidirectionalDigitalSources(this HardwareInformation hardwareInformation)
        {
            var (inputs, outputs) = hardwareInformation.GetDigitalLines();

            var allLines = outputs.Union(inputs);
            var bidirectionalLines = outputs.Intersect(inputs);

            // Example: with inputs {a,b} and outputs {b,c}, the union gives b,c,a and the
            // intersection gives b, so the result is c,a before formatting.
            return allLines.Except(bidirectionalLines)
                .Select(line => line.FormatDeviceSpecificSource(hardwareInformation.UserAlias)).ToList();
        }

        public static List<string> GetUnidirectionalDigitalInputLines(this HardwareInformation hardwareInformation)
        {
            var (inputs, outputs) = hardwareInformation.GetDigitalLines();

            // Lines that only the input datasheet lists; Except also drops repeated entries.
            return inputs.Except(outputs).ToList();
        }

        public static List<string> GetUnidirectionalDigitalOutputLines(this HardwareInformation hardwareInformation)
        {
            var (inputs, outputs) = hardwareInformation.GetDigitalLines();

            return outputs.Except(inputs).ToList();
        }

        public static List<string> GetBidirectionalDigitalLines(this HardwareInformation hardwareInformation)
        {
            var (inputs, outputs) = hardwareInformation.GetDigitalLines();

            // Intersect keeps the lines present in both datasheets, in output-list order, without
            // duplicates.
            return outputs.Intersect(inputs).ToList();
        }

        private static (IEnumerable<string> inputLines, IEnumerable<string> outputLines) GetDigitalLines(this HardwareInformation hardwareInformation)
        {
            // The identifier is built only from the product identifier, so the user alias plays no
            // part in the line lists; callers that need sources apply the alias afterwards.
            var id = new HardwareIdentifier((uint)hardwareInformation.ProductIdentifier, string.Empty);
            var inputs = DatasheetFactoryManager.Instance.DatasheetFactory.CreateDigitalInputDatasheet(id);
            var outputs = DatasheetFactoryManager.Instance.DatasheetFactory.CreateDigitalOutputDatasheet(id);

            // Every public digital query calls this method again, so each query builds two new
            // datasheets.
            var supportedInputLines = inputs.GetSupportedPhysicalLines();
            var supportedOutputLines = outputs.GetSupportedPhysicalLines();

            return (supportedInputLines, supportedOutputLines);
        }

        public static ulong GetAccessoryIdentifier(this HardwareInformation hardwareInformation,
            uint connectorNumber)
        {
            // The accessory must belong to this device by user alias and sit in the slot equal to
            // the connector number. The first such entry wins.
            var accessoryInformation = hardwareInformation.Accessories.FirstOrDefault(a => 
                a.AncestorUserAlias.Equals(hardwareInformation.UserAlias) && a.Slot == connectorNumber);
            // When no accessory matches, the result is 0 rather than an exception.
            return accessoryInformation == null ? 0 : accessoryInformation.ProductIdentifier;
        }

        internal static IEnumerable<string> GetLegacyCounterSources(this HardwareInformation hardwareInformation)
        {
            var id = new HardwareIdentifier((uint)hardwareInformation.ProductIdentifier, string.Empty);
            var counters = DatasheetFactoryManager.Instance.DatasheetFactory.CreateCounterInputDatasheet(id);

            // Example: user alias "Dev1" and source "ctr0" give "Dev1/ctr0".
            var legacyCounterSources = counters.GetLegacyCounterSources()
                .Select(source => $"{hardwareInformation.UserAlias}/{source}");

            // Cdaq is special. It has 4 counters, so to avoid customer confusion, we only surface what they can use, rather than the NI-DAQmx representation.
            return hardwareInformation.DeviceFamily == DeviceFamily.Cdaq_Device ?
                legacyCounterSources.Take(4) :
                legacyCounterSources;
        }
    }
}
