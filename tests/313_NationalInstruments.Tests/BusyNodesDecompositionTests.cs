using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.NativeTarget.Compiler.Transforms;
using NationalInstruments.VI.Dfir;
using Xunit;

namespace NationalInstruments.NativeTarget.Compiler.Tests
{
    /// <summary>
    /// The native compile's control-method decomposition of Set Busy with no panel wired: a call of the panel proxy's
    /// SetBusy on the calling VI's panel (this-VI reference, its Panel property), the error passed through the read.
    /// </summary>
    public class BusyNodesDecompositionTests
    {
        [Fact]
        public void ASetBusyNodeWithNoPanelWiredBecomesASetBusyCallOnTheCallingVIsPanel()
        {
            var root = DfirRoot.Create();
            var setBusy = SetBusyNode.Create(root.BlockDiagram);
            // The step is internal to the part; the compile handler lists it among its control-method steps.
            var stepType = typeof(NativeInfiniteWhileLoopDecomposition).Assembly.GetType("NationalInstruments.NativeTarget.Compiler.Transforms.BusyNodesDecompositionStep");
            var step = (IDecompositionStep)System.Activator.CreateInstance(stepType, true);

            new CompoundDecomposition(DecomposeStrategy.BeforeSemanticAnalysis, step).ExecuteAsync(root, CompileCancellationToken.NonCancellableToken).Wait();

            Assert.DoesNotContain(setBusy, root.BlockDiagram.Nodes);
            var nodes = root.BlockDiagram.Nodes.OfType<Frame>().Single().Diagram.Nodes;
            var call = nodes.OfType<MethodCall>().Single();
            var panelRead = nodes.OfType<PropertyNode>().Single();
            Assert.Equal("SetBusy", call.MethodSignature.GetName());
            Assert.Same(nodes.OfType<ThisVIReferenceNode>().Single().ReferenceOutTerminal, panelRead.InstanceInTerminal.GetImmediateSourceTerminal());
            Assert.Same(panelRead, call.Terminals[0].GetImmediateSourceTerminal().ParentNode);
            Assert.Same(panelRead.ErrorOutTerminal, call.Terminals[2].GetImmediateSourceTerminal());
            Assert.Equal(SolvaNia.Error, call.Terminals[3].DataType);
        }
    }
}
