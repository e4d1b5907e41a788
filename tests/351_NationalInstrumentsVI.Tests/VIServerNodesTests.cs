/*
 * Builds RunVI, AbortVI, SetMenuItemInfo and GetImage model nodes to DFIR through the waveform
 * tests' BuildToDfir helper, then checks the builder's map from each model node and terminal to
 * its DFIR counterpart. Run and abort are also written to a stream and parsed back, using a host
 * that adds their types to the persistence tests' base parts. The abort and get image DFIR nodes
 * are decomposed onto a fresh diagram, and the tests count the method calls, error merges, casts
 * and constants that decomposition leaves there. Decomposition is awaited with Wait and a
 * non-cancellable token, so each test runs synchronously.
 */
using System.IO;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.SourceModel;
using Xunit;
using MethodCall = NationalInstruments.Dfir.MethodCall;
using SMElementCreateInfo = NationalInstruments.SourceModel.ElementCreateInfo;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// The VI server nodes (run, abort), the set menu item info node and the control's get image node on a VI's block diagram:
    /// built to DFIR as their compiler nodes, shown through the VI server view model provider, and decomposed into their runtime calls.
    /// </summary>
    public class VIServerNodesTests
    {
        [Fact]
        public void RunAndAbortVIAreBuiltToDfirAndGetTheirViewModels()
        {
            var run = RunVI.Create(SMElementCreateInfo.ForNew);
            var abort = AbortVI.Create(SMElementCreateInfo.ForNew);
            // Both nodes go on one block diagram, so a single builder's map answers for each of
            // them.
            var builder = WaveformNodesDfirTests.BuildToDfir(run, abort);

            Assert.IsType<RunVINode>(builder.Map.GetDfirNode(run));
            var abortNode = Assert.IsType<AbortVINode>(builder.Map.GetDfirNode(abort));
            Assert.Same(builder.GraphRoot.BlockDiagram, abortNode.ParentDiagram);
            Assert.Same(abortNode.ReferenceInTerminal, builder.Map.GetDfirTerminal(abort.ReferenceInTerminal));
            Assert.Same(abortNode.ErrorOutTerminal, builder.Map.GetDfirTerminal(abort.ErrorOutTerminal));

            var provider = new VIServerViewModelProvider();
            Assert.IsType<RunVIViewModel>(provider.CreateViewModel(run));
            Assert.IsType<AbortVIViewModel>(provider.CreateViewModel(abort));
        }

        [Fact]
        public void RunAndAbortVIAreSavedAndReadBack()
        {
            // The two node types are added to the base catalog so that reading the file back can
            // create them again.
            var host = VirtualInstrumentPersistenceTests.CreateHost(typeof(RunVI), typeof(AbortVI));
            var vi = VirtualInstrument.Create(new SMElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                vi.BlockDiagram.AddNode(RunVI.Create(SMElementCreateInfo.ForNew));
                vi.BlockDiagram.AddNode(AbortVI.Create(SMElementCreateInfo.ForNew));
            });

            var stream = new MemoryStream();
            new UniversalGenerator().WriteSourceFile(file, stream);
            // The stream is rewound to its start so the parser reads what the generator just
            // wrote.
            stream.Position = 0;
            var loaded = new SourceFile(host, null);
            // Recording is turned off while parsing, so the load is not kept as a transaction on
            // the loaded file.
            using (loaded.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                new SourceFileParser(host, stream, "Server.gvi", false).ParseSourceFile(loaded, out _);
            }

            var nodes = Assert.IsType<VirtualInstrument>(loaded.MainDefinition).BlockDiagram.Nodes.ToList();
            Assert.Single(nodes.OfType<RunVI>());
            // A single AbortVI that comes back with four terminals shows that its terminals were
            // restored along with the node.
            Assert.Equal(4, Assert.Single(nodes.OfType<AbortVI>()).Terminals.Count());
        }

        [Fact]
        public void AbortVIDecomposesIntoTheAbortCallAndCastsTheReferenceOutOnlyWhenItIsWired()
        {
            // The node is made on one root's diagram and decomposed into a second, empty one, so
            // the counts below see only what decomposition added.
            var node = AbortVINode.Create(DfirRoot.Create().BlockDiagram);
            var diagram = DfirRoot.Create().BlockDiagram;
            node.DecomposeAsync(diagram, new DecompositionTerminalAssociator(node.Terminals), null, CompileCancellationToken.NonCancellableToken).Wait();

            // Single fails if decomposition made no method call or more than one. The call's
            // terminal is then looked up by its name.
            var call = diagram.Nodes.OfType<MethodCall>().Single();
            Assert.NotNull(call.GetTerminal("vi reference in"));
            // The call's own error and the routine's error are merged into the node's error out.
            Assert.Single(diagram.Nodes.OfType<MergeErrorsNode>());
            // Only the reference in is cast to the routine's number; reference out is unwired.
            Assert.Single(diagram.Nodes.OfType<TypeCastPrimitive>());
        }

        [Fact]
        public void SetMenuItemInfoIsBuiltToDfirWithItsInputsInTheModelsOrder()
        {
            var setInfo = SetMenuItemInfo.Create(SMElementCreateInfo.ForNew);
            var builder = WaveformNodesDfirTests.BuildToDfir(setInfo);
            var node = Assert.IsType<SetMenuItemInfoNode>(builder.Map.GetDfirNode(setInfo));

            // The DFIR node carries nine terminals. The item tag, checked and shortcut terminals
            // are matched one by one to their model terminals through the map.
            Assert.Equal(9, node.Terminals.Count);
            Assert.Same(node.ItemTagTerminal, builder.Map.GetDfirTerminal(setInfo.ItemTagTerminal));
            Assert.Same(node.IsCheckedTerminal, builder.Map.GetDfirTerminal(setInfo.IsCheckedTerminal));
            Assert.Same(node.ShortcutTerminal, builder.Map.GetDfirTerminal(setInfo.ShortcutTerminal));
            Assert.Equal(MenuItemInfoNodeBase.TerminalType, node.ShortcutTerminal.DataType);
        }

        [Fact]
        public void GetImageIsBuiltToDfirAndCallsTheControlsGetImageWithTheDefaultBackground()
        {
            var getImage = GetImage.Create(SMElementCreateInfo.ForNew);
            var builder = WaveformNodesDfirTests.BuildToDfir(getImage);
            var node = Assert.IsType<GetImageNode>(builder.Map.GetDfirNode(getImage));
            Assert.Same(node.ImageDataTerminal, builder.Map.GetDfirTerminal(getImage.ImageDataTerminal));

            var diagram = DfirRoot.Create().BlockDiagram;
            // Decomposing onto an empty diagram lets the counts see only the call and the constant
            // this node adds.
            node.DecomposeAsync(diagram, new DecompositionTerminalAssociator(node.Terminals), null, CompileCancellationToken.NonCancellableToken).Wait();
            Assert.Single(diagram.Nodes.OfType<MethodCall>());
            // The unwired background color is fed the node's default color.
            var color = Assert.Single(diagram.Nodes.OfType<Constant>());
            Assert.Equal(GetImageNode.DefaultBackgroundColor, color.Value);
        }
    }
}
