using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// This class is only used when an eager compile (currently not user initiated) has been dispatched at the same time as a user-initiated compile
    /// of the same node. In this case the user-initiated compile can join onto the eager compile and retrieve the result, or it can cancel the eager
    /// compile and redispatch.
    /// </summary>
    public class EagerCompileInfo
    {
        private CancellationTokenSource<CompileCancellationToken> _cancelTokenSource;

        /// <summary>
        /// Defines constructor to specify whether semantic analysis and/or backend compiles should be done
        /// </summary>
        /// <param name="progressToken"></param>
        /// <param name="buildSpecSource"></param>
        public EagerCompileInfo(ProgressToken progressToken, Envoy buildSpecSource) : this(progressToken, buildSpecSource, false, true) {}

        /// <summary>
        /// Extended constructor to specify whether semantic analysis and/or backend compiles should be done
        /// </summary>
        /// <param name="progressToken"></param>
        /// <param name="buildSpecSource"></param>
        /// <param name="doSemanticAnalysis"></param>
        /// <param name="doBackEndCompile"></param>
        public EagerCompileInfo(ProgressToken progressToken, Envoy buildSpecSource, bool doSemanticAnalysis, bool doBackEndCompile)
        {
            ProgressToken = progressToken;
            BuildSpecSource = buildSpecSource;
            DoSemanticAnalysis = doSemanticAnalysis;
            DoBackEndCompile = doBackEndCompile;

            _cancelTokenSource = CompileCancellationToken.CreateNewSource();
        }

        /// <summary>
        /// Returns the progress token if the work has already been dispatched, null otherwise
        /// </summary>
        public ProgressToken ProgressToken { get; private set; }

        /// <summary>
        /// We keep this reference around so we can source build specifications from it if needed.
        /// </summary>
        public Envoy BuildSpecSource { get; }

        /// <summary>
        /// Defines whether semantic analysis should be done or not
        /// </summary>
        public bool DoSemanticAnalysis { get; }

        /// <summary>
        /// Defines whether the target needs to be compiled to native code or not
        /// </summary>
        public bool DoBackEndCompile { get; }

        /// <summary>
        /// Throws once Cancel has set the source to null, until InitializeTokensForCompile creates
        /// a new one.
        /// </summary>
        internal CompileCancellationToken CancelToken => _cancelTokenSource.Token;

        internal void Cancel()
        {
            // A second Cancel does nothing because the source has already been set to null.
            if (_cancelTokenSource != null)
            {
                _cancelTokenSource.Cancel();
                _cancelTokenSource = null;
            }
        }

        /// <summary>
        /// Fresh tokens, so a new compile can run after an earlier one was canceled; this replaces
        /// the progress token given to the constructor.
        /// </summary>
        internal void InitializeTokensForCompile()
        {
            _cancelTokenSource = CompileCancellationToken.CreateNewSource();
            ProgressToken = new ProgressToken("InitializeTokensForCompile");
        }
    }
}
