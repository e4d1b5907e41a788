using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;

namespace NationalInstruments.Lumberjack.Providers.DAQmx
{
    /// <summary>
    /// Log provider-wide for logging to ceip and event viewer.
    /// </summary>
    public static class FlexLoggerDAQmxLog
    {
        /// <summary>
        /// Lazy delays creating the child logs until first use. The second argument is true for the
        /// exceptions log and false for the error message log.
        /// </summary>
        static readonly Lazy<CoreEventLog> _exceptionsLog = new Lazy<CoreEventLog>(() => Log.Global.AddChildLog("FlexLoggerDAQmxExceptionsLog", true));
        static readonly Lazy<CoreEventLog> _errorMessageLog = new Lazy<CoreEventLog>(() => Log.Global.AddChildLog("FlexLoggerDAQmxErrorMessageLog", false));

        /// <summary>
        /// Log errors or exceptions to the global log.
        /// </summary>
        public static CoreEventLog ExceptionsLog => _exceptionsLog.Value;

        /// <summary>
        /// Log only the assert exception messages to the global log.
        /// </summary>
        public static CoreEventLog ErrorMessageLog => _errorMessageLog.Value;

        /// <summary>
        /// Logs the common usage info for invalid user sample rate input.
        /// </summary>
        /// <param name="propertyName">name of the property setter</param>
        /// <param name="invalidInputValue">the user's invalid rate input</param>
        public static void LogInvalidUsageToCeip(string propertyName, string invalidInputValue)
        {
            // The keys "source" and "value" become the custom fields of the usage record, so any
            // change to them changes what is logged.
            var customKeyValues = new Dictionary<string, string>
            {
                { "source", propertyName },
                { "value", invalidInputValue }
            };
            
            // The event name and the final string argument are passed through to LogUsage exactly
            // as given.
            CoreEventSource.Log.LogUsage("FLEXLOGGER_DAQ_INPUT_INVALID", customKeyValues, "USOgSYVNOaKK`PX_\\^XU`PSSS");
        }
    }
}
