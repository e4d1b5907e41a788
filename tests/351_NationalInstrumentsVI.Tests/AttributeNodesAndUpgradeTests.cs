/*
 * Puts variant and waveform attribute nodes into a freshly created VI and checks their terminals
 * after a change. It also runs two file upgrade mutations directly on small XML trees. AddToVI is
 * the shared setup: it builds a host for the node's type, a VI and its source file, and makes the
 * edits in one top-level transaction. The mutation tests skip the model and read back the XML
 * elements and attributes they expect to be rewritten.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.SourceModel.Mutation;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// 351's variant and waveform attribute nodes in a VI, and two of its file upgrade steps (Build Array's attributes,
    /// the index of event added to the event common data cluster).
    /// </summary>
    public class AttributeNodesAndUpgradeTests
    {
        /// <summary>
        /// Adding the node and applying the change happen in the same user transaction, so the
        /// change runs on a node that is already in the diagram.
        /// </summary>
        private static void AddToVI(Node node, Action change)
        {
            var host = VirtualInstrumentPersistenceTests.CreateHost(node.GetType());
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                vi.BlockDiagram.AddNode(node);
                change();
            });
        }

        [Fact]
        public void AGetAllAttributesNodeSwitchedBackToTheIconViewLaysOutItsSixTerminals()
        {
            var node = GetVariantAttribute.Create(ElementCreateInfo.ForNew);
            AddToVI(node, () =>
            {
                // Getting all attributes is switched on first, so the later return to the icon
                // view has to lay out that node's six terminals.
                node.GetAllAttributes = true;
                node.Template = ViewElementTemplate.ListView;
                node.Template = ViewElementTemplate.IconView;
                // The template hint makes the node rebuild its terminal layout for the icon view
                // it now has.
                node.EnsureView(EnsureViewHints.Template);
            });

            Assert.Equal(new SMPoint(0, 5), node.VariantInTerminal.Hotspot);
        }

        [Fact]
        public void ADigitalWaveformTypeGivesTheDuplicateWaveformOutputThatType()
        {
            var node = GetWaveformAttribute.Create(ElementCreateInfo.ForNew);
            // Setting the input type must carry over to the duplicate waveform output.
            AddToVI(node, () => node.WaveformDataType = SolvaNia.DigitalWaveform);

            Assert.Equal(SolvaNia.DigitalWaveform, node.WaveformOutTerminal.DataType);
        }

        [Fact]
        public void ABuildArrayWithOnlyConcatenateInputsIsReportedAsChanged()
        {
            // The element has only the old ConcatenateInputs attribute and no
            // ConcatenateInputsIsRequested.
            var root = XElement.Parse("<SourceFile><BuildArray xmlns=\"http://www.ni.com/LabVIEW.VI\" ConcatenateInputs=\"true\" /></SourceFile>");

            bool mutated = new BuildArrayCanToggleMutation("1.0.0.0", DateTime.MinValue).MutateForward(ref root, out _);

            Assert.True(mutated);
            // The mutation copies the value into ConcatenateInputsIsRequested, and reports a
            // change because it rewrote the tree.
            Assert.Equal("true", root.Elements().Single().Attribute("ConcatenateInputsIsRequested")?.Value);
        }

        [Fact]
        public void TheIndexRowIsPlacedAndWrittenInInvariantFormOnACommaDecimalMachine()
        {
            XNamespace panel = "http://www.ni.com/PanelCommon";
            XNamespace controls = "http://www.ni.com/Controls.LabVIEW.Design";
            // Label rows go in the panel namespace and numeric rows in the controls namespace, and
            // each gets a Top attribute with the float type tag.
            XElement Row(XNamespace ns, string name, string value, string top) =>
                new XElement(ns + (ns == panel ? "Label" : "NumericText"), new XAttribute(name, value), new XAttribute("Top", "[float]" + top));
            // The three label rows and three numeric rows sit 20 apart at tops 0.5, 20.5 and 40.5,
            // and the cluster is 80.5 high.
            var cluster = new XElement(panel + "Cluster", new XAttribute("Height", "[float]80.5"),
                Row(panel, "Text", "[string]Source", "0.5"), Row(panel, "Text", "[string]Type", "20.5"), Row(panel, "Text", "[string]Time", "40.5"),
                Row(controls, "ValueType", "Int32", "0.5"), Row(controls, "ValueType", "UInt32", "20.5"), Row(controls, "ValueType", "UInt32", "40.5"));
            var root = new XElement("SourceFile", cluster);
            var culture = Thread.CurrentThread.CurrentCulture;
            // German culture uses a decimal comma, so any parsing or writing done in the current
            // culture would show up in the asserted text.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                new AddIndexOfEventToEventCommonDataMutation(new Version(1, 0), DateTime.MinValue).MutateForward(ref root, out _);
            }
            finally
            {
                // The thread's culture is restored even if the mutation throws, so later tests on
                // this thread are unaffected.
                Thread.CurrentThread.CurrentCulture = culture;
            }

            // The added index row goes one step of 20 below the last row, 40.5 + 20 = 60.5,
            // written with a decimal point.
            Assert.Equal("[float]60.5", cluster.Elements(controls + "NumericText").Last().Attribute("Top").Value);
            // The cluster grows by the same 20, from 80.5 to 100.5.
            Assert.Equal("[float]100.5", cluster.Attribute("Height").Value);
        }
    }
}
