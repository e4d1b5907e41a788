using System.Threading.Tasks;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// This transform class propogates the types after each transform, and then updates the balists and disambiguates them.
    /// </summary>
    /// <seealso cref="NationalInstruments.Dfir.IAsyncDfirTransform" />
    public class TransformSemanticAnalysisPerformingTransform : IAsyncDfirTransform
    {
        private readonly bool _runSanityCheck;
        private readonly string _previousTransformName;

        /// <summary>
        /// Initializes a new instance of the <see cref="TransformSemanticAnalysisPerformingTransform"/> class.
        /// </summary>
        /// <param name="runSanityCheck">if set to <c>true</c> [run sanity check]</param>
        /// <param name="previousTransformName">Previous name of the transform.</param>
        public TransformSemanticAnalysisPerformingTransform(bool runSanityCheck, string previousTransformName)
        {
            _runSanityCheck = runSanityCheck;
            _previousTransformName = previousTransformName;
        }

        /// <summary>
        /// Executes the transform on the provided dataflow graph.
        /// </summary>
        /// <param name="dfirRoot">Dataflow graph on which transform should be performed.</param>
        /// <param name="cancellationToken">Provides ability to abort the transform operation.</param>
        public async Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }

            // Get-or-create, so if the Start transform has not run the token exists but Analyzer
            // is null, and the method then does nothing.
            var analyzerToken = dfirRoot.GetOrCreateNamedSparseAttributeToken<TransformSemanticAnalysisStartTransform.SemanticAnalyzerAttributeValue>(TransformSemanticAnalysisStartTransform.TransformSemanticAnalysisTokenName);
            var analyzer = analyzerToken.GetAttribute(dfirRoot).Analyzer;

            if (analyzer != null)
            {
                // Runs after every transform this one follows, so errors can be tied to the
                // transform named by _previousTransformName.
                await analyzer.SortAndPropagateTypesAfterTransformsAsync();

                if (DfirMessageHelper.CalculateIsBroken(dfirRoot))
                {
                    analyzer.DisableNotificationMarking();
                    string previousTransformName = _previousTransformName;
                    // _previousTransformName names the transform that broke the graph in the
                    // exception message.
                    throw new SemanticAnalysisException(dfirRoot, dfirRoot, DfirMessageHelper.ListAllNodeUserMessages(dfirRoot), "A Dfir transform (" + previousTransformName + ") has introduced errors in the Dfir graph.");
                }

                if (_runSanityCheck)
                {
                    var sanityChecker = new SanityChecker(false);
                    sanityChecker.CheckSanity(dfirRoot);
                }
            }
        }
    }
}
