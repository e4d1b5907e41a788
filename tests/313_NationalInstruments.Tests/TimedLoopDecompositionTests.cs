using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.NativeTarget.Compiler.Transforms;
using Xunit;

namespace NationalInstruments.NativeTarget.Compiler.Tests
{
    /// <summary>
    /// The native compile's timed loop decomposition: a timed loop becomes a native timed loop with ears, its contents moved
    /// in, its built-in border nodes replaced by the ears' private-data property nodes; the loop's error is read on the right
    /// and handled by an automatic error handler.
    /// </summary>
    public class TimedLoopDecompositionTests
    {
        [Fact]
        public void ATimedLoopBecomesANativeTimedLoopWithEarsAndItsContents()
        {
            var root = DfirRoot.Create();
            var timedLoop = TimedLoop.Create(root.BlockDiagram, LoopConditionType.StopIfTrue);
            var inner = Constant.Create(timedLoop.Diagrams[0], 1, NationalInstruments.DataTypes.SolvaNia.Int32);

            new TimedLoopDecomposition().ExecuteAsync(root, CompileCancellationToken.NonCancellableToken).Wait();

            Assert.DoesNotContain(timedLoop, root.BlockDiagram.Nodes);
            var nativeLoop = root.BlockDiagram.Nodes.OfType<NativeTimedLoop>().Single();
            Assert.Contains(inner, nativeLoop.Diagrams[0].Nodes);
            Assert.Empty(nativeLoop.BorderNodes.Where(node => node is TimingSourceBorderNode || node is TimingErrorBorderNode || node is ExecutionSystemBorderNode));
            // No configuration is wired: the left ear takes the defaults constant directly.
            Assert.IsType<Constant>(nativeLoop.LeftEar.GetOuterTerminal(0).GetImmediateSourceTerminal().ParentNode);
            var rightRead = (PropertyNode)nativeLoop.RightEar.GetOuterTerminal(0).GetImmediateSinkTerminals().Single().ParentNode;
            Assert.IsType<AutomaticErrorHandlerNode>(rightRead.PropertyItems.Single().Terminal.GetImmediateSinkTerminals().Single().ParentNode);
        }
    }
}
