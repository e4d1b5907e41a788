using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using Xunit;

namespace NationalInstruments.Compiler.Tests
{
    /// <summary>
    /// Transforms of the optimizing compile on small DFIR graphs: common subexpression elimination merging two equal
    /// nodes, the polymorphic decomposer run more than once, the zero-count guard of a for loop called on its own, and
    /// the out-of-bounds guard of an element read from a fixed-size array.
    /// </summary>
    public class TransformTests
    {
        /// <summary>The semantic analysis pass the polymorphic decomposer reruns after each sweep; counts its runs.</summary>
        private sealed class CountingAnalysis : IDfirTransform
        {
            public int Runs { get; private set; }

            public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken) => Runs++;
        }

        [Fact]
        public void TwoEqualAddsMergeIntoTheFirstEvenWhenOnlyTheSecondFeedsAConsumer()
        {
            var root = DfirRoot.Create();
            var diagram = root.BlockDiagram;
            var value = Constant.Create(diagram, 2.0, SolvaNia.Double);
            var unused = AddPrimitive.Create(diagram);
            var used = AddPrimitive.Create(diagram);
            Wire.Create(diagram, value.OutputTerminal, unused.XTerminal, unused.YTerminal, used.XTerminal, used.YTerminal);
            var negate = NegatePrimitive.Create(diagram);
            Wire.Create(diagram, used.OutputTerminal, negate.InputTerminal);

            new CommonSubexpressionElimination().Execute(root, CompileCancellationToken.NonCancellableToken);

            // The first add survives and takes over the consumer of the one removed.
            var survivor = Assert.Single(diagram.Nodes.OfType<AddPrimitive>());
            Assert.Same(unused, survivor);
            Assert.Same(survivor.OutputTerminal, negate.InputTerminal.GetImmediateSourceTerminal());
        }

        [Fact]
        public async Task ThePolymorphicDecomposerSweepsAgainOnItsSecondRun()
        {
            var analysis = new CountingAnalysis();
            var decomposer = new PolymorphicDecomposerDfirTransform(analysis);

            await decomposer.ExecuteAsync(DfirRoot.Create(), CompileCancellationToken.NonCancellableToken);
            await decomposer.ExecuteAsync(DfirRoot.Create(), CompileCancellationToken.NonCancellableToken);

            // A sweep that decomposes nothing ends the run after one analysis, on each run.
            Assert.Equal(2, analysis.Runs);
        }

        [Fact]
        public void AForLoopHandedStraightToTheZeroCountStepIsGuardedByACaseStructure()
        {
            var root = DfirRoot.Create();
            var count = Constant.Create(root.BlockDiagram, 3, SolvaNia.Int32);
            var loop = ForLoop.Create(root.BlockDiagram);
            Wire.Create(root.BlockDiagram, count.OutputTerminal, loop.LoopMax.OuterTerminal);

            var step = new ForLoopHandleZeroNTransform();
            step.HandleZeroN(loop);
            step.HandleZeroN(loop);

            // The loop runs in the default case of one guarding structure; the second call finds it handled.
            var guard = Assert.IsType<CaseStructure>(loop.ParentStructure);
            Assert.Same(guard.Diagrams[0], loop.ParentDiagram);
            Assert.Single(root.BlockDiagram.Nodes.OfType<CaseStructure>());
        }

        [Fact]
        public void AnElementReadFromAFixedSizeArrayOfNumbersIsGuardedAgainstAnIndexOutOfBounds()
        {
            var root = DfirRoot.Create();
            var diagram = root.BlockDiagram;
            var arrayType = SolvaNia.Double.MakeFixedSizeArray(3);
            var array = Constant.Create(diagram, arrayType.CreateDefaultValue(), arrayType);
            var index = Constant.Create(diagram, 5, SolvaNia.Int32);
            var indexNode = ArrayIndexNode.Create(diagram);
            indexNode.ArrayInTerminal.DataType = arrayType;
            indexNode.GetIndexTerminal(0).DataType = SolvaNia.Int32;
            indexNode.GetElementOutTerminal(0).DataType = SolvaNia.Double;
            Wire.Create(diagram, array.OutputTerminal, indexNode.ArrayInTerminal);
            Wire.Create(diagram, index.OutputTerminal, indexNode.GetIndexTerminal(0));
            var negate = NegatePrimitive.Create(diagram);
            Wire.Create(diagram, indexNode.GetElementOutTerminal(0), negate.InputTerminal);

            new FixedSizedArraysBehaviorEnforcer().Execute(root, CompileCancellationToken.NonCancellableToken);

            // The element now reaches its reader through a structure that gives the default value out of bounds.
            var guard = Assert.Single(diagram.Nodes.OfType<CaseStructure>());
            var tunnel = Assert.IsType<Tunnel>(negate.InputTerminal.GetImmediateSourceTerminal().ParentNode);
            Assert.Same(guard, tunnel.ParentStructure);
        }
    }
}
