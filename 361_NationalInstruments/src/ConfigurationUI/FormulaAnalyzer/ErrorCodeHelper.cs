namespace NationalInstruments.ConfigurationUI.FormulaAnalyzer
{
    /// <summary>
    /// Contains constants for grouping error codes.
    /// </summary>
    public static class ErrorCodeHelper
    {
        /// <summary>
        /// Starting value for lexer errors
        /// </summary>
        internal const int ErrorLexerStart = 1;

        /// <summary>
        /// Starting value for parser errors
        /// </summary>
        internal const int ErrorParserStart = 10;

        /// <summary>
        /// Starting value for semantic errors
        /// </summary>
        internal const int ErrorSemanticStart = 100;

        /// <summary>
        /// Starting value for custom formula errors
        /// </summary>
        public const int ErrorFormulaCustomStart = 200;

        /// <summary>
        /// Starting value for warnings
        /// </summary>
        internal const int WarningStart = 300;


        /// <summary>
        /// Helper method that determines if the error code
        /// is actually an error rather than a warning.
        /// </summary>
        /// <param name="errorCode">Code of error</param>
        public static bool IsError(int errorCode)
        {
            // Positive codes below the warning start count as errors; zero, negative codes and
            // codes of 300 or more do not.
            return errorCode > 0 && errorCode < WarningStart;
        }

        /// <summary>
        /// Helper method that will determine the error type from the error code.
        /// </summary>
        /// <param name="errorCode">Code of error.</param>
        public static ErrorKind GetErrorKind(this int errorCode)
        {
            if (errorCode == 0)
            {
                return ErrorKind.NoError;
            }
            // The ranges are half-open: lexer 1..9, parser 10..99, semantic 100..199, custom
            // 200..299.
            if (errorCode >= ErrorLexerStart && errorCode < ErrorParserStart)
            {
                return ErrorKind.LexerError;
            }

            if (errorCode >= ErrorParserStart && errorCode < ErrorSemanticStart)
            {
                return ErrorKind.ParserError;
            }

            if (errorCode >= ErrorSemanticStart && errorCode < ErrorFormulaCustomStart)
            {
                return ErrorKind.SemanticError;
            }
            if (errorCode >= ErrorFormulaCustomStart && errorCode < WarningStart)
            {
                return ErrorKind.FormulaCustomError;
            }
           
            // Everything else maps to Warning, including 300 and above and any negative code.
            return ErrorKind.Warning;
        }
    }
}
