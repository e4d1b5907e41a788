using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Mutation.Legacy;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework
{
    /// <summary>
    /// File upgrades that rewrite terminal ids and clock names, and the next free number of a name.
    /// </summary>
    public class Share2Tests
    {
        private static readonly XNamespace Vi = "http://www.ni.com/LabVIEW.VI";
        private static readonly XNamespace Framework = "http://www.ni.com/PlatformFramework";
        private static readonly XNamespace MocCommon = "http://www.ni.com/MocCommon";

        [Fact]
        public void ChainedTerminalRenamesMoveEachWireJointOnceAndReportTheChange()
        {
            var renames = new Dictionary<string, IEnumerable<TerminalRenameMutationInfo>>
            {
                ["Lib:Call"] = new[] { new TerminalRenameMutationInfo("a", "b"), new TerminalRenameMutationInfo("b", "c") },
            };
            var mutation = new VirtualInstrumentTerminalIdMutation(renames, new Version(1, 0), new DateTime(2020, 1, 1), MutationAttributes.Forward);
            var root = new XElement("SourceFile",
                new XElement(Vi + "BlockDiagram",
                    new XElement(MocCommon + "MethodCall", new XAttribute("Id", "n1"), new XAttribute("Target", "Lib:Call"),
                        new XElement(Framework + "Terminal", new XAttribute("Id", "a")),
                        new XElement(Framework + "Terminal", new XAttribute("Id", "b"))),
                    new XElement(Framework + "Wire", new XAttribute("Joints", "N(n1:a)|N(n9:x)")),
                    new XElement(Framework + "Wire", new XAttribute("Joints", "N(n1:b)|N(n9:y)"))));

            Assert.True(mutation.MutateForward(ref root, out _));

            Assert.Equal(new[] { "b", "c" }, root.Descendants(Framework + "Terminal").Select(t => (string)t.Attribute("Id")));
            Assert.Equal(new[] { "N(n1:b)|N(n9:x)", "N(n1:c)|N(n9:y)" }, root.Descendants(Framework + "Wire").Select(w => (string)w.Attribute("Joints")));

            // Terminals alone (no wire) are a change too.
            var terminalsOnly = new XElement("SourceFile",
                new XElement(Vi + "BlockDiagram",
                    new XElement(MocCommon + "MethodCall", new XAttribute("Id", "n1"), new XAttribute("Target", "Lib:Call"),
                        new XElement(Framework + "Terminal", new XAttribute("Id", "a")))));
            Assert.True(mutation.MutateForward(ref terminalsOnly, out _));
            Assert.Equal("b", (string)terminalsOnly.Descendants(Framework + "Terminal").Single().Attribute("Id"));
        }

        [Fact]
        public void TheClockRenameRewritesTheProcessEntryWhereverItStandsInTheReverseMap()
        {
            // The step is internal; the release 4 legacy steps create it as the file load does.
            var steps = typeof(LegacyMutation).Assembly.GetType("NationalInstruments.SourceModel.Mutation.Legacy.R4LegacyMutations")
                .GetProperty("All").GetValue(null);
            var mutation = ((IEnumerable<LegacyMutation>)steps).Single();

            // The map's writer separates entries with ", " and ends without a comma, so the renamed entry may be the last.
            var last = Diagram("T:/Other:2, /ChinchClk:1", "T:2:/Other, 1:/ChinchClk");
            Assert.True(mutation.Mutate(ref last, ".lvproject", new Dictionary<string, Version>()));
            Assert.Equal("T:/Other:2, /BusClk:1", (string)last.Attribute("Map"));
            Assert.Equal("T:2:/Other, 1:/BusClk", (string)last.Attribute("ReverseMap"));

            var first = Diagram("T:/ChinchClk:1, /Other:2", "T:1:/ChinchClk, 2:/Other");
            Assert.True(mutation.Mutate(ref first, ".lvproject", new Dictionary<string, Version>()));
            Assert.Equal("T:1:/BusClk, 2:/Other", (string)first.Attribute("ReverseMap"));
        }

        [Fact]
        public void TheNextUniqueNumberCountsNamesThatDifferOnlyInCase()
        {
            Assert.Equal(4, UniqueNameHelpers.GetNextUniqueValue(new[] { "Node", "node_3", "Other_7" }, "Node"));
        }

        private static XElement Diagram(string map, string reverseMap)
        {
            return new XElement("InstanceMapping", new XAttribute("Map", map), new XAttribute("ReverseMap", reverseMap),
                new XElement("Target", new XAttribute("Name", "USRP X310; 294xR; 295xR"),
                    new XElement("Process", new XAttribute("Name", "ChinchClk"), new XAttribute("Id", "1"))));
        }
    }
}
