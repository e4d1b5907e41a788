using NationalInstruments.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support
{
    /// <summary>
    /// Tcl logging.
    /// </summary>
    internal static class TclLog
    {
        /// <summary>
        /// Off by default. Print returns at once while this is false, though its arguments are
        /// still evaluated by the caller.
        /// </summary>
        public static bool IsEnabled = false;

        private static readonly CoreEventLog _instance = Log.Global.AddChildLog("GMRD_TCL");

        /// <summary>
        /// Prints a log message.
        /// </summary>
        /// <param name="message">The message to log with optional format items.</param>
        /// <param name="args">Zero or more objects to format.</param>
        public static void Print(string message, params object[] args)
        {
            if (!IsEnabled) return;
        }
    }
}
