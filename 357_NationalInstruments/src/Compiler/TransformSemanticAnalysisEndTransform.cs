using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// The End of Semantic Analysis. This transform class disables the notification marking.
    /// </summary>
    /// <seealso cref="NationalInstruments.Dfir.IDfirTransform" />
    public class TransformSemanticAnalysisEndTransform : IDfirTransform
    {
        /// <summary>
        /// Executes the transform on the provided dataflow graph.
        /// </summary>
        /// <param name="dfirRoot">Dataflow graph on which transform should be performed.</param>
        /// <param name="cancellationToken">Provides ability to abort the transform operation.</param>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }

            var analyzerToken = dfirRoot.GetOrCreateNamedSparseAttributeToken<TransformSemanticAnalysisStartTransform.SemanticAnalyzerAttributeValue>(TransformSemanticAnalysisStartTransform.TransformSemanticAnalysisTokenName);
            // Analyzer is null when the Start transform never ran on this graph; the method then
            // does nothing.
            var analyzer = analyzerToken.GetAttribute(dfirRoot).Analyzer;

            if (analyzer != null)
            {
                analyzer.DisableNotificationMarking();
            }
        }
    }
}
