/*
 * Feeds hand-built XElement trees through forward mutations and checks the rewritten attributes,
 * element names and the namespace versions each mutation reports. Each mutation takes the root by
 * ref and returns whether it changed anything, and the out dictionary carries the version of a
 * namespace the change brings in, or null when there is none. The qualified-name tests run the
 * encoding step before the delimiter step, in date order. The clock-rename test loads an internal
 * legacy step by reflection and drives it with a small InstanceMapping element built by Diagram.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Mutation.Legacy;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework
{
    /// <summary>
    /// The platform framework's forward mutations of files saved by older versions: qualified names re-encoded and
    /// re-delimited, elements renamed, terminal ids and clock names rewritten.
    /// </summary>
    public class MutationTests
    {
        /// <summary>
        /// Framework is the namespace the namespace-wide mutations target; Vi and MocCommon name
        /// the block diagram and method call elements the terminal test builds.
        /// </summary>
        private static readonly XNamespace Framework = PlatformFrameworkNamespace.NamespaceName;
        private static readonly XNamespace Vi = "http://www.ni.com/LabVIEW.VI";
        private static readonly XNamespace MocCommon = "http://www.ni.com/MocCommon";

        [Fact]
        public void QualifiedNamePropertiesOfANamespaceAreReencodedThenDelimited()
        {
            // The catalog lists only PaletteContentLeaf, and the test shows its MethodTarget
            // rewritten while ClipboardDataFormat and the leaf in the other namespace are not.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(PaletteContentLeaf)));
            var root = new XElement("Palette",
                new XElement(Framework + "PaletteContentLeaf", new XAttribute("MethodTarget", @"My\ Lib:Add\:One"), new XAttribute("ClipboardDataFormat", "a:b")),
                new XElement(XName.Get("PaletteContentLeaf", "http://other"), new XAttribute("MethodTarget", "x:y")));

            Assert.True(new QualifiedNameEncodingMutation(host, "5.2.0f0", new DateTime(2018, 4, 24), Framework.NamespaceName).MutateForward(ref root, out var added));
            Assert.True(new QualifiedNameDelimiterMutation(host, "5.2.0f0", new DateTime(2018, 4, 25), Framework.NamespaceName).MutateForward(ref root, out _));

            Assert.Null(added);
            var leaf = root.Elements().First();
            // The old form escapes the space and the colon inside an identifier; after both steps
            // the space is plain, the separator becomes "::" and the colon inside Add:One stays
            // escaped, so parsing yields My Lib and Add:One.
            Assert.Equal(@"My Lib::Add\:One", (string)leaf.Attribute("MethodTarget"));
            Assert.Equal(new[] { "My Lib", "Add:One" }, QualifiedName.Parse((string)leaf.Attribute("MethodTarget")).Identifiers);
            Assert.Equal("a:b", (string)leaf.Attribute("ClipboardDataFormat"));
            // The leaf in the other namespace is out of scope, so its single colon stays as
            // written.
            Assert.Equal("x:y", (string)root.Elements().Last().Attribute("MethodTarget"));
        }

        [Fact]
        public void AnAttributeOfNamedElementsKeepsAnAbsoluteRootAndEscapedBackslashes()
        {
            XName target = XName.Get("TypeDefinitionTarget", "http://www.ni.com/PanelCommon");
            // The leading colon marks an absolute name, and the old form's \\ and \: are an
            // escaped backslash and an escaped colon.
            var root = new XElement("Panel", new XElement(target, new XAttribute("TargetName", @":Lib:a\\b\:c"), new XAttribute("LastResolvedName", "x:y")));

            new QualifiedNameEncodingMutation("5.2.0f0", new DateTime(2018, 4, 24), target, "TargetName").MutateForward(ref root, out _);
            new QualifiedNameDelimiterMutation("5.2.0f0", new DateTime(2018, 4, 25), target, "TargetName").MutateForward(ref root, out _);

            var name = QualifiedName.Parse((string)root.Element(target).Attribute("TargetName"));
            Assert.True(name.IsAbsolute);
            // After both steps the name is still absolute, with an empty first identifier, and the
            // third identifier decodes to a\b:c.
            Assert.Equal(new[] { string.Empty, "Lib", @"a\b:c" }, name.Identifiers);
            // This overload names one element and one attribute, so LastResolvedName on the same
            // element is untouched.
            Assert.Equal("x:y", (string)root.Element(target).Attribute("LastResolvedName"));
            // Naming an attribute the element lacks makes the mutation report no change.
            Assert.False(new QualifiedNameEncodingMutation("5.2.0f0", DateTime.Today, target, "Missing").MutateForward(ref root, out _));
        }

        [Fact]
        public void AnElementMovedToAnotherNamespaceReportsThatNamespacesVersion()
        {
            XName old = XName.Get("Guideline", "http://www.ni.com/PanelCommon");
            XName moved = Framework + "Guideline";
            var root = new XElement(old, new XElement("Panel", new XElement(old)));

            // Renaming into another namespace reports that namespace with the given version 4.6,
            // and nested elements with the old name are renamed too, as the last descendant shows.
            Assert.True(new ElementRenameMutation(old, moved, new Version(4, 5), DateTime.Today, MutationAttributes.Forward, new Version(4, 6)).MutateForward(ref root, out var added));

            Assert.Equal(moved, root.Name);
            Assert.Equal(moved, root.Descendants().Last().Name);
            Assert.Equal(new Version(4, 6), added[Framework.NamespaceName]);
            // A rename within one namespace reports no added version, and running it again returns
            // false because no element with the old name remains.
            var sameNamespace = new ElementRenameMutation(moved, Framework + "Guide", new Version(4, 5), DateTime.Today, MutationAttributes.Forward, new Version(4, 6));
            Assert.True(sameNamespace.MutateForward(ref root, out added));
            Assert.Null(added);
            Assert.False(sameNamespace.MutateForward(ref root, out _));
        }

        [Fact]
        public void ChainedTerminalRenamesMoveEachWireJointOnceAndReportTheChange()
        {
            // Both renames belong to the target Lib:Call and chain a to b, then b to c.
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

            // Each terminal and joint moves by exactly one step: a becomes b, not c, and the
            // original b becomes c, so no value runs through the chain twice; joints on n9 keep
            // their ids.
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
            // Single requires the All list to hold exactly one step and fails the test otherwise.
            var mutation = ((IEnumerable<LegacyMutation>)steps).Single();

            // The map's writer separates entries with ", " and ends without a comma, so the renamed entry may be the last.
            var last = Diagram("T:/Other:2, /ChinchClk:1", "T:2:/Other, 1:/ChinchClk");
            Assert.True(mutation.Mutate(ref last, ".lvproject", new Dictionary<string, Version>()));
            Assert.Equal("T:/Other:2, /BusClk:1", (string)last.Attribute("Map"));
            Assert.Equal("T:2:/Other, 1:/BusClk", (string)last.Attribute("ReverseMap"));

            // With the entry first it is followed by the ", " separator, and the rewrite still
            // finds it.
            var first = Diagram("T:/ChinchClk:1, /Other:2", "T:1:/ChinchClk, 2:/Other");
            Assert.True(mutation.Mutate(ref first, ".lvproject", new Dictionary<string, Version>()));
            Assert.Equal("T:1:/BusClk, 2:/Other", (string)first.Attribute("ReverseMap"));
        }

        private static XElement Diagram(string map, string reverseMap)
        {
            // The one target holds a single process, ChinchClk with id 1, which matches the entry
            // both maps refer to.
            return new XElement("InstanceMapping", new XAttribute("Map", map), new XAttribute("ReverseMap", reverseMap),
                new XElement("Target", new XAttribute("Name", "USRP X310; 294xR; 295xR"),
                    new XElement("Process", new XAttribute("Name", "ChinchClk"), new XAttribute("Id", "1"))));
        }
    }
}
