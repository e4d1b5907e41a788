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
        private static readonly XNamespace Design = "http://www.ni.com/Controls.LabVIEW.Design";

        [Fact]
        public void StopButtonsGetARedFalseForegroundAndOtherButtonsAreLeft()
        {
            var root = new XElement("Panel",
                new XElement(Design + "Button", new XAttribute("BaseName", "[string]Stop"), new XAttribute("FalseForeground", "[SMColor]#ff00ff00")),
                new XElement(Design + "Button", new XAttribute("BaseName", "[string]OK")),
                new XElement(Design + "Button"));
            var mutation = new AddFalseForegroundPropertyToStopButtonMutation("4.0", DateTime.Today);

            Assert.True(mutation.MutateForward(ref root, out IDictionary<string, Version> added));

            Assert.Null(added);
            var buttons = root.Elements().ToList();
            Assert.Equal("[SMColor]#ffff0000", (string)buttons[0].Attribute("FalseForeground"));
            Assert.Null(buttons[1].Attribute("FalseForeground"));
            Assert.Null(buttons[2].Attribute("FalseForeground"));
        }

        [Fact]
        public void PanelWithoutStopButtonsIsNotChanged()
        {
            var root = new XElement("Panel", new XElement(Design + "Button", new XAttribute("BaseName", "[string]Stop ")));
            var mutation = new AddFalseForegroundPropertyToStopButtonMutation("4.0", DateTime.Today);

            Assert.False(mutation.MutateForward(ref root, out _));
        }

        [Fact]
        public void TabControlPassesItsTabIndexToEveryPanelOfItsItems()
        {
            XName tabControl = XName.Get("TabControl", "http://www.ni.com/PanelCommon");
            var root = new XElement("Panel",
                new XElement(tabControl, new XAttribute("TabIndex", "7"), new XElement("TabControlPanel"), new XElement("TabControlPanel")),
                new XElement(tabControl, new XElement("TabControlPanel")));
            var mutation = new AddTabIndexForChildrenOfTabControlMutation(tabControl, new Version(4, 5), DateTime.Today, default(MutationAttributes));

            Assert.True(mutation.MutateForward(ref root, out _));

            var controls = root.Elements().ToList();
            Assert.All(controls[0].Elements(), panel => Assert.Equal("7", (string)panel.Attribute("TabIndex")));
            Assert.Null(controls[1].Elements().Single().Attribute("TabIndex"));
            Assert.Throws<NotSupportedException>(() => mutation.MutateBackward(ref root, out _));
        }
    }
}
