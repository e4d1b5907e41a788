using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.UsageDataLogging;

namespace NationalInstruments.Conversion.Classic.Reporting
{
    /// <summary>
    /// Represents a usage data log message for the usage data logging framework.
    /// </summary>
    public class ConversionUsageMessage
    {
        /// <summary>
        /// Logs the command line arguments in the format specified by the usage data logging framework.
        /// </summary>
        /// <param name="args">The command-line arguments.</param>
        public static void LogCommandLineArgs(string[] args)
        {
            // An empty argument array logs nothing, so no record is emitted with an empty value.
            if (args.Length != 0)
            {
                // Arguments are joined with single spaces without escaping, so an argument that
                // contains spaces cannot be told apart from two arguments in the logged value.
                LogUsage("LV_MONARCH_ARGS", string.Join(" ", args), "[]W^UKaJRPYQb", LogMessageFrequency.OncePerSession, LogMessageSize.Small);
            }
        }

        /// <summary>
        /// Logs Error Classification information in the format specified by the usage data logging framework.
        /// </summary>
        /// <param name="classificationType">Type of the classification</param>
        /// <param name="classificationValue">The value of the classification</param>
        /// <param name="totalMessages">The total number of classification messages</param>
        /// <param name="classificationDetails">A list of classification details</param>
        public static void LogErrorClassification(string classificationType, string classificationValue, int totalMessages, IEnumerable<Tuple<string, object>> classificationDetails)
        {
            // This check is repeated in the helper's own path, but returning here skips building
            // the string when logging is off.
            if (!ConversionUsageDataLoggerHelper.Enabled)
            {
                return;
            }

            StringBuilder logStringBuilder = new StringBuilder();
            // Fields are written in a fixed order: the classification pair, then Count, then each
            // detail pair. Each pair ends with its own separator.
            ConcatenateNameValuePair(logStringBuilder, classificationType, classificationValue);
            ConcatenateNameValuePair(logStringBuilder, "Count", totalMessages);
            ToUsagePropertiesString(logStringBuilder, classificationDetails);
            LogUsage("LV_MONARCH_MESSAGE_CLASSIFICATION", logStringBuilder.ToString(), "[]W^UKaJR\\L]bHQTJVPZ]XMSRH^XVX", LogMessageFrequency.Often, LogMessageSize.Small);
        }

        /// <summary>
        /// Logs Conversion statitics (successful conversions, failed conversions, not converted and other failures) in the format specified by the usage data logging framework.
        /// </summary>
        /// <param name="statistics">A list of names and counts for each conversion statistic</param>
        public static void LogConversionStatistics(IEnumerable<Tuple<string, object>> statistics)
        {
            if (!ConversionUsageDataLoggerHelper.Enabled)
            {
                return;
            }

            // An empty statistics sequence still logs a record, with an empty value string.
            string logString = ToUsagePropertiesString(statistics);
            LogUsage("LV_MONARCH_STATS", logString, "[]W^UKaJRb[KcZ", LogMessageFrequency.OncePerSession, LogMessageSize.Small);
        }

        /// <summary>
        /// Logs the tool mode in the format specified by the usage data logging framework.
        /// </summary>
        /// <param name="toolMode">The tool mode (batch, command-line)</param>
        public static void LogToolMode(string toolMode)
        {
            // There is no Enabled check here. The message is still handed to the helper, which
            // queues it before initialization and logs it afterwards.
            LogUsage("LV_MONARCH_TOOLMODE", toolMode, "[]W^UKaJRcVY[TYSL", LogMessageFrequency.OncePerSession, LogMessageSize.Small);
        }

        /// <summary>
        /// Logs the settings in the format specified by the usage data logging framework.
        /// </summary>
        /// <param name="settingsType">The settings type.</param>
        /// <param name="settings">The settings.</param>
        public static void LogSettings(string settingsType, object settings)
        {
            if (!ConversionUsageDataLoggerHelper.Enabled)
            {
                return;
            }

            StringBuilder logStringBuilder = new StringBuilder();
            ConcatenateNameValuePair(logStringBuilder, "Settings", settingsType);
            // Only readable properties with a non-null value are included, in the order the
            // reflection helper returns them.
            ToUsagePropertiesString(logStringBuilder, GetAllProperties(settings));
            LogUsage("LV_MONARCH_SETTINGS", logStringBuilder.ToString(), "[]W^UKaJRbL^cPXVZ", LogMessageFrequency.OncePerSession, LogMessageSize.Small);
        }

        /// <summary>
        /// Logs adding files using a specified method in the format specified by the usage data logging framework
        /// </summary>
        /// <param name="modeOfInput">The mode of input</param>
        public static void LogAddFiles(string modeOfInput)
        {
            // The value becomes a single pair such as "ADD_FILES:x;" for input "x"; a colon or
            // semicolon inside the input turns into '|' or '!'.
            LogUiAction(ConcatenateNameValuePair("ADD_FILES", modeOfInput));
        }

        /// <summary>
        /// Logs adding folders using a specified method in the format specified by the usage data logging framework
        /// </summary>
        /// <param name="modeOfInput">The mode of input</param>
        public static void LogAddFolders(string modeOfInput)
        {
            LogUiAction(ConcatenateNameValuePair("ADD_FOLDERS", modeOfInput));
        }

        internal static void LogUiAction(string uiAction)
        {
            LogUsage("LV_MONARCH_UI_ACTION", uiAction, "[]W^UKaJRdPKR[S^U", LogMessageFrequency.OncePerSession, LogMessageSize.Small);
        }

