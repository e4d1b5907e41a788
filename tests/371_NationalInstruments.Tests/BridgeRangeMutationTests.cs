using System.Xml.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Mutations;
using Xunit;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Tests
{
    /// <summary>
    /// Opening an older file: a bridge channel's range saved in millivolts is rewritten in volts per volt when the
    /// module's datasheet (DAQmxDeviceCaps.json beside the plug-in, test data here) gives bridge ranges in volts
    /// per volt; a module whose ranges are in volts keeps its value.
    /// </summary>
    public class BridgeRangeMutationTests
    {
        private static readonly XNamespace DAQmx = "http://www.ni.com/FlexLogger/DAQmx";

        [Fact]
        public void MillivoltBridgeRangeBecomesVoltsPerVoltOnlyWhereTheDatasheetSaysSo()
        {
            var voltsPerVoltInput = BridgeInput();
            var voltsInput = BridgeInput();
            var root = new XElement("Root", Module(30000, voltsPerVoltInput), Module(30001, voltsInput));

            Assert.True(new MillivoltToVoltBridgeRangeMutation().MutateForward(ref root, out _));

            Assert.Equal("[IRange]-0.002, 0.002, System.Double", voltsPerVoltInput.Attribute("ElectricalRange").Value);
            Assert.Equal("[IRange]-2, 2, System.Double", voltsInput.Attribute("ElectricalRange").Value);
        }

        private static XElement BridgeInput() =>
            new XElement(DAQmx + "DAQmxBridgeInput", new XAttribute("ElectricalRange", "[IRange]-2, 2, System.Double"));

        private static XElement Module(int productIdentifier, XElement input) =>
            new XElement(DAQmx + "ModuleModel", new XAttribute("ProductIdentifier", "[ulong]" + productIdentifier),
                new XElement(DAQmx + "AnalogInputChannel", new XAttribute("Source", "[string]Mod1/ai0"),
                    new XElement(DAQmx + "BridgeSensor", new XAttribute("BridgeConfiguration", "[BridgeConfiguration]FullBridge")),
                    input));
    }
}
