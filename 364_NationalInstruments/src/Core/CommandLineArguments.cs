using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A class for handling command line arguments of the form:
    /// Program.exe arg1 arg2 -key1=value1 arg3 -key2=value2 /key3=value3 --key4=value4
    /// </summary>
    /// <remarks>All arguments/keys that are values of a key will be case insensitive. All
    /// arguments that are not values of keys will be case sensitive.
    /// <para> All arguments are loaded as values of keys. Order within a set of keys is important, but
    /// order is only important within a set of key-value pairs with the same key. That is, "-key1=value1 -key1=value2"
    /// will always cause value1 to be output for key1 and value2 to be output for key1, in that order. But, the relative 
    /// order between key1 and key2 is irrelevant.</para> 
    /// This class is intended to handle expansions of existing features and new flags/values, not structural changes to
    /// the format, as that would break use in all other applications.
    /// </remarks>
    [StableApi]
    public class CommandLineArguments : IEnumerable<KeyValuePair<string, string>>
    {
        /// <summary>
        /// Instantiates collection of command-line arguments from an existing command line string.
        /// </summary>
        /// <param name="commandLine">A valid command-line. Cannot be null.</param>
        public CommandLineArguments(string commandLine) : this(Split(commandLine))
        {
        }

        /// <summary>
        /// Instantiates collection of command-line arguments from an existing set of command-line arguments.
        /// </summary>
        /// <param name="arguments">A valid set of command-line arguments. Cannot be null.</param>
        public CommandLineArguments(string[] arguments) : this(arguments, null)
        {
        }

        #region private constructors

        /// <summary>
        /// Keys compare without case, so -Key and -key add to one value list.
        /// </summary>
        readonly Dictionary<string, List<string>> _arguments = new Dictionary<string, List<string>>(StringComparer.InvariantCultureIgnoreCase);
        readonly List<KeyValuePair<string, string>> _orderedArguments = new List<KeyValuePair<string, string>>();

        /// <summary>
        /// Initializes the <see cref="CommandLineArguments" /> class with a set of arguments starting after a given program name.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        /// <param name="programNameOverride">The program name.</param>
        private CommandLineArguments(string[] arguments, string programNameOverride = null)
        {
            // The program name is skipped only when the first token matches it exactly, by
            // case-sensitive comparison.
            bool programNameFound = arguments.Length > 0 && arguments[0] == (programNameOverride ?? _programName);
            _commandLineString = new CommandLineStringBuilder(arguments, programNameFound).ToString();

            // The round-trip string is built from the raw tokens before parsing, so ToString keeps
            // the original quoting intent rather than the key/value form.
            var tokensWithIsKey = programNameFound ? arguments.Skip(1) : (IEnumerable<string>) arguments;

            IEnumerable<IGrouping<int, (bool IsKey, string TokenValue)>> keyGrouping =
                GroupValuesWithPreviousKeys(tokensWithIsKey.SelectMany(TokenToKeyValuePairs));

            AddArgumentsFromGroupedKeysAndValues(keyGrouping);
        }

        private static IEnumerable<(bool IsKey, string TokenValue)> TokenToKeyValuePairs(string token)
        {
            // A token counts as a key if it starts with "-" or "/", so a value beginning with
            // either is read as a key.
            bool isKey = _keyStartChars.Any(s => token.StartsWith(s));
            if (!isKey)
            {
                // If it is not a key, then it is either the first command line argument
                // (after the program name is removed), which by convention is treated as a key, or it is the value of a key.
                yield return (false, token);
                yield break;
            }

            // Only one signifier is removed; "--x" drops "--" because it is listed before "-".
            string withoutKeySignifier = TrimStart(token);
            var indexOfEquals = withoutKeySignifier.IndexOf('=');
            if (indexOfEquals != -1)
            {
                var key = withoutKeySignifier.Substring(0, indexOfEquals);
                yield return (true, key);

                // Only the first '=' splits, so "-a=b=c" gives key "a" and value "b=c".
                var value = withoutKeySignifier.Substring(indexOfEquals + 1);
                yield return (false, value);
            }
            else
            {
                yield return (true, withoutKeySignifier);
            }
        }

        private static IEnumerable<IGrouping<int, (bool IsKey, string TokenValue)>> GroupValuesWithPreviousKeys(IEnumerable<(bool IsKey, string TokenValue)> keyAndValueTokens)
        {
            int keyIndex = -1;
            // Each key starts a new group and each value joins the current one: for "x -a=1 -b"
            // the indices are 0 for x, 0 for a and 1, then 1 for b.
            return keyAndValueTokens.GroupBy(tokenPair => !tokenPair.IsKey ? keyIndex++ : ++keyIndex);
        }

        private void AddArgumentsFromGroupedKeysAndValues(IEnumerable<IGrouping<int, (bool IsKey, string TokenValue)>> keyGrouping)
        {
            foreach (var grouping in keyGrouping)
            {
                // A group with no key token gets an empty key; that is how a leading bare argument
                // is stored.
                string key = grouping.FirstOrDefault(t => t.IsKey).TokenValue ?? string.Empty;
                // A group can hold more than one value but only the first is kept; a key with no
                // value gets an empty string.
                string value = grouping.FirstOrDefault(t => !t.IsKey).TokenValue ?? string.Empty;

                AddArgument(key, value);
            }
        }

        private void AddArgument(string argument, string value)
        {
            if (!_arguments.TryGetValue(argument, out var values))
            {
                values = new List<string>();
                _arguments.Add(argument, values);
            }

            values.Add(value);

            _orderedArguments.Add(new KeyValuePair<string, string>(argument, value));
            // Count includes every pair, duplicates included, so it can exceed the number of
            // distinct keys.
            ++Count;
        }

        #endregion

        #region Command-line

        readonly string _commandLineString;

        /// <summary>
        /// Gets the command line arguments passed to the current running process.
        /// </summary>
        public static CommandLineArguments FromCommandLine => new CommandLineArguments(Environment.GetCommandLineArgs());

        /// <summary>
        /// Gets a command line constructed from the command line arguments passed to the current running process.
        /// </summary>
        /// <remarks>
        /// The command line can be used on application restart, for example for SSM serviceable builds.
        /// </remarks>
        public static string ForRestart => FromCommandLine.ToString();

        /// <summary>
        /// This method will split a command line string conforming to the CreateProcess
        /// semantics defined in Win32 into an array of arguments.
        /// </summary>
        /// <param name="commandLine">The string to split. Note: this string should not include
        /// the path to the executable as the first token. </param>
        /// <returns>
        /// An array of arguments.
        /// </returns>
        public static string[] Split(string commandLine)
        {
            return CommandLineSplitter.Split(commandLine);
        }

        #endregion

        /// <summary>
        /// A count of items in the collection.
        /// </summary>
        public int Count
        {
            get;
            private set;
        }

        /// <summary>
        /// Read once at type load and used as the default to detect the program name in the token
        /// list.
        /// </summary>
        private static readonly string _programName = Environment.GetCommandLineArgs()[0];

        static readonly string[] _keyStartChars = { "--", "-", "/" };

        /// <summary>Testcase only. <see cref="CommandLineArguments"/>.</summary>
        internal static CommandLineArguments CreateForProgramNameTesting(string commandLine, string programNameOverride)
        {
            return new CommandLineArguments(Split(commandLine), programNameOverride);
        }

        /// <summary>Testcase only. <see cref="CommandLineArguments"/>.</summary>
        internal static CommandLineArguments CreateForProgramNameTesting(string[] arguments, string programNameOverride)
        {
            return new CommandLineArguments(arguments, programNameOverride);
        }

        /// <summary>
        /// Checks if the argument for which its value is being looked exists in the arguments.
        /// </summary>
        /// <param name="argument">The argument (key) to search for.</param>
        /// <returns>
        /// True if argument exists, false if it doesn't.
        /// </returns>
        public bool ContainsArgument(string argument)
        {
            // The lookup key is normalized the same way as parsed keys, so "-a", "/a" and "a" all
            // find the same entry.
            argument = TrimStart(argument);
            return _arguments.ContainsKey(argument);
        }

        /// <summary>
        /// Returns a result indicating whether a specified command-line argument is available and
        /// outputs its value as an <see cref="System.String"/> if it is.
        /// </summary>
        /// <param name="argument">The argument (named argument) whose value must be retrieved.</param>
        /// <param name="argumentValue">The retrieved output value returned as an out parameter.</param>
        /// <returns>
        /// A result indicating whether or not the argument was found
        /// </returns>
        /// <remarks>
        /// If there are multiple values for the key, only the first one will be returned in
        /// <paramref name="argumentValue"/>. If you want to retrieve multiple named
        /// values, use the <see cref="CommandLineArguments.TryGetArguments(string,
        /// out System.Collections.Generic.IEnumerable{string})">Arguments(name,
        /// out argumentValues)</see> method.
        /// </remarks>
        /// <remarks>
        /// Outputs an empty string if the argument does not exist.
        /// </remarks>
        public bool TryGetArgument(string argument, out string argumentValue)
        {
            List<string> values;
            bool contains = TryGetArgumentsCore(argument, out values);

            // On a miss the out value is empty, not null.
            argumentValue = contains && values.Count > 0 ? values[0] : string.Empty;

            return contains;
        }

        /// <summary>
        /// Tries to get the arguments.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="argumentValues">The argument values.</param>
        /// <returns>A result indicating whether or not the argument was found</returns>
        /// <remarks>
        /// Outputs an empty <see cref="IEnumerable{String}"/> if the argument does not exist.
        /// </remarks>
        public bool TryGetArguments(string key, out IEnumerable<string> argumentValues)
        {
            List<string> values;
            bool contains = TryGetArgumentsCore(key, out values);

            argumentValues = values != null && values.Count > 0
                ? new ReadOnlyCollection<string>(values)
                : Enumerable.Empty<string>();

            return contains;
        }

        bool TryGetArgumentsCore(string argument, out List<string> argumentValues)
        {
            // A null key throws instead of returning false.
            Verifier.VerifyArgumentIsNotNull(argument, nameof(argument));
            argument = TrimStart(argument);
            return _arguments.TryGetValue(argument, out argumentValues);
        }

        private static string TrimStart(string argument)
        {
            // Whitespace is trimmed before the signifier check, so " -a" still matches key "a".
            string result = argument.Trim();
            foreach (var keyChar in _keyStartChars)
            {
                if (result.StartsWith(keyChar))
                {
                    return result.Substring(keyChar.Length);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns a human readable version of this command-line.
        /// </summary>
        public override string ToString()
        {
            return _commandLineString;
        }
        
        /// <summary>Returns an enumerator that iterates through the collection.</summary>
        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            return _orderedArguments.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