        /// <summary>
        /// Converts the collection of name value pairs into usage properties string.
        /// </summary>
        /// <param name="nameValuePairs">The name value pairs.</param>
        /// <returns>The concatenated usage properties string</returns>
        private static string ToUsagePropertiesString(IEnumerable<Tuple<string, object>> nameValuePairs)
        {
            StringBuilder logStringBuilder = new StringBuilder();
            ToUsagePropertiesString(logStringBuilder, nameValuePairs);
            return logStringBuilder.ToString();
        }

        /// <summary>
        /// Converts the collection of name value pairs into usage properties string.
        /// </summary>
        /// <param name="logStringBuilder">The log string builder</param>
        /// <param name="nameValuePairs">The name value pairs.</param>
        private static void ToUsagePropertiesString(StringBuilder logStringBuilder, IEnumerable<Tuple<string, object>> nameValuePairs)
        {
            foreach (var nameValuePair in nameValuePairs)
            {
                ConcatenateNameValuePair(logStringBuilder, nameValuePair.Item1, nameValuePair.Item2);
            }
        }

        /// <summary>
        /// Concatenates the name and value of a settings property into an appendable usage property string.
        /// </summary>
        /// <param name="logStringBuilder">The log string builder</param>
        /// <param name="name">The name of the settings property.</param>
        /// <param name="value">The value of the settings property.</param>
        private static void ConcatenateNameValuePair(StringBuilder logStringBuilder, string name, object value)
        {
            // Each pair is "name:value;" with the name and value passed through EscapeString and
            // the separators kept as they are. For example, name "Count" and value 3 give "Count:3;",
            // so every ':' or ';' in the log is a separator.
            logStringBuilder.Append(EscapeString(name));
            logStringBuilder.Append(":");
            // A null value throws here, because ToString is called on it. GetAllProperties filters
            // out nulls, but the other callers do not.
            logStringBuilder.Append(EscapeString(value.ToString()));
            logStringBuilder.Append(";");
        }

        /// <summary>
        /// Concatenates the name and value of a settings property into an appendable usage property string.
        /// </summary>
        /// <param name="name">The name of the settings property.</param>
        /// <param name="value">The value of the settings property.</param>
        /// <returns>The concatenated usage properties string</returns>
        private static string ConcatenateNameValuePair(string name, object value)
        {
            StringBuilder logStringBuilder = new StringBuilder();
            ConcatenateNameValuePair(logStringBuilder, name, value);
            return logStringBuilder.ToString();
        }

        private static void LogUsage(string name, string value, string uniqueIdentifier, LogMessageFrequency logFrequency, LogMessageSize logSize)
        {
            // The call goes through the helper so that messages created before initialization are
            // queued rather than lost.
            ConversionUsageDataLoggerHelper.LogUsage(new ConversionUsageMessage(name, value, uniqueIdentifier, logFrequency, logSize));
        }

        /// <summary>
        /// Gets the all types properties.
        /// </summary>
        /// <param name="value">The object.</param>
        /// <returns>The list of types properties.</returns>
        /// <remarks>Adapted from UsageDataLoggingBase.LogSettings()</remarks>
        private static IEnumerable<Tuple<string, object>> GetAllProperties(object value)
        {
            var allTypeProperties = new List<Tuple<string, object>>();
            // This throws if value is null, because its runtime type is read. Only properties with
            // a getter are read, since write-only properties have nothing to log.
            foreach (PropertyInfo property in ReflectionHelpers.GetPropertiesForType(value.GetType()))
            {
                if (property.GetGetMethod() != null)
                {
                    object propertyValue = property.GetValue(value);
                    if (propertyValue != null)
                    {
                        // The value is stored already converted to a string, so a later ToString
                        // in ConcatenateNameValuePair works on the string.
                        allTypeProperties.Add(new Tuple<string, object>(property.Name, propertyValue.ToString()));
                    }
                }
            }

            return allTypeProperties;
        }

        /// <summary>
        /// Escapes the string.
        /// </summary>
        /// <param name="value">The value to be evaluate and escaped</param>
        /// <returns>The escaped string value</returns>
        private static string EscapeString(string value)
        {
            // ':' and ';' act as pair delimiters in the usage value, so they are replaced inside
            // names and values. For example, "a:b;c" becomes "a|b!c". Any '|' or '!' already
            // present is left as is and cannot be told apart from the replacements.
            return value.Replace(':', '|').Replace(';', '!');
        }

        /// <summary>
        /// Gets the name of the ConversionUsageMessage
        /// </summary>
        internal string Name
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the value of the ConversionUsageMessage
        /// </summary>
        internal string Value
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the value of the UniqueIdentifier
        /// </summary>
        internal string UniqueIdentifier
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets log frequency for the usage message
        /// </summary>
        internal LogMessageFrequency LogFrequency
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets log size for the usage message
        /// </summary>
        internal LogMessageSize LogSize
        {
            get;
            private set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConversionUsageMessage"/> class.
        /// </summary>
        /// <param name="name">The name</param>
        /// <param name="value">The value</param>
        /// <param name="uniqueIdentifier">The unique identifier</param>
        /// <param name="logFrequency">The log frequency</param>
        /// <param name="logSize">The log size</param>
        protected ConversionUsageMessage(string name, string value, string uniqueIdentifier, LogMessageFrequency logFrequency, LogMessageSize logSize)
        {
            // The message is immutable once built, and every property has a private setter.
            Name = name;
            Value = value;
            UniqueIdentifier = uniqueIdentifier;
            LogFrequency = logFrequency;
            LogSize = logSize;
        }
    }
}
