/*
 * Parses the argument list once, in the constructor, into a Verbose flag and an optional Locale.
 * The parser is a small state machine. "verbose" sets the flag at once, while "locale" marks a
 * pending value so that the next argument is taken as the locale. Any other argument seen while no
 * value is pending throws InvalidOrMissingCommandFlag, so this constructor can end the run through
 * Main's exit-code handling.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Installers.UAUWrapper.Exceptions;

namespace NationalInstruments.Installers.UAUWrapper
{
    internal class CommandLineHandler
    {
        public IEnumerable<string> OriginalArgs { get; private set; }
        public bool Verbose { get; private set; }
        public string Locale { get; private set; }

        public CommandLineHandler(IEnumerable<string> args)
        {
            this.OriginalArgs = args;

            this.Parse();
        }

        private void Parse()
        {
            var currentCommandFlag = CommandLineFlags.None;
            foreach (var arg in this.OriginalArgs)
            {
                // Lowercasing makes flag matching case-insensitive, but SetLocale receives the
                // original argument, so the locale value keeps its case.
                string processedArg = arg.ToLower();

                // processed args for `--` or `-` `/` commandlines
                if (processedArg.StartsWith("--") && processedArg.Length > 2 && currentCommandFlag == CommandLineFlags.None)
                {
                    processedArg = processedArg.Substring(2);
                }
                else if (processedArg.StartsWith("-") || processedArg.StartsWith("/"))
                {
                    if (processedArg.Length > 1 && currentCommandFlag == CommandLineFlags.None)
                    {
                        processedArg = processedArg.Substring(1);
                    }
                }

                if (processedArg == "verbose" && currentCommandFlag == CommandLineFlags.None)
                {
                    this.Verbose = true;
                    continue;
                }

                if (processedArg == "locale" && currentCommandFlag == CommandLineFlags.None)
                {
                    currentCommandFlag = CommandLineFlags.Locale;
                    continue;
                }

                // Reaching this point with no pending flag means the argument matched no known
                // flag.
                switch (currentCommandFlag)
                {
                    case CommandLineFlags.Locale:
                        this.SetLocale(arg);

                        // Clearing the flag makes the argument after the locale value parse as a
                        // flag again.
                        currentCommandFlag = CommandLineFlags.None;
                        break;
                    case CommandLineFlags.None:
                        throw new InvalidOrMissingCommandFlag($"Invalid command flag or command flag missing for argument \"{processedArg}\"");
                    default:
                        throw new UnexpectedInternalError($"Internal Error: Unexpected CommandLineFlag enumeration \"{currentCommandFlag.ToString()}\", while processing argument \"{processedArg}\"");
                }
            }

            // This runs only after every argument parsed without throwing.
            if (this.Verbose)
            {
                Console.WriteLine($"Command line input: {String.Join(" ", this.OriginalArgs)}");
            }
        }

        /// <summary>
        /// A non-numeric value is stored unchanged. A numeric value must be one of the listed
        /// language ids and is converted to a culture name: 2052 becomes "zh-CN" and 9 becomes
        /// "en". Any other number throws InvalidLANGID.
        /// </summary>
        private void SetLocale(string locale)
        {
            var localeToSet = locale;
            int localeID;

            if (Int32.TryParse(locale, out localeID))
            {
                switch (localeID)
                {
                    case 2052: // Simplified Chinese requires LangID
                        localeToSet = CultureInfo.GetCultureInfo(localeID).Name;
                        break;
                    case 7:  // Various German natural language LangIDs
                    case 9:  // Various English natural language LangIDs
                    case 12: // Various French natural language LangIDs
                    case 17: // Various Japanese natural language LangIDs
                    case 18: // Various Korean natural language LangIDs
                        localeToSet = CultureInfo.GetCultureInfo(localeID).TwoLetterISOLanguageName;
                        break;
                    default:
                        throw new InvalidLANGID($"Unrecognized or unsupported LanguageID value: {locale}");
                }
            } 

            this.Locale = localeToSet;
        }

        /// <summary>
        /// None is the idle state, in which the next argument is read as a flag. Locale means a
        /// value is pending.
        /// </summary>
        private enum CommandLineFlags
        {
            Locale,
            None
        }
    }
}
