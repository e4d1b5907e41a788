using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Mutations;
using Xunit;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Tests
{
    /// <summary>
    /// Opening an older file still works where a channel's alias holds an XML special character, a FieldDAQ chassis has a
    /// product identifier the label map lacks, or a module names no chassis.
    /// </summary>
    public class Issue105MutationTests
    {
        private static readonly XNamespace DAQmx = "http://www.ni.com/FlexLogger/DAQmx";
        private static readonly XNamespace Core = "http://www.ni.com/Lumberjack.Core";

        [Fact]
        public void UnscaledOutputKeepsAnAliasWithAnAmpersand()
        {
            var channel = new XElement(DAQmx + "AnalogInputChannel", new XAttribute("Alias", "[string]Pump & Valve"),
                new XAttribute("Category", "[string]Out"), new XAttribute("SampleRate", "[double]10"), new XAttribute("Source", "[string]Mod1/ai0"));
            var root = new XElement("Root", new XElement(DAQmx + "ModuleModel", channel));

            Assert.True(new ChannelAdapterMutation().MutateForward(ref root, out _));

            Assert.Equal("[string]Pump & Valve_Unscaled", (string)channel.Parent.Element(DAQmx + "UnscaledChannelOutputInfo").Attribute("Alias"));
        }

        [Fact]
        public void FieldDaqChassisWithAnUnmappedProductIsLeftUnlabeled()
        {
            var chassis = new XElement(Core + "ChassisModel", new XAttribute("StyleProviderId", "[string]FieldDAQDeviceDisplayStrategyProvider"),
                new XAttribute("ProductIdentifier", "[ulong]12345"));
            var root = new XElement("Root", chassis);

            new HardwareDisplayStrategyMutation().MutateForward(ref root, out _);

            Assert.Null(chassis.Attribute("DeviceLabel"));
        }

        [Fact]
        public void ModuleWithoutAChassisDoesNotStopTheOthersMoving()
        {
            var root = new XElement("Root", new XElement(Core + "ChannelSpecification"), new XElement(DAQmx + "DAQmxProcessingElement"),
                new XElement(DAQmx + "ModuleModel"), new XElement(DAQmx + "ModuleModel", new XAttribute("Chassis", "[string]Chassis1")));

            Assert.True(new ChassisModelMutation().MutateForward(ref root, out _));

            Assert.Single(root.Descendants(DAQmx + "DAQmxModuleModel"));
        }
    }
}
