/*
 * Runs every mutation of ConfigurationBasedSoftwareNamespaceSchema forward over hand-built XML
 * screens and checks the upgraded result. The checks cover renamed chart and axis elements,
 * rewritten adjusters, renamed enum-valued attributes, dropped defaults and a control moved into
 * the schema's namespace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace NationalInstruments.CBSCommon.Tests
{
    /// <summary>
    /// Documents of an older version are upgraded on load by the mutations of the configuration-based software's
    /// namespace schema, applied in the order the schema gives them.
    /// </summary>
    public class MutationTests
    {
        private static readonly XNamespace _ns = ConfigurationBasedSoftwareNamespaceSchema.ParsableNamespaceName;

        /// <summary>
        /// Mutations run in the order the schema lists them, each on the result of the one before.
        /// The root is passed by ref because a mutation may replace the element, and the namespaces
        /// it reports adding are ignored.
        /// </summary>
        private static XElement Upgrade(XElement root)
        {
            foreach (var mutation in new ConfigurationBasedSoftwareNamespaceSchema().Mutations)
            {
                IDictionary<string, Version> addedNamespaces;
                mutation.MutateForward(ref root, out addedNamespaces);
            }
            return root;
        }

        [Fact]
        public void AnOldScreenIsUpgradedByTheSchemasMutationsInOrder()
        {
            // The screen mixes elements for several mutations, so a single pass covers them
            // together.
            var root = Upgrade(new XElement(_ns + "Screen",
                new XElement(_ns + "HmiChart", new XAttribute("HistoryLength", "1000"),
                    new XElement(_ns + "HmiChartAxis", new XAttribute("Orientation", "[SMOrientation]Horizontal"), new XAttribute("Adjuster", "[RangeAdjuster]None")),
                    new XElement(_ns + "HmiChartAxis", new XAttribute("Adjuster", "[RangeAdjuster]FitLoosely"))),
                new XElement(_ns + "ChannelLED", new XAttribute("LEDBehavior", "[LedBehaviorState]On")),
                new XElement(_ns + "ChannelNumericText", new XAttribute("RadixBase", "[RadixBase]Decimal"), new XAttribute("ValueFormatter", "[string]LV%g")),
                new XElement(XName.Get("LVHyperlinkControl", "http://www.ni.com/Controls.LabVIEW.Design"))));

            // The chart becomes a long-history graph, and then, being held (no horizontal adjuster), its axes get the
            // graph's defaults.
            var graph = root.Element(_ns + "LongHistoryGraph");
            Assert.NotNull(graph);
            Assert.Null(graph.Attribute("HistoryLength"));
            // The axes are renamed to LongHistoryLengthGraphAxis, and their None and FitLoosely
            // adjusters become ContinuousChart and GrowLoosely.
            Assert.Equal(new[] { "[RangeAdjuster]ContinuousChart", "[RangeAdjuster]GrowLoosely" },
                graph.Elements(_ns + "LongHistoryLengthGraphAxis").Select(axis => axis.Attribute("Adjuster").Value).ToArray());

            var led = root.Element(_ns + "ChannelLED");
            Assert.Null(led.Attribute("LEDBehavior"));
            // Both the attribute name and its value's type prefix change, while the On state is
            // kept.
            Assert.Equal("[BooleanRangeBehaviorState]On", led.Attribute("BooleanRangeBehavior").Value);
            // A decimal radix that was not shown is dropped.
            Assert.Null(root.Element(_ns + "ChannelNumericText").Attribute("RadixBase"));
            // The hyperlink control from the LabVIEW design namespace comes out in the schema
            // namespace with the Hmi prefix.
            Assert.NotNull(root.Element(_ns + "HmiHyperlinkControl"));
        }

        [Fact]
        public void AGraphThatWasNotHeldKeepsItsAxes()
        {
            var root = Upgrade(new XElement(_ns + "Screen",
                new XElement(_ns + "FFTGraph",
                    new XElement(_ns + "FFTGraphAxis", new XAttribute("Orientation", "[SMOrientation]Horizontal"), new XAttribute("Adjuster", "[RangeAdjuster]FitLoosely")))));

            // With a FitLoosely horizontal axis the graph was not held, so its adjuster is left as
            // it was.
            Assert.Equal("[RangeAdjuster]FitLoosely", root.Descendants(_ns + "FFTGraphAxis").Single().Attribute("Adjuster").Value);
        }
    }
}
