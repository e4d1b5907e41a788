/*
 * Builds a small file tree holding a module with an old channel adapter and two output channels,
 * runs the mutation forward, and checks the rewritten element names and the output info placed
 * beside each channel. A second tree with an empty module checks that the mutation reports false
 * when it has nothing to rewrite.
 */
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Mutations;
using Xunit;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Tests
{
    /// <summary>
    /// Opening an older file: an input channel's adapter takes its new name; an output channel moves into a new output
    /// adapter beside the output's written-value info (alias and category with "_Written", the units kept, no empty
    /// category written).
    /// </summary>
    public class ChannelAdapterMutationTests
    {
        private static readonly XNamespace DAQmx = "http://www.ni.com/FlexLogger/DAQmx";

        [Fact]
        public void OutputChannelsMoveIntoAnAdapterWithTheirWrittenValueInfo()
        {
            var analogOutput = new XElement(DAQmx + "AnalogOutputChannel", new XAttribute("Alias", "[string]Pump"),
                new XAttribute("Category", "[string]Out"), new XAttribute("Source", "[string]Mod2/ao0"), new XAttribute("Units", "[string]V"));
            // The digital output has only an alias, which checks that no Category is written when
            // the channel has none.
            var digitalOutput = new XElement(DAQmx + "DigitalOutputChannel", new XAttribute("Alias", "[string]Valve"));
            var module = new XElement(DAQmx + "ModuleModel", new XElement(DAQmx + "ChannelAdapter"), analogOutput, digitalOutput);
            var root = new XElement("Root", module);

            Assert.True(new InputOutputChannelAdapterMutation().MutateForward(ref root, out _));

            // The old adapter is renamed in place, and each output channel's position is taken by
            // an OutputChannelAdapter holding it, so element order is kept.
            Assert.Equal(new[] { "InputChannelAdapter", "OutputChannelAdapter", "OutputChannelAdapter" }, module.Elements().Select(e => e.Name.LocalName));
            // The original channel element's Parent is now its new adapter, which also holds the
            // output info.
            var analogInfo = analogOutput.Parent.Element(DAQmx + "OutputChannelOutputInfo");
            // "_Written" is appended after the value and keeps the "[string]" type prefix.
            Assert.Equal("[string]Pump_Written", (string)analogInfo.Attribute("Alias"));
            Assert.Equal("[string]Out_Written", (string)analogInfo.Attribute("Category"));
            // Units are copied as they are, without the suffix.
            Assert.Equal("[string]V", (string)analogInfo.Attribute("Units"));
            var digitalInfo = digitalOutput.Parent.Element(DAQmx + "OutputChannelOutputInfo");
            Assert.Equal("[string]Valve_Written", (string)digitalInfo.Attribute("Alias"));
            Assert.Null(digitalInfo.Attribute("Category"));

            var unchanged = new XElement("Root", new XElement(DAQmx + "ModuleModel"));
            // A module with no adapter or output channels leaves the tree unchanged, and the
            // mutation returns false.
            Assert.False(new InputOutputChannelAdapterMutation().MutateForward(ref unchanged, out _));
        }
    }
}
