using NationalInstruments.Core;

namespace NationalInstruments.CommandLineInterface
{
    /// <summary>
    /// Employs CEIP log to track usages of command line tool.
    /// </summary>
    public static class CommandLineCeipHelper
    {
        internal static string CommandLineInterfaceLaunchedKey = "NI_COMMAND_LINE_INTERFACE_LAUNCHED";
        private static string _commandLineInterfaceLaunchedIdentifier = "]PM^TWPUN[PXTPXcL\\UHMTSKdUMWLN";

        /// <summary>
        /// Logs cli tool usages.
        /// </summary>
        /// <param name="tool">A class of command line tool used in the command line.</param>
        public static void LogCommandLineInterfaceLaunched(CommandLineTool tool)
        {
            // Called once per LazyCommand.Invoke, after metadata validation passes and before the
            // tool runs, with the tool's Name as the logged value.
            Core.CoreEventSource.Log.LogUsage(CommandLineInterfaceLaunchedKey, tool.Name, _commandLineInterfaceLaunchedIdentifier);
        }
    }
}
