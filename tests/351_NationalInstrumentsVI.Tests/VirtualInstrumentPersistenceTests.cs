/*
 * Builds small VIs through the source model inside top-level transactions. Each test then either
 * writes the VI to a stream and parses it back, or visits it with a VIDfirBuilder and checks the
 * DFIR graph and the builder's map from model nodes and terminals to DFIR ones. CreateHost
 * supplies the composition host these tests need, and the other VI test classes share it by
 * passing extra node types through its params. CreateBuilder names the graph root through the
 * builder's root-creation hook. One test runs dead code elimination on the built graph; another
 * grows a node's chunks in a second transaction and counts its terminals.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DfirBuilder;
using NationalInstruments.VI.SourceModel;
using Xunit;
using CompoundArithmeticNode = NationalInstruments.Dfir.CompoundArithmeticNode;
using CompoundArithmeticNodeMode = NationalInstruments.Dfir.CompoundArithmeticNodeMode;
using DfirForLoop = NationalInstruments.Dfir.ForLoop;
using DfirLoopIteration = NationalInstruments.Dfir.LoopIteration;
using DfirWhileLoop = NationalInstruments.Dfir.WhileLoop;
using IncrementPrimitive = NationalInstruments.Dfir.IncrementPrimitive;
using WiringHelpers = NationalInstruments.Dfir.WiringHelpers;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// A VI made through its model: a while loop on the block diagram, two increments in the loop and a wire between them;
    /// saved and read back through the source file parser, and built to DFIR through the VI's DFIR builder and 357's passes.
    /// </summary>
    public class VirtualInstrumentPersistenceTests
    {
        /// <summary>The application's feature set, which the program that loads the model hands in.</summary>
        [Export(typeof(IApplicationFeatureSet))]
        public sealed class TestFeatureSet : ApplicationFeatureSet
        {
            public override string ApplicationNameIdentifier => "Test";
        }

        /// <summary>
        /// The catalog holds the host itself, the feature set and the model types of a VI with a
        /// while loop, increments and wires, twelve types in all. moreParts is appended to them, so
        /// callers name only the extra node types they use.
        /// </summary>
        internal static CompositionHost CreateHost(params System.Type[] moreParts) => CompositionHost.InitializeNew(new TypeCatalog(new[] {
            typeof(CompositionHost), typeof(TestFeatureSet), typeof(VirtualInstrument), typeof(BlockDiagram), typeof(WhileLoop), typeof(LoopDiagram), typeof(LoopIteration), typeof(LoopCondition), typeof(Increment),
            typeof(ManhattanWire), typeof(WireTerminal), typeof(WireJoint) }.Concat(moreParts)));

        /// <summary>A VI with a while loop on its block diagram, two increments in the loop and a wire from the first to the second.</summary>
        private static SourceFile CreateLoopWithTwoWiredIncrements(CompositionHost host, out Increment first, out Increment second)
        {
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            var loop = WhileLoop.Create(ElementCreateInfo.ForNew);
            // Each increment is kept both in a local and in its out parameter, because C# lambdas
            // cannot capture out parameters, and the transaction lambda below needs the
            // increments.
            var firstIncrement = first = Increment.Create(ElementCreateInfo.ForNew);
            var secondIncrement = second = Increment.Create(ElementCreateInfo.ForNew);
            // The loop, both increments and the wire are all made in one top-level user
            // transaction.
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                vi.BlockDiagram.AddNode(loop);
                // The increments go on the loop's nested diagram rather than the block diagram, so
                // they sit inside the loop.
                var loopDiagram = loop.NestedDiagram;
                loopDiagram.AddNode(firstIncrement);
                loopDiagram.AddNode(secondIncrement);
                // The first increment's output is wired to the second's input. The tests find this
                // wire again through GetOppositeTerminal after reading back, or through the DFIR
                // source terminal after building.
                loopDiagram.WireBetween(firstIncrement.OutputTerminal, secondIncrement.InputTerminal);
            });
            return file;
        }

        /// <summary>
        /// Each call makes a fresh builder, so graphs from different tests never share a root or a
        /// map.
        /// </summary>
        private static VIDfirBuilder CreateBuilder() => new VIDfirBuilder(
            CompileCancellationToken.NonCancellableToken,
            // The VI is in no project, so it has no envoy to name the graph by: the builder's root-creation hook names it.
            (_, root) => root.Name = new CompilableDefinitionName(new QualifiedName("Loop.gvi"), CompilableDefinitionName.NoComponent),
            null);

        [Fact]
        public void AVIWithALoopAPrimitiveAndAWireIsSavedAndReadBack()
        {
            var host = CreateHost();
            var file = CreateLoopWithTwoWiredIncrements(host, out _, out _);

            var stream = new MemoryStream();
            new UniversalGenerator().WriteSourceFile(file, stream);
            stream.Position = 0;
            var loaded = new SourceFile(host, null);
            using (loaded.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                new SourceFileParser(host, stream, "Loop.gvi", false).ParseSourceFile(loaded, out _);
            }

            // Single both finds the loop and fails if reading back produced none or several of
            // them. The loaded loop must also still have its condition.
            var loadedLoop = Assert.Single(Assert.IsType<VirtualInstrument>(loaded.MainDefinition).BlockDiagram.Nodes.OfType<WhileLoop>());
            Assert.NotNull(loadedLoop.LoopCondition);
            var increments = loadedLoop.NestedDiagram.Nodes.OfType<Increment>().ToArray();
            Assert.Equal(2, increments.Length);
            // The wire survived the round trip if the first increment's output has the second's
            // input as its opposite end. This assert also relies on the loaded nodes keeping the
            // order in which they were added.
            Assert.Same(increments[1].InputTerminal, increments[0].OutputTerminal.GetOppositeTerminal());
        }

        [Fact]
        public void AVIWithALoopAPrimitiveAndAWireIsBuiltToDfirAndItsUnusedIncrementsAreEliminated()
        {
            var file = CreateLoopWithTwoWiredIncrements(CreateHost(), out var first, out var second);
            var builder = CreateBuilder();
            // Visiting the VI fills both the graph root and the map from model elements to DFIR
            // nodes.
            builder.VisitVirtualInstrument((VirtualInstrument)file.MainDefinition);

            var dfirRoot = builder.GraphRoot;
            var dfirLoop = Assert.Single(dfirRoot.BlockDiagram.Nodes.OfType<DfirWhileLoop>());
            var dfirFirst = Assert.IsType<IncrementPrimitive>(builder.Map.GetDfirNode(first));
            var dfirSecond = Assert.IsType<IncrementPrimitive>(builder.Map.GetDfirNode(second));
            Assert.Same(dfirLoop.Diagram, dfirFirst.ParentDiagram);
            // GetImmediateSourceTerminal follows the wire back from the second increment's input.
            // Finding the first increment's output there shows that the wire was built inside the
            // loop.
            Assert.Same(dfirFirst.OutputTerminal, WiringHelpers.GetImmediateSourceTerminal(dfirSecond.InputTerminal));

            // Nothing reads the second increment's value: dead code elimination takes both increments and their wire out of the loop.
            new DeadCodeElimination().Execute(dfirRoot, CompileCancellationToken.NonCancellableToken);
            Assert.Empty(dfirLoop.Diagram.Nodes.OfType<IncrementPrimitive>());
            // The loop itself survives the pass and is the same object as before it.
            Assert.Same(dfirLoop, Assert.Single(dfirRoot.BlockDiagram.Nodes.OfType<DfirWhileLoop>()));
        }

        [Fact]
        public void AForLoopWithAnAddOfItsIterationIsBuiltToDfirAsALoopAndASum()
        {
            var host = CreateHost();
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            var loop = ForLoop.Create(ElementCreateInfo.ForNew);
            var add = Add.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                vi.BlockDiagram.AddNode(loop);
                loop.NestedDiagram.AddNode(add);
                // The loop iteration output feeds the add's X input, so the DFIR sum's X input has
                // to trace back to a DFIR LoopIteration node.
                loop.NestedDiagram.WireBetween(loop.LoopIteration.OutputTerminal, add.XTerminal);
            });

            var builder = CreateBuilder();
            builder.VisitVirtualInstrument(vi);

            var dfirLoop = Assert.Single(builder.GraphRoot.BlockDiagram.Nodes.OfType<DfirForLoop>());
            var sum = Assert.IsType<CompoundArithmeticNode>(builder.Map.GetDfirNode(add));
            Assert.Equal(CompoundArithmeticNodeMode.Add, sum.Mode);
            // The sum gets one input for each input terminal of the model's add.
            Assert.Equal(add.InputTerminals.Count(), sum.InputTerminals.Count);
            Assert.Same(dfirLoop.Diagram, sum.ParentDiagram);
            var x = builder.Map.GetDfirTerminal(add.XTerminal);
            Assert.Same(sum, x.ParentNode);
            Assert.IsType<DfirLoopIteration>(WiringHelpers.GetImmediateSourceTerminal(x).ParentNode);
        }

        [Fact]
        public void AThisVIReferenceNodeIsBuiltToDfirAsTheReferenceToItsVI()
        {
            var host = CreateHost();
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            var thisVI = ThisVIReference.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () => vi.BlockDiagram.AddNode(thisVI));

            var builder = CreateBuilder();
            builder.VisitVirtualInstrument(vi);

            var node = Assert.IsType<NationalInstruments.VI.Dfir.ThisVIReferenceNode>(builder.Map.GetDfirNode(thisVI));
            Assert.Same(builder.GraphRoot.BlockDiagram, node.ParentDiagram);
            Assert.Same(node.ReferenceOutTerminal, builder.Map.GetDfirTerminal(thisVI.ReferenceOutTerminal));
            // The reference out is typed as the DFIR VI reference type.
            Assert.Equal(NationalInstruments.Dfir.DfirTypes.VIReference, node.ReferenceOutTerminal.DataType);
        }

        [Fact]
        public void APathTypeNodeIsBuiltToDfirWithThePathTypeEnumerationAbsoluteFirst()
        {
            var host = CreateHost();
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            var pathType = PathType.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () => vi.BlockDiagram.AddNode(pathType));

            var builder = CreateBuilder();
            builder.VisitVirtualInstrument(vi);

            var node = Assert.IsType<NationalInstruments.VI.Dfir.PathTypePrimitive>(builder.Map.GetDfirNode(pathType));
            Assert.Same(node.OutputTerminal, builder.Map.GetDfirTerminal(pathType.OutputTerminal));
            // The output type's enumeration names are compared in order, with Absolute before
            // Relative.
            Assert.Equal(new[] { "Absolute", "Relative" }, node.OutputTerminal.DataType.GetEnumerationNames());
        }

        [Fact]
        public void AGetMatrixElementsNodeStartsWithOneChunkAndGrowsByRowColumnAndElement()
        {
            var host = CreateHost();
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            var node = GetMatrixElements.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () => vi.BlockDiagram.AddNode(node));
            // A newly added node has one vertical chunk and two growable inputs. Setting the count
            // to two gives four growable inputs and two growable outputs, which fits two inputs
            // and one output per chunk.
            Assert.Equal(1, node.VerticalChunkCount);
            Assert.Equal(2, node.GrowableInputTerminals.Count());

            // Growing is done in its own user transaction, like the other model changes here.
            file.TransactionManager.TransactTopLevel("Grow", TransactionPurpose.User, () => node.SetVerticalChunkCount(2));

            Assert.Equal(4, node.GrowableInputTerminals.Count());
            Assert.Equal(2, node.GrowableOutputTerminals.Count());
            // After growing, the matrix input is still the first of the inputs, ahead of the chunk
            // inputs.
            Assert.Same(node.MatrixInTerminal, node.InputTerminals.First());
        }
    }
}
