/*
 * Parses the leading Mode option that picks which command-line tool runs, and builds the help text
 * those tools print. TryParseConversionToolModeArgument runs a one-option OptionSet over the raw
 * arguments, maps the Mode value through ParseToolMode, and hands back every argument the set did
 * not consume, so the chosen mode can parse its own options from them. DescribeOptions renders an
 * option set's descriptions into a string. ShowCommandLineHelpMessage joins a pre-message, that
 * options text, a sample-usage message and a post-message into one block and writes it to both the
 * console and the given log.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Reflection;
using System.Text;
using Mono.Options;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI.TerminalReordering;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.Conversion.Classic;
using BasicConvertSettings = NationalInstruments.Conversion.Classic.ConvertSettings;

namespace NationalInstruments.Restricted.Conversion.CommandLine
{
    internal static class CommandLineUtilities
    {
        #region Constants

        /// <summary>
        /// Passed as the post-message of the convert tool's help text; it describes the file named
        /// by the pw option.
        /// </summary>
        internal const string PasswordFileMessage =
            @"Note:
    1.  The password file should be an ASCII encoded text file. The file is line based.
        Each line must have two fields separated by a single tab. The first field is the
        filename or filename pattern. The second field is the password field. The paths in
        the password file must be absolute paths. Blank lines or lines beginning with a
        hash (#) are ignored  The password file supports using wildcards such as * and ? 
        to represent multiple characters (*) or a single character (?).";

        #endregion Constants

        #region Private/internal methods

        /// <summary>
        /// On a bad Mode value it shows the convert help and returns false, with mode set to
        /// Convert and remainingArgs left null, so callers must check the result before using
        /// remainingArgs. With no Mode argument, mode is Convert and every argument passes through
        /// unchanged.
        /// </summary>
        internal static bool TryParseConversionToolModeArgument(string[] args, CoreEventLog log,
            out ConversionToolMode mode, out Collection<string> remainingArgs)
        {
            remainingArgs = null;
            // The default when Mode is absent, because the callback below runs only if the option
            // appears.
            var parsedMode = ConversionToolMode.Convert;
            var options = new OptionSet()
                          {
                              {
                                  "Mode=",
                                  "\nDetermines which tool to run.\n\nSpecify VALUE as one of the following formats:\n\nConvert (default) – \n\nMigrateAPI - Load the classic and converted APIs and generate API migration files.\n\nValidateMapping - Validates a migration file or all migration files in a directory.\n\nScriptBasicObjects - Script BasicObject conversion tests.\\n\\n",
                                  (string v) => { parsedMode = ParseToolMode(v); }
                              }
                          };

            try
            {
                // Mono.Options returns the arguments it did not match as a List<string>, which is
                // why the cast to IList<string> holds.
                remainingArgs =
                    new Collection<string>((IList<string>)options.Parse(args));
                mode = parsedMode;
            }
            catch (OptionException)
            {
                // Called with no options text, so this help omits the convert option list.
                ConvertToolMode.ShowConversionHelpMessage(log);
                mode = ConversionToolMode.Convert;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Matching ignores case because the value is lowered with the invariant culture first; for
        /// example "MigrateApi" becomes "migrateapi" and maps to MigrateAPI. An unknown value
        /// throws OptionException, so the caller's catch handles it the same way as a malformed
        /// option.
        /// </summary>
        private static ConversionToolMode ParseToolMode(string modeString)
        {
            modeString = modeString.ToLower(CultureInfo.InvariantCulture);
            switch (modeString)
            {
                case "convert":
                    return ConversionToolMode.Convert;
                case "migrateapi":
                    return ConversionToolMode.MigrateAPI;
                case "validatemapping":
                    return ConversionToolMode.ValidateMapping;
                case "scriptbasicobjects":
                    return ConversionToolMode.ScriptBasicObjects;
                default:
                    throw new OptionException(
                        "Invalid value, '" + modeString + "' for ConversionToolMode.",
                        "ConversionToolMode"
                    );
            }
        }

        /// <summary>
        /// The options' help lines, as the option set writes them (the options message of the help text).
        /// </summary>
        internal static string DescribeOptions(this OptionSet options)
        {
            using (var writer = new System.IO.StringWriter(CultureInfo.CurrentCulture))
            {
                options.WriteOptionDescriptions(writer);
                return writer.ToString();
            }
        }

        /// <summary>
        /// Each of the four parts is optional, and a null part is skipped along with its blank
        /// separator line. The pre-message and sample usage are format strings whose {0} becomes
        /// the executing assembly's name. The post-message also goes through string.Format with no
        /// arguments, so any literal braces in it must be doubled.
        /// </summary>
        internal static void ShowCommandLineHelpMessage(
            string preMessage,
            string optionsMessage,
            string sampleUsageMessage,
            string postMessage,
            CoreEventLog log)
        {
            var message = new StringBuilder();
            message.AppendLine();
            if (preMessage != null)
            {
                message.AppendLine(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        preMessage,
                        Assembly.GetExecutingAssembly().GetName().Name));
            }

            if (optionsMessage != null)
            {
                message.AppendLine(optionsMessage);
            }

            if (sampleUsageMessage != null)
            {
                message.AppendLine();
                message.AppendLine(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        sampleUsageMessage,
                        Assembly.GetExecutingAssembly().GetName().Name));
            }

            if (postMessage != null)
            {
                message.AppendLine();
                message.AppendLine(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        postMessage));
            }

            // The same text goes to the console and to the log, so the help is recorded even when
            // no console is watched.
            Console.WriteLine(message.ToString());

            log.WriteLine(message.ToString());
        }

        #endregion Private/internal methods
    }
}
