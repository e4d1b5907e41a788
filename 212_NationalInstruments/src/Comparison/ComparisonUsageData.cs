using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;

namespace NationalInstruments.Comparison
{
    // Written new (no part declares it): the usage data the compare application logs through the core event source
    // (CoreEventSource.LogUsage, as 191's loggers do): its start from the command line (the names of the arguments only,
    // lower-cased, never their values), each comparison of two files (the kind of the compared definitions), and each
    // report generated.

    /// <summary>Logs the usage of the compare application.</summary>
    internal static class ComparisonUsageData
    {
        private const string CompareToolLaunchedKey = "COMPARE_TOOL_LAUNCHED";
        private const string TwoFilesComparedKey = "COMPARE_TWO_FILES_COMPARED";
        private const string ReportGeneratedKey = "COMPARE_REPORT_GENERATED";

        /// <summary>Logs the compare application's start from a command line.</summary>
        /// <param name="arguments">The command line's arguments.</param>
        internal static void LogCompareToolLaunched(CommandLineArguments arguments)
        {
            var argumentNames = arguments?.Select(keyAndValue => keyAndValue.Key.ToLowerInvariant()).ToArray() ?? new string[0];
            CoreEventSource.Log.LogUsage(CompareToolLaunchedKey, argumentNames);
        }

        /// <summary>Logs a comparison of two files: the kind of the definitions compared.</summary>
        /// <param name="result">The comparison's result.</param>
        internal static void LogTwoFilesWereCompared(IDefinitionCompareResult result)
        {
            var definition = result?.Source ?? result?.Target;
            CoreEventSource.Log.LogUsage(TwoFilesComparedKey, definition?.GetType().Name ?? string.Empty);
        }

        /// <summary>Logs a report generated for a compare document: the kind of the document compared.</summary>
        /// <param name="compareDocument">The compare document.</param>
        internal static void LogReportGenerated(CompareDocument compareDocument)
        {
            var definition = (compareDocument?.SourceDocument ?? compareDocument?.TargetDocument)?.Definition;
            CoreEventSource.Log.LogUsage(ReportGeneratedKey, definition?.GetType().Name ?? string.Empty);
        }
    }
}
