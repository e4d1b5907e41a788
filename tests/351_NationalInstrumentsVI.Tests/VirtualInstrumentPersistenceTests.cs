using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// A VI made through its model: a while loop on the block diagram, two increments in the loop and a wire between them;
    /// saved and read back through the source file parser.
    /// </summary>
    public class VirtualInstrumentPersistenceTests
    {
        [Fact]
        public void AVIWithALoopAPrimitiveAndAWireIsSavedAndReadBack()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost), typeof(VirtualInstrument), typeof(BlockDiagram), typeof(WhileLoop), typeof(LoopDiagram), typeof(LoopIteration), typeof(LoopCondition), typeof(Increment),
                typeof(ManhattanWire), typeof(WireTerminal), typeof(WireJoint)));
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            var loop = WhileLoop.Create(ElementCreateInfo.ForNew);
            var first = Increment.Create(ElementCreateInfo.ForNew);
            var second = Increment.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                vi.BlockDiagram.AddNode(loop);
                var loopDiagram = loop.NestedDiagram;
                loopDiagram.AddNode(first);
                loopDiagram.AddNode(second);
                loopDiagram.WireBetween(first.OutputTerminal, second.InputTerminal);
            });

            var stream = new MemoryStream();
            new UniversalGenerator().WriteSourceFile(file, stream);
            stream.Position = 0;
            var loaded = new SourceFile(host, null);
            using (loaded.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                new SourceFileParser(host, stream, "Loop.gvi", false).ParseSourceFile(loaded, out _);
            }

            var loadedLoop = Assert.Single(Assert.IsType<VirtualInstrument>(loaded.MainDefinition).BlockDiagram.Nodes.OfType<WhileLoop>());
            Assert.NotNull(loadedLoop.LoopCondition);
            var increments = loadedLoop.NestedDiagram.Nodes.OfType<Increment>().ToArray();
            Assert.Equal(2, increments.Length);
            Assert.Same(increments[1].InputTerminal, increments[0].OutputTerminal.GetOppositeTerminal());
        }
    }
}
