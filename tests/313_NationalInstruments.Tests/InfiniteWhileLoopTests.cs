using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Compiler.Transforms;
using Xunit;

namespace NationalInstruments.NativeTarget.Compiler.Tests
{
    /// <summary>
    /// The native compile's decomposition of a while loop that has no condition terminal: it gets one wired to a false
    /// constant, so the loop still runs forever (357's own rule, IsForeverRunning, decides).
    /// </summary>
    public class InfiniteWhileLoopTests
    {
        [Fact]
        public void AWhileLoopWithoutAConditionGetsOneThatKeepsItRunningForever()
        {
            var root = DfirRoot.Create();
            var loop = WhileLoop.Create(root.BlockDiagram);
            Assert.Null(loop.LoopCondition);

            new NativeInfiniteWhileLoopDecomposition().Execute(root, CompileCancellationToken.NonCancellableToken);

            Assert.True(loop.LoopCondition.InputTerminal.IsConnected);
            Assert.True(loop.LoopCondition.IsForeverRunning());
        }
    }
}
