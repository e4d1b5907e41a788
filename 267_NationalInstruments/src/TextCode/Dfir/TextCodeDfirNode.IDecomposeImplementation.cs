using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;

namespace NationalInstruments.TextCode.Dfir
{
#pragma warning disable DF0002
    public abstract partial class TextCodeDfirNode
    {
        /// <summary>
        /// Called when the node is being decomposed.  This method is called after all parent pasting and type propagation
        /// has been performed at the node level.
        /// </summary>
        /// <param name="diagram">The <see cref="Diagram"/> to decompose on</param>
        /// <param name="terminalAssociator">This contains a map of associations that should be established when copying 
        /// this node onto the target diagram.</param>
        /// <param name="targetInfo">Target information used in determining what components are being decomposed to.</param>
        /// <param name="cancellationToken">A <see cref="CompileCancellationToken"/> which can be used to check for an ongoing
        /// compilation cancellation request.</param>
        public abstract Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken);
    }
}
