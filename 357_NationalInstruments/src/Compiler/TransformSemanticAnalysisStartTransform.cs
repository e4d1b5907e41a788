using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// The start of the Semantic Analysis. This transform class does semantic analysis on the analyzer and creates the 
    /// attribute token which stores the analyzer.
    /// </summary>
    /// <seealso cref="NationalInstruments.Dfir.IAsyncDfirTransform" />
    public class TransformSemanticAnalysisStartTransform : IAsyncDfirTransform
    {
        private readonly ISemanticAnalysisTargetInfo _compiler;

        /// <summary>
        /// Initializes a new instance of the <see cref="TransformSemanticAnalysisStartTransform"/> class.
        /// </summary>
        /// <param name="compiler">the compiler.</param>
        /// <param name="host">The host from which to get services given a type.</param>
        public TransformSemanticAnalysisStartTransform(ISemanticAnalysisTargetInfo compiler, ICompositionHost host)
        {
            _compiler = compiler;
        }

        /// <summary>
        /// Name of the attribute token storing the analyzer object.        
        /// </summary>
        public static readonly AttributeDescriptor TransformSemanticAnalysisTokenName = new AttributeDescriptor("NationalInstruments.Compiler.TransformSemanticAnalysisStartTransform.Token", false);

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

            var analyzer = new SemanticAnalyzer(dfirRoot, _compiler, null, null, cancellationToken);
            await analyzer.CheckSemanticsAsync();
            // Marking is turned on only after the initial check, so only changes made by later
            // transforms are marked.
            analyzer.EnableNotificationMarking();

            // The analyzer is stored on the graph so the Performing and End transforms can use the
            // same instance.
            var analyzerToken = dfirRoot.GetOrCreateNamedSparseAttributeToken<SemanticAnalyzerAttributeValue>(TransformSemanticAnalysisTokenName);
            analyzerToken.SetAttribute(dfirRoot, new SemanticAnalyzerAttributeValue
            {
                Analyzer = analyzer
            });

            if (DfirMessageHelper.CalculateIsBroken(dfirRoot))
            {
                // Marking is turned off before throwing so that a broken graph does not leave
                // marking enabled.
                analyzer.DisableNotificationMarking();

                //Should never happen - typecheckers should have stopped the compile already, but in case
                //they faultily assumed that a control connection A -> B implies also a control connection B -> A,
                //which semantic analysis strictly requires and the dataflow compiler does not enforce.
                //Every semantic analysis error should be traceable to a type check error that either existed first
                //or was introduced as a ripple, so if this is hit, a type checker is the root cause.
                throw new SemanticAnalysisException(dfirRoot, dfirRoot, DfirMessageHelper.ListAllNodeUserMessages(dfirRoot), "Somehow a semantically invalid graph got into the NativeTarget compilation.");
            }
        }

        /// <summary>
        /// The Attribute Value stored in the SemanticAnalyzerAttributeToken.
        /// </summary>
        internal struct SemanticAnalyzerAttributeValue
        {
            public SemanticAnalyzer Analyzer { get; set; }
        }
    }
}
