/*
 * Each test builds a small XML tree by hand, runs one mutation's MutateForward on it passed by
 * ref, and checks which attributes were added, changed, moved or removed. Several tests then run
 * the mutation a second time to see it report no change, or call MutateBackward to see it throw.
 * The trees mix elements in the design namespace, the panel namespace and no namespace, so each
 * test shows which elements a mutation touches and which it passes over.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // The forward mutations that bring panels saved by older versions up to date.
    public class MutationTests
    {
        /// <summary>
        /// The namespace the button, array viewer and path selector elements are placed in.
        /// </summary>
        private static readonly XNamespace Design = "http://www.ni.com/Controls.LabVIEW.Design";

        [Fact]
        public void StopButtonsGetARedFalseForegroundAndOtherButtonsAreLeft()
        {
            // Three buttons: Stop with an existing FalseForeground, OK, and one with no BaseName.
            var root = new XElement("Panel",
                new XElement(Design + "Button", new XAttribute("BaseName", "[string]Stop"), new XAttribute("FalseForeground", "[SMColor]#ff00ff00")),
                new XElement(Design + "Button", new XAttribute("BaseName", "[string]OK")),
                new XElement(Design + "Button"));
            var mutation = new AddFalseForegroundPropertyToStopButtonMutation("4.0", DateTime.Today);

            // It returns true because the Stop button was changed, and it reports no added
            // versions.
            Assert.True(mutation.MutateForward(ref root, out IDictionary<string, Version> added));

            Assert.Null(added);
            var buttons = root.Elements().ToList();
            // The Stop button's existing FalseForeground is overwritten, not kept.
            Assert.Equal("[SMColor]#ffff0000", (string)buttons[0].Attribute("FalseForeground"));
            Assert.Null(buttons[1].Attribute("FalseForeground"));
            Assert.Null(buttons[2].Attribute("FalseForeground"));
        }

        [Fact]
        public void PanelWithoutStopButtonsIsNotChanged()
        {
            // A BaseName of "Stop " with a trailing space is not treated as a Stop button, so
            // MutateForward returns false.
            var root = new XElement("Panel", new XElement(Design + "Button", new XAttribute("BaseName", "[string]Stop ")));
            var mutation = new AddFalseForegroundPropertyToStopButtonMutation("4.0", DateTime.Today);

            Assert.False(mutation.MutateForward(ref root, out _));
        }

        [Fact]
        public void TabControlPassesItsTabIndexToTheControlsInEveryPanelOfItsItems()
        {
            // The tab control's name is passed to the mutation, and only elements with that name
            // are acted on.
            XName tabControl = XName.Get("TabControl", "http://www.ni.com/PanelCommon");
            // The first tab control has TabIndex 7 and two panels; the second tab control has no
            // TabIndex.
            var root = new XElement("Panel",
                new XElement(tabControl, new XAttribute("TabIndex", "7"),
                    new XElement("TabControlPanel", new XElement("Button")), new XElement("TabControlPanel", new XElement("Numeric"))),
                new XElement(tabControl, new XElement("TabControlPanel", new XElement("Button"))));
            var mutation = new AddTabIndexForChildrenOfTabControlMutation(tabControl, new Version(4, 5), DateTime.Today, default(MutationAttributes));

            Assert.True(mutation.MutateForward(ref root, out _));

            var controls = root.Elements().ToList();
            // The panels themselves get no TabIndex; each control one level below a panel gets 7.
            Assert.All(controls[0].Elements(), panel => Assert.Null(panel.Attribute("TabIndex")));
            Assert.All(controls[0].Elements().Elements(), child => Assert.Equal("7", (string)child.Attribute("TabIndex")));
            // A tab control without a TabIndex passes nothing down.
            Assert.Null(controls[1].Elements().Single().Element("Button").Attribute("TabIndex"));
            Assert.Throws<NotSupportedException>(() => mutation.MutateBackward(ref root, out _));
        }

        [Fact]
        public void AClusterPassesItsTabIndexToItsChildrenAndATabItemToTheChildrenOfItsGrid()
        {
            XNamespace panel = "http://www.ni.com/PanelCommon";
            var root = new XElement("Panel",
                new XElement(panel + "Cluster", new XAttribute("TabIndex", "3"), new XElement("Button"), new XElement("Numeric")),
                new XElement(panel + "Cluster", new XElement("Button")),
                new XElement(panel + "TabItem", new XAttribute("TabIndex", "5"),
                    new XElement("Grid", new XElement("Button"), new XElement("Numeric"))));
            // Two mutations, one for clusters and one for tab items, run one after the other on
            // the same tree.
            var clusters = new AddTabIndexPropertyMutation(panel + "Cluster", new Version(4, 7), DateTime.Today, MutationAttributes.Forward);
            var tabItems = new AddTabIndexForChildrenOfTabItemMutation(panel + "TabItem", new Version(4, 7), DateTime.Today, MutationAttributes.Forward);

            Assert.True(clusters.MutateForward(ref root, out _));
            Assert.True(tabItems.MutateForward(ref root, out _));

            var elements = root.Elements().ToList();
            // Both children of the first cluster get that cluster's 3, and the cluster without a
            // TabIndex passes nothing on.
            Assert.All(elements[0].Elements(), child => Assert.Equal("3", (string)child.Attribute("TabIndex")));
            Assert.Null(elements[1].Element("Button").Attribute("TabIndex"));
            // For a tab item, the index skips the Grid and goes to the Grid's children.
            var grid = elements[2].Element("Grid");
            Assert.Null(grid.Attribute("TabIndex"));
            Assert.All(grid.Elements(), child => Assert.Equal("5", (string)child.Attribute("TabIndex")));
        }

        [Fact]
        public void ArrayViewersFixedSizeIsRetaggedAsAnElementIndexOnceAndOtherValuesAreLeft()
        {
            XNamespace panel = "http://www.ni.com/PanelCommon";
            // The viewers are: one with [int]5 in the panel namespace, one already retagged, one
            // with no FixedSize, and one in the design namespace.
            var root = new XElement("Panel",
                new XElement(panel + "ArrayViewer", new XAttribute("FixedSize", "[int]5")),
                new XElement(panel + "ArrayViewer", new XAttribute("FixedSize", "[ArrayElementIndex]3")),
                new XElement(panel + "ArrayViewer"),
                new XElement(Design + "ArrayViewer", new XAttribute("FixedSize", "[int]7")));
            var mutation = new ArrayFixedSizeMutation(new Version(4, 6), DateTime.Today, MutationAttributes.Forward);

            Assert.True(mutation.MutateForward(ref root, out _));

            var viewers = root.Elements().ToList();
            // The [int] tag becomes [ArrayElementIndex] and the value is kept, so 5 stays 5.
            Assert.Equal("[ArrayElementIndex]5", (string)viewers[0].Attribute("FixedSize"));
            // An already retagged value is left alone, so the tag is never doubled.
            Assert.Equal("[ArrayElementIndex]3", (string)viewers[1].Attribute("FixedSize"));
            // The design-namespace viewer is untouched; only ArrayViewer in the panel namespace is
            // mutated.
            Assert.Equal("[int]7", (string)viewers[3].Attribute("FixedSize"));
            // With no [int] value left, a second run returns false.
            Assert.False(mutation.MutateForward(ref root, out _));
        }

        [Fact]
        public void PathSelectorsInArrayViewersLoseTheirPathAndOthersKeepIt()
        {
            XNamespace panel = "http://www.ni.com/PanelCommon";
            // One path selector sits inside a panel ArrayViewer and one directly under the root.
            var root = new XElement("Panel",
                new XElement(panel + "ArrayViewer",
                    new XElement(Design + "PathSelector", new XAttribute("Path", "[string]C:\\a"))),
                new XElement(Design + "PathSelector", new XAttribute("Path", "[string]C:\\b")));
            var mutation = new RemovePathAttributeInPathSelectorArrayMutation();

            Assert.True(mutation.MutateForward(ref root, out _));

            // Only the path selector inside the viewer loses its Path.
            Assert.Null(root.Element(panel + "ArrayViewer").Element(Design + "PathSelector").Attribute("Path"));
            Assert.NotNull(root.Element(Design + "PathSelector").Attribute("Path"));
            // A second run finds nothing more to remove, and the backward direction throws.
            Assert.False(mutation.MutateForward(ref root, out _));
            Assert.Throws<NotSupportedException>(() => mutation.MutateBackward(ref root, out _));
        }
    }
}
