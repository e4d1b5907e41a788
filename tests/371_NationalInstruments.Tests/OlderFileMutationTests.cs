/*
 * Builds small XML trees in the shape of an older file and runs one forward mutation on each
 * through MutateForward, passing the root by reference. It then checks the elements and attributes
 * the mutation left behind. Attribute values carry a bracketed type tag before their text, such as
 * "[string]" or "[double]", and the assertions compare the whole tagged value. The tests keep
 * references to inner elements built before the run and read the results through them. Each check
 * therefore relies on the mutation editing those elements in place or placing new ones beside
 * them.
 */
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Mutations;
using Xunit;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Tests
{
    /// <summary>
    /// Opening an older file still works where a channel's alias holds an XML special character, a chassis has a product
    /// identifier the label map lacks, or a module names no chassis; the chassis timing models take the top-level model's
    /// settings even where a chassis has no model of that level or already holds one of the settings.
    /// </summary>
    public class OlderFileMutationTests
    {
        /// <summary>
        /// Element names are joined to these two XML namespaces with the + operator, and the
        /// assertions look the results up in the same namespaces.
        /// </summary>
        private static readonly XNamespace DAQmx = "http://www.ni.com/FlexLogger/DAQmx";
        private static readonly XNamespace Core = "http://www.ni.com/Lumberjack.Core";

        [Fact]
        public void UnscaledOutputKeepsAnAliasWithAnAmpersand()
        {
            // The alias holds a raw ampersand. XAttribute keeps the plain text and escapes it only
            // when written out, so the expected alias is the unescaped text.
            var channel = new XElement(DAQmx + "AnalogInputChannel", new XAttribute("Alias", "[string]Pump & Valve"),
                new XAttribute("Category", "[string]Out"), new XAttribute("SampleRate", "[double]10"), new XAttribute("Source", "[string]Mod1/ai0"));
            var root = new XElement("Root", new XElement(DAQmx + "ModuleModel", channel));

            // The test needs MutateForward to report true for this tree.
            Assert.True(new ChannelAdapterMutation().MutateForward(ref root, out _));

            // The new output info is looked for among the children of the channel's parent after
            // the run. The suffix goes after the whole tagged text, ampersand included.
            Assert.Equal("[string]Pump & Valve_Unscaled", (string)channel.Parent.Element(DAQmx + "UnscaledChannelOutputInfo").Attribute("Alias"));
        }

        [Fact]
        public void AChassisWithAnUnmappedProductIsLeftUnlabeled()
        {
            var chassis = new XElement(Core + "ChassisModel", new XAttribute("StyleProviderId", "[string]FieldDAQDeviceDisplayStrategyProvider"),
                new XAttribute("ProductIdentifier", "[ulong]12345"));
            var root = new XElement("Root", chassis);

            new HardwareDisplayStrategyMutation().MutateForward(ref root, out _);

            // Only the absence of DeviceLabel is checked. The mutation's return value is not
            // asserted.
            Assert.Null(chassis.Attribute("DeviceLabel"));
        }

        [Fact]
        public void ModuleWithoutAChassisDoesNotStopTheOthersMoving()
        {
            // There are two ModuleModel elements, one with no Chassis attribute and one naming
            // Chassis1. They sit in the same root as a channel specification and a processing
            // element.
            var root = new XElement("Root", new XElement(Core + "ChannelSpecification"), new XElement(DAQmx + "DAQmxProcessingElement"),
                new XElement(DAQmx + "ModuleModel"), new XElement(DAQmx + "ModuleModel", new XAttribute("Chassis", "[string]Chassis1")));

            // The run still reports true even though one module names no chassis.
            Assert.True(new ChassisModelMutation().MutateForward(ref root, out _));

            // Exactly one DAQmxModuleModel appears anywhere in the tree after the run.
            Assert.Single(root.Descendants(DAQmx + "DAQmxModuleModel"));
        }

        [Fact]
        public void ResampledOutputKeepsTheChannelTextAndTaggedCategory()
        {
            // The alias holds both & and <, and the units hold a non-ASCII degree sign, so all of
            // this text must pass through unchanged.
            var scaledOutput = new XElement(DAQmx + "ScaledChannelOutputInfo", new XAttribute("Alias", "[string]Flow & <Temp>"),
                new XAttribute("Category", "[string]Temp"), new XAttribute("Source", "[string]Mod1/ai0"), new XAttribute("Units", "[string]°C"));
            var adapter = new XElement(DAQmx + "ChannelAdapter", scaledOutput);
            // The module is tagged with the OnDemand sample rate level. The scaled output sits
            // inside a ChannelAdapter held in a variable so the result can be read from it.
            var root = new XElement("Root", new XElement(DAQmx + "UnidirectionalDAQmxModuleModel",
                new XAttribute("SampleRateLevel", "[SampleRateLevel]OnDemand"), adapter));

            Assert.True(new ResamplerOutputMutation().MutateForward(ref root, out _));

            // The resampled info is expected as a direct child of the adapter that held the scaled
            // output.
            var resampled = adapter.Element(DAQmx + "ResampledChannelOutputInfo");
            Assert.Equal("[string]Flow & <Temp>_Resampled", (string)resampled.Attribute("Alias"));
            // The category is copied with its type tag unchanged and is not suffixed as the alias
            // is.
            Assert.Equal("[string]Temp", (string)resampled.Attribute("Category"));
        }

        [Fact]
        public void ChassisTimingModelsTakeTheMissingSettings()
        {
            // The top-level Slow model carries the rate 10 and the units Hertz.
            var sampleTiming = new XElement(DAQmx + "SampleTiming", new XAttribute("Id", "1"), new XAttribute("Level", "[SampleRateLevel]Slow"),
                new XAttribute("Rate", "[double]10"), new XAttribute("Units", "[Unit]Hertz"));
            // This chassis has only a Fast model, id 2, with no rate or units.
            var otherLevelChassis = new XElement(DAQmx + "DAQmxChassisModelProxy", new XElement(DAQmx + "ChassisSampleTimingModel",
                new XAttribute("Id", "2"), new XAttribute("Level", "[SampleRateLevel]Fast")));
            // This chassis has a Slow model, id 3, with its own rate of 20 and no Units attribute.
            var chassisModel = new XElement(DAQmx + "ChassisSampleTimingModel", new XAttribute("Id", "3"),
                new XAttribute("Level", "[SampleRateLevel]Slow"), new XAttribute("Rate", "[double]20"));
            var root = new XElement("Root", new XElement(DAQmx + "DAQmxProcessingElement", sampleTiming, otherLevelChassis,
                new XElement(DAQmx + "DAQmxChassisModelProxy", chassisModel)));

            Assert.True(new TimingOwnerMutation().MutateForward(ref root, out _));

            // Single runs over every ChassisTimingOwner. Exactly one model ends up under any of
            // them, so the Fast id-2 model is not among them.
            var moved = root.Descendants(DAQmx + "ChassisTimingOwner").Elements(DAQmx + "ChassisSampleTimingModel").Single();
            Assert.Equal("3", (string)moved.Attribute("Id"));
            // Worked: the id-3 model keeps its own rate of 20 over the top level's 10.
            Assert.Equal("[double]20", (string)moved.Attribute("Rate"));
            // The Units attribute it lacked is taken from the top-level model, Hertz.
            Assert.Equal("[Unit]Hertz", (string)moved.Attribute("Units"));
            // The top-level SampleTiming ends up under a TopLevelTimingOwner, and only one does.
            Assert.Single(root.Descendants(DAQmx + "TopLevelTimingOwner").Elements(DAQmx + "SampleTiming"));
        }
    }
}
