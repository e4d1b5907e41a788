/*
 * Holds a stub semantic-analysis target that other decomposition tests also use, and a test that
 * decomposes a Refnum to Session node after semantic analysis. The node is built from four named
 * terminals, and only its session input is wired, to a UInt32 constant. After type propagation,
 * the plugin node decomposition step replaces it. The test then expects one frame on the block
 * diagram holding the legacy primitive and a flat sequence frame whose tunnel feeds the
 * primitive's terminal 3. It also expects an Error constant feeding terminal 2 in place of the
 * unwired error input.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.NativeTarget.VI.Dfir;
using Xunit;

namespace NationalInstruments.NativeTarget.VI.Tests
{
    /// <summary>
    /// Refnum to Session after semantic analysis: the node becomes the refnum-to-session primitive behind a flat
    /// sequence frame that passes the refnum through (the whole inlined in a frame); an unwired error in gets a no-error constant of its own.
    /// </summary>
    public class RefToSessionDecompositionTests
    {
        /// <summary>
        /// Answers the target questions with fixed values: default numeric types and compiled names
        /// come back unchanged, there are no reserved property names, node checks finish at once,
        /// recursion and debugging are off, property nodes may have error terminals, and there is
        /// no type serializer.
        /// </summary>
        internal sealed class TestTarget : ISemanticAnalysisTargetInfo
        {
            public string TargetKind => "Test";
            public ValriTor GetDefaultNumericType(Terminal terminal, ValriTor defaultType) => defaultType;
            public string ConvertToValidCompiledName(string name) => name;
            public IEnumerable<string> GetReservedPropertyNames() => Enumerable.Empty<string>();
            public Task TargetCheckNodeAsync(Node targetDfirNode) => Task.CompletedTask;
            public bool IsRecursionSupported() => false;
            /// <summary>
            /// Copy comparisons go to the standard CompareDataTypes rule, so type conversions are
            /// judged as usual.
            /// </summary>
            public CopyCompareResult CompareTypesForCopy(ValriTor sourceType, ValriTor destinationType) =>
                CompareDataTypes.CompareTypesForCopy(sourceType, destinationType);
            public bool SupportsErrorTerminalsOnPropertyNode => true;
            public bool SupportsDebugging => false;
            public int MaximumInferredFixedSizeArraySize => 64;
            public ITargetTypeSerializer TargetTypeSerializer => null;
        }

        private static CommonPluginNodeTerminalInfo Info(string name, Direction direction, ValriTor type) =>
            new CommonPluginNodeTerminalInfo { Name = name, Direction = direction, DataType = type };

        [Fact]
        public void ARefToSessionNodeWithErrorInUnwiredBecomesThePrimitiveFedByANoErrorConstant()
        {
            var root = DfirRoot.Create();
            var diagram = root.BlockDiagram;
            // The terminal names come from RefToSessionNode's own constants, so the node and its
            // decomposition can find each terminal by name; the session goes in as UInt32 and out
            // as UInt64.
            var node = new RefToSessionNode(diagram, new PluginNodeTerminalInfo(new List<CommonPluginNodeTerminalInfo>
            {
                Info(RefToSessionNode.SessionInTermName, Direction.Input, PFTypes.UInt32),
                Info(RefToSessionNode.ErrorInTermName, Direction.Input, PFTypes.Error),
                Info(RefToSessionNode.SessionOutTermName, Direction.Output, PFTypes.UInt64),
                Info(RefToSessionNode.ErrorOutTermName, Direction.Output, PFTypes.Error),
            }));
            var refnum = Constant.Create(diagram, 0u, PFTypes.UInt32);
            WiringHelpers.WireTogether(refnum.OutputTerminal, node.GetTerminalByName(RefToSessionNode.SessionInTermName), SourceModelIdSource.TakeFromSink);
            // Propagation runs first, so the node is typed when the after-semantic-analysis step
            // reaches it.
            node.DoTypePropagationAsync(node, null, CompileCancellationToken.NonCancellableToken).Wait();

            // The step runs through a CompoundDecomposition over the whole root, not on the node
            // alone.
            new CompoundDecomposition(DecomposeStrategy.AfterSemanticAnalysis, new PluginNodeDecompositionStep(new TestTarget()))
                .ExecuteAsync(root, CompileCancellationToken.NonCancellableToken).Wait();

            Assert.DoesNotContain(node, diagram.Nodes);
            var inner = diagram.Nodes.OfType<Frame>().Single().Diagram;
            var primitive = inner.Nodes.OfType<NationalInstruments.NativeTarget.Compiler.Dfir.LegacyPrimitive>().Single();
            var frame = inner.Nodes.OfType<FlatSequenceFrame>().Single();
            // Terminal 3 of the primitive draws its value through a tunnel whose structure is the
            // flat sequence frame.
            Assert.Same(frame, Assert.IsType<Tunnel>(primitive.Terminals[3].GetImmediateSourceTerminal().ParentNode).ParentStructure);
            // Error in was left unwired, so terminal 2 is fed by an Error constant made for it.
            var noError = Assert.IsType<Constant>(primitive.Terminals[2].GetImmediateSourceTerminal().ParentNode);
            Assert.Equal(PFTypes.Error, noError.DataType);
        }
    }
}
