using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.NativeTarget.VI.Dfir;
using Xunit;

namespace NationalInstruments.NativeTarget.VI.Tests
{
    /// <summary>
    /// A VI interop node that calls a VI of a VI server application: after semantic analysis it becomes a case structure
    /// that opens the VI's strict reference once (kept in a feedback node), and a call by reference of the VI's connector
    /// pane that takes the node's parameter wires.
    /// </summary>
    public class VIInteropDecompositionTests
    {
        private static CommonPluginNodeTerminalInfo Info(string name, Direction direction, ValriTor type) =>
            new CommonPluginNodeTerminalInfo { Name = name, Direction = direction, DataType = type };

        [Fact]
        public void AVIServerInteropNodeBecomesACallByReferenceOfAReferenceOpenedOnce()
        {
            var pane = SolvaNia.Factory.DefineFunction("Add");
            pane.IsStatic = true;
            pane.DefineParameter(PFTypes.Int32, "x", NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed);
            pane.DefineParameter(PFTypes.Int32, "y", NIParameterPassingRule.NotAllowed, NIParameterPassingRule.Optional);
            var paneType = pane.CreateType();
            var root = DfirRoot.Create();
            var diagram = root.BlockDiagram;
            var node = VIInteropNode.CreateVIInteropNodeForVIServerApplication(diagram, new PluginNodeTerminalInfo(new List<CommonPluginNodeTerminalInfo>
            {
                Info("error in", Direction.Input, PFTypes.Error),
                Info("error out", Direction.Output, PFTypes.Error),
                Info("x", Direction.Input, PFTypes.Int32),
                Info("y", Direction.Output, PFTypes.Int32),
            }), paneType, "Add.vi", "localhost", 3363);
            var x = Constant.Create(diagram, 2, PFTypes.Int32);
            WiringHelpers.WireTogether(x.OutputTerminal, node.GetTerminalByName("x"), SourceModelIdSource.TakeFromSink);
            node.DoTypePropagationAsync(node, null, CompileCancellationToken.NonCancellableToken).Wait();
            Assert.Empty(node.GetDfirMessages());
            Assert.Empty(node.Terminals.SelectMany(t => t.GetDfirMessages()));

            // Only the interop node: the plug-in primitives it becomes are the native target's own (written as primitives).
            var step = new PluginNodeDecompositionStep(new RefToSessionDecompositionTests.TestTarget());
            step.DecomposeAsync(new CompoundDecomposition(DecomposeStrategy.AfterSemanticAnalysis, step), node, CompileCancellationToken.NonCancellableToken).Wait();

            Assert.DoesNotContain(node, diagram.Nodes);
            var inner = diagram.Nodes.OfType<Frame>().Single().Diagram;
            var call = inner.Nodes.OfType<CallByReferenceNode>().Single();
            var caseStructure = inner.Nodes.OfType<CaseStructure>().Single();
            Assert.Same(caseStructure, Assert.IsAssignableFrom<Tunnel>(call.ReferenceInTerminal.GetImmediateSourceTerminal().ParentNode).ParentStructure);
            Assert.True(call.GetTerminalByName("x").IsConnected);
            Assert.Single(inner.Nodes.OfType<FeedbackInputNode>());
        }
    }
}
