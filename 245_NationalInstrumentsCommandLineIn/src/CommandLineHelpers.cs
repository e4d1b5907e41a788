using NationalInstruments.CommandLineInterface.MonoOptions;
using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace NationalInstruments.CommandLineInterface
{
    /// <summary>
    /// Helper class providing commonly used functionality for command lines
    /// </summary>
    public static class CommandLineHelpers
    {
        /// <summary>
        /// Gets a full exception report detailing the date, environment, stack dump, inner exceptions, and loaded module list.
        /// </summary>
        /// <param name="exception">The exception to report</param>
        /// <returns>A string containing the detailed exception report</returns>
        public static string GetDetailedExceptionReport(Exception exception)
        {
            return AppErrorReportDialog.GetErrorReportDetail(exception, null);
        }

        /// <summary>
        /// The current date and time in the current culture's full date/time pattern ("F" standard format string)
        /// </summary>
        public static string GetFullDateTimeString()
        {
            // The output depends on the current culture, so it suits display but not text that is
            // parsed later.
            return DateTime.Now.ToString("F", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Gets the string immediately following the specified parameter
        /// </summary>
        /// <param name="args">The array of arguments provided to the application that must contain the specified parameter</param>
        /// <param name="parameterString">The parameter identifying the argument to obtain the value for (ie: /ini)</param>
        /// <param name="parameterValue">On success the value of the argument immediately following the specified parameter string, if any.
        /// Other wise an empty string</param>
        /// <param name="unparsedParameters">On success, the list of parameters that were not parsed. On failure, an empty list.</param>
        /// <returns>True if a value other than string.Empty is successfully parsed, otherwise false.</returns>
        public static bool TryParseParameterValue(string[] args, string parameterString, out string parameterValue, out List<string> unparsedParameters)
        {
            // Stays empty unless the option's action runs, so an absent parameter returns false.
            string localParameterValue = string.Empty;
            // Holds only this one option, so every other argument comes back in
            // unparsedParameters.
            var argOptions = new OptionCollection
            {
                { parameterString, null, (s) => { localParameterValue = s; }}
            };

            try
            {
                unparsedParameters = argOptions.Parse(args);
            }
            catch (CommandLineOperationException)
            {
                // A parse error is turned into a false result with an empty unparsed list instead
                // of propagating.
                localParameterValue = string.Empty;
                unparsedParameters = new List<string>();
            }

            parameterValue = localParameterValue;
            // A parameter that is present but has an empty value also returns false.
            return !string.IsNullOrEmpty(parameterValue);
        }
    }
}
