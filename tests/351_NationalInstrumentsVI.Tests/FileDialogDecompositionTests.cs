using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.VI.Dfir;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// The file dialog node's decomposition into the library's dialog call: the handles the routine writes into are
    /// wired in and read out, the strings are inputs only.
    /// </summary>
    public class FileDialogDecompositionTests
    {
        [Fact]
        public void TheDialogCallReadsTheWrittenHandlesBackAndTakesTheStringsAsInputsOnly()
        {
            var node = new FileDialog(DfirRoot.Create().BlockDiagram, NewOrExisting.Existing, FileDialogSelectionMode.File, true);
            node.DoTypePropagationAsync(null, CompileCancellationToken.NonCancellableToken).Wait();
            var diagram = DfirRoot.Create().BlockDiagram;
            node.DecomposeAsync(diagram, new DecompositionTerminalAssociator(node.Terminals), null, CompileCancellationToken.NonCancellableToken).Wait();

            var call = diagram.Nodes.OfType<MethodCall>().Single();
            Assert.NotNull(call.GetTerminal("startPath in"));
            Assert.NotNull(call.GetTerminal("cancelled out"));
            Assert.NotNull(call.GetTerminal("outputPathArray out"));
            Assert.NotNull(call.GetTerminal("defaultNamePStr"));
            Assert.Null(call.GetTerminal("defaultNamePStr out"));
            // The routine's error and the call's own error are merged into the node's error out.
            Assert.Single(diagram.Nodes.OfType<MergeErrorsNode>());
        }
    }
}
