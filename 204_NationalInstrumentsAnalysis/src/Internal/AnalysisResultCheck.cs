namespace NationalInstruments.Analysis.Internal
{
    /// <summary>
    /// Intended to check the return value from a most calls into Analysis
    /// </summary>
    internal sealed class AnalysisResultCheck
    {
        private AnalysisResultCheck()
        {
        }

        /// <summary>
        /// Checks the passed in error code
        /// </summary>
        /// <param name="errorCode">The error code</param>
        public static void ValidateAnalysisResult(int errorCode)
        {
            // Negative codes are errors and throw. Positive codes are warnings and let execution
            // go on. Zero means success and does nothing.
            if (errorCode < 0)
            {
                throw ExceptionBuilder.AnalysisError(errorCode);
            }
            else if (errorCode > 0)
            {
                AnalysisWarning.RaiseWarning(errorCode);
            }
        }
    }
}
