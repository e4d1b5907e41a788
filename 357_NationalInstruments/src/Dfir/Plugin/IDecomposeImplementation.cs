using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.Compiler.SemanticAnalysis;


namespace NationalInstruments.Dfir.Plugin
{
   /// <summary>
   /// An interface implmented on an element within the DecomposeImplementations category of the
   /// Technology Manager (GCat) file.
   /// </summary>
    public interface IDecomposeImplementation
    {
        /// <summary>
        /// Specifies whether or not this plugin wants sync intervals at node boundaries or not.
        /// </summary>
        bool SynchronizeAtNodeBoundaries { get; }

        /// <summary>
        /// This method determines the appropriate step during the compilation at which the decomposition should occur:
        /// Before Semantic Analysis, After Semantic Analysis, or Never
        /// </summary>
        DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo);

        /// <summary>
        /// Asynchronously copies or transforms the DFIR corresponding to a plugin node.
        /// </summary>
        /// <param name="diagram">
        /// The diagram into which the DFIR of this plugin node's implementation should be placed.
        /// </param>
        /// <param name="terminalAssociator">
        /// A terminal associator which holds the relationships between the node's terminals and the DFIR equivalent
        /// elements after being transformed or inlined.
        /// </param>
        /// <param name="targetInfo">An ISemanticAnalysisTargetInfo for the decomposition</param>
        /// <param name="cancellationToken">A token for cancelling the decomposition.</param>
        /// <returns>An asynchronous task, which can be awaited for completion</returns>
        Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken);
    }
}
