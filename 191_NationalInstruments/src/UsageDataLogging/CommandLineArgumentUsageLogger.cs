using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.UsageDataLogging
{
    /// <summary>
    /// Logs which command line arguments the application was started with.
    /// </summary>
    internal static class CommandLineArgumentUsageLogger
    {
        internal const string CommandLineCeipKey = "COMMAND_LINE_ARGUMENTS";
        /// <summary>
        /// Passed unchanged as the usage identifier for this key.
        /// </summary>
        private const string CommandLineCeipIdentifier = "RVW\\HXSSS]LKaN_\\LXcZ";

        /// <summary>
        /// Logs the names of the given command line arguments for the given context.
        /// </summary>
        /// <param name="context">The context the arguments were used in.</param>
        /// <param name="arguments">The command line arguments.</param>
        public static void Log(CommandLineCeipContext context, CommandLineArguments arguments)
        {
            // A null or empty argument list logs nothing.
            if (arguments?.Count > 0)
            {
                // Only argument names are logged, lower-cased so casing variants count as one;
                // values are never sent.
                string[] argumentNames = arguments
                    .Select(keyAndValue => keyAndValue.Key.ToLowerInvariant())
                    .ToArray();
                // Keyed by context so the same arguments can be told apart by where they were
                // used.
                var usageData = new Dictionary<CommandLineCeipContext, object> { [context] = argumentNames };
                CoreEventSource.Log.LogUsage(CommandLineCeipKey, usageData, CommandLineCeipIdentifier);
            }
        }
    }
}
