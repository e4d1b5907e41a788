/*
 * Collects separate source model checks for VI elements, each test building what it needs on its
 * own. Posers are checked in a validation context, hierarchy ids are built from byte arrays, and
 * an XML tree is fed to the conditional loop tunnel mutation. A VI is saved with
 * UniversalGenerator and parsed back, and a front panel holds a picture control whose name is
 * empty.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.SourceModel.Mutation;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// 351's source model: array index/replace and data value reference posers off their pairs or structures, the palette
    /// hierarchy id's equality, the conditional tunnel upgrade, a measurement file reader's samples to read through save and
    /// load, and finding a control by a blank name.
    /// </summary>
    public class PoserTunnelAndControlLookupTests
    {
        [Fact]
        public void AWriteNodeWithoutItsReadNodeReportsTheMissingNode()
        {
            // The write poser is created alone, with no read poser paired with it.
            var writeNode = ArrayIndexReplaceWritePoser.Create(ElementCreateInfo.ForNew);
            // This check uses the Consistent state, while the read poser test below uses
            // FullVerify.
            var context = new ValidationContext(ValidationState.Consistent);

            writeNode.CheckModel(context);

            // The failure is found by its message text among the context's failures.
            Assert.Contains("no matching write poser", context.Failures);
        }

        [Fact]
        public void AReadNodeWithoutItsWriteNodeReportsTheMissingNode()
        {
            // A read poser created alone and checked under FullVerify.
            var readNode = ArrayIndexReplaceReadPoser.Create(ElementCreateInfo.ForNew);
            var context = new ValidationContext(ValidationState.FullVerify);

            readNode.CheckModel(context);

            Assert.Contains("no matching write poser", context.Failures);
        }

        [Fact]
        public void HierarchyIdsOfDifferentHintBytesAreNotEqual()
        {
            // Each HierarchyId is built from a list of byte arrays.
            var high = new HierarchyId(new[] { new byte[] { 1, 200 } });
            var otherHigh = new HierarchyId(new[] { new byte[] { 1, 201 } });
            // joined holds one three-byte array and split holds two one-byte arrays, so both the
            // bytes and their grouping differ.
            var joined = new HierarchyId(new[] { new byte[] { 1, 59, 2 } });
            var split = new HierarchyId(new[] { new byte[] { 1 }, new byte[] { 2 } });

            // Ids that differ only in their last byte compare unequal.
            Assert.NotEqual(high, otherHigh);
            Assert.NotEqual(joined, split);
        }

        [Fact]
        public void AWritePoserNotYetOnAStructureTakesAViewUpdate()
        {
            // Created with its constructor, so the poser is not on any structure.
            var writePoser = new DataValueReferenceWritePoser();

            // EnsureView runs with the template hint even though no structure exists.
            writePoser.EnsureView(EnsureViewHints.Template);

            // A poser that was never placed in a structure has no structure.
            Assert.Null(writePoser.InPlaceElementStructure);
        }

        [Fact]
        public void TheConditionalTunnelUpgradeRenamesWiresOfTheStoredConditionTerminal()
        {
            // The namespaces that the VI elements and platform elements use in the source file
            // XML.
            XNamespace vi = "http://www.ni.com/LabVIEW.VI";
            XNamespace pf = "http://www.ni.com/PlatformFramework";
            // Joints name terminals in the form N(node:terminal); the two joint pairs are
            // separated by a space, and both touch the tunnel t5.
            var wire = new XElement(pf + "Wire", new XAttribute("Joints", "N(t5:out)|N(a1:x) N(t5:cond)|N(b2:y)"));
            var root = new XElement("SourceFile",
                new XElement(vi + "LoopTunnel", new XAttribute("Id", "t5"), new XAttribute("Terminals", "out, node, cond")),
                wire);

            // MutateForward takes the root by ref and returns whether it changed anything; its
            // second output is discarded.
            bool mutated = new ConditionalLoopTunnelMutation().MutateForward(ref root, out _);

            Assert.True(mutated);
            // The tunnel's out terminal becomes o0 and cond becomes condition, while the ends on
            // nodes a1 and b2 stay as they were.
            Assert.Equal("N(t5:o0)|N(a1:x) N(t5:condition)|N(b2:y)", wire.Attribute("Joints").Value);
        }

        [Fact]
        public void ZeroSamplesToReadIsKeptWhenTheVIIsSavedAndReadBack()
        {
            var host = VirtualInstrumentPersistenceTests.CreateHost(typeof(ReadFromMeasurementFile));
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            var node = ReadFromMeasurementFile.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                vi.BlockDiagram.AddNode(node);
                // Zero is set explicitly, so the round trip has to keep that value.
                node.SamplesToRead = 0;
            });

            // The VI is written into memory and the stream is rewound so the parser reads from the
            // start.
            var stream = new MemoryStream();
            new UniversalGenerator().WriteSourceFile(file, stream);
            stream.Position = 0;
            // A new source file on the same host receives the parsed content.
            var loaded = new SourceFile(host, null);
            // Transaction recording is disabled for the duration of the using block, so the load
            // records no undo entries.
            using (loaded.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                new SourceFileParser(host, stream, "Read.gvi", false).ParseSourceFile(loaded, out _);
            }

            // The main definition must be a VI holding exactly one such node.
            var loadedNode = Assert.Single(Assert.IsType<VirtualInstrument>(loaded.MainDefinition).BlockDiagram.Nodes.OfType<ReadFromMeasurementFile>());
            Assert.Equal(0, loadedNode.SamplesToRead);
        }

        [Fact]
        public void ABlankControlNameFindsNoControlEvenWhenAControlIsUnnamed()
        {
            var vi = VirtualInstrument.Create(new ElementCreateInfo(VirtualInstrumentPersistenceTests.CreateHost(typeof(NativeFrontPanel), typeof(PanelPropertyBindingInfoServiceFactory))));
            var file = SourceFile.Create(vi.Host, vi);
            var picture = PictureControlModel.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Panel", TransactionPurpose.User, () =>
            {
                vi.FrontPanel.AddComponent(picture);
                // A control whose label is not linked to its name may be left unnamed.
                picture.LabelLinked = false;
                // With the label unlinked, the panel control's name is set to the empty string.
                picture.ToPanelControl().Name = string.Empty;
            });
            // Confirms that the name really stayed empty before the search runs.
            Assert.Equal(string.Empty, picture.ToPanelControl().Name);

            // A name made only of spaces finds no control, even though one control's name is
            // empty.
            Assert.Null(vi.FindControl("   "));
        }
    }
}
