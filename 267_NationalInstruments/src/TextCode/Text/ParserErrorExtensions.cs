using NationalInstruments.Compiler;
using NationalInstruments.Core;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// Convenience methods available on IParserError instances.
    /// </summary>
    public static class ParserErrorExtensions
    {
        /// <summary>
        /// Is the error fatal?
        /// </summary>
        /// <param name="error">
        /// IParserError to test.
        /// </param>
        /// <returns>
        /// True if the error is fatal.
        /// </returns>
        public static bool IsFatal(this IParserError error)
        {
            // Only ErrorLevel.Error counts as fatal; every other level returns false.
            return error.Level == ErrorLevel.Error;
        }
    }
}
