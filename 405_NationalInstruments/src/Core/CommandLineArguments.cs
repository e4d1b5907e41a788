using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Class that represents the various arguments passed in to a Windows Application
    /// </summary>
    public class CommandLineArguments : IEnumerable<KeyValuePair<string, string>>
    {
        /// <summary>
        /// Implements parsing of a command line string into arguments accepting tokens in quotes as a single argument.
        /// </summary>
        /// <param name="commandLine">Command line string to parse.</param>
        /// <returns>Array of strings containing the split arguments.</returns>
        /// <example>
        /// commandLine = "/fooBar=\"Hello World\" /other=\"value\"" This function will return an array with only two strings each containing
        /// the name-value pairs.
        /// </example>
        public static string[] Split(string commandLine)
        {
            // Use a list of strings with arbitrary instead of a string array,
            // since we don't know how many tokens we will have.
            List<string> arguments = new List<string>();
            // Runs of spaces are collapsed. A quoted value that spans tokens is joined again with
            // a single space, so any original run of spaces inside the quotes is lost.
            string[] tokens = commandLine.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            bool buildCommaSeparatedArg = false;
            string arg = string.Empty;
            foreach (string token in tokens)
            {
                string candidate = token;
                // Building a command line argument that is using commas as string delimiters.
                if (buildCommaSeparatedArg)
                {
                    // While inside an open quote, each token is appended until one ends with a
                    // quote. If no token does, the partial argument is never added.
                    arg = arg + " " + candidate;

                    // Double-quote is found in this argument, we have the complete argument.
                    if (candidate.EndsWith("\"", StringComparison.OrdinalIgnoreCase))
                    {
                        // Remove the double-quote.
                        arg = arg.Remove(arg.LastIndexOf('\"'), 1);
                        // We are done building the argument, determine if the end double-quote is found.
                        buildCommaSeparatedArg = false;
                    }
                }
                // Argument detected with spaces, start building the argument until we find another double-quote.
                else if (candidate.StartsWith("\"", StringComparison.OrdinalIgnoreCase))
                {
                    // Remove the starting double-quote.
                    candidate = candidate.Remove(candidate.IndexOf('\"'), 1);

                    // Check if the argument contains both the starting and ending double-quote in one token.
                    if (candidate.EndsWith("\"", StringComparison.OrdinalIgnoreCase))
                    {
                        // Remove the second double-quote and set arg to be the comma separated argument.
                        arg = candidate.Remove(candidate.LastIndexOf('\"'), 1);
                    }
                    // We only have the beginning double-quote, set the argument to be the rest of the token.
                    else
                    {
                        // Set the first part of the comma separated argument.
                        arg = candidate;
                        buildCommaSeparatedArg = true;
                    }
                }
                // Argument doesn't contain comma separated strings.
                else
                {
                    // A plain token is taken as it is, quotes included.
                    arg = candidate;
                }

                // Only add the argument when we are not still building the argument, we are done building the argument.
                if (!buildCommaSeparatedArg)
                {
                    arguments.Add(arg);
                }
            }

            return arguments.ToArray();
        }

        #region Data members

        // Dictionary entries are made up of ( KeyValuePair ) pairs of strings
        private Dictionary<string, string> _arguments = new Dictionary<string, string>();

        #endregion Data members

        #region Public constructor and methods

        /// <summary>
        /// Constructor that takes the array of string args are parses them into a dictionary of name-value pairs.
        /// The argument name must be a string preceded by a switch identifier.  The switch can be a dash ( - ) or forward-slash ( / ).
        /// A value is a string directly following the argument name separated by a space.  If no value is found then the
        /// value in the dictionary for the corresponding name is set to null.
        /// </summary>
        /// <param name="arguments">The array of string arguments that will be parsed.</param>
        public CommandLineArguments(string[] arguments)
        {
            string argument = string.Empty;
            foreach (string s in arguments)
            {
                // Arguments use the forward-slash ( / ) or dash ( - ) switch identifiers
                if (s.StartsWith("-", StringComparison.OrdinalIgnoreCase) || s.StartsWith("/", StringComparison.OrdinalIgnoreCase))
                {
                    // A switch followed directly by another switch is stored with an empty value.
                    // If the switch already exists, its earlier value is kept.
                    if (!string.IsNullOrEmpty(argument) && !_arguments.ContainsKey(argument))
                    {
                        _arguments.Add(argument, string.Empty);
                    }
                    // Names are stored in invariant upper case without the leading switch
                    // character, so lookups ignore case. For example, -file becomes FILE.
                    argument = s.Substring(1).ToUpper(CultureInfo.InvariantCulture);

                }
                else if (!string.IsNullOrEmpty(argument))
                {
                    if (!_arguments.ContainsKey(argument))
                    {
                        _arguments.Add(argument, s);
                    }
                    else
                    {
                        // A repeated switch that has a value replaces the earlier value, so the
                        // last one wins.
                        _arguments[argument] = s;
                    }
                    argument = string.Empty;
                }
                else
                {
                    // A value with no switch in front of it goes under the empty key, and each
                    // such value overwrites the one before.
                    _arguments[string.Empty] = s;
                }
            }

            // Last argument is starting with dash or forward-slash with no value, add it with the empty string.
            if (!string.IsNullOrEmpty(argument) && !_arguments.ContainsKey(argument))
            {
                _arguments.Add(argument, string.Empty);
            }
        }

        /// <summary>
        /// Method that determines if a name-value pair exists in this object.
        /// </summary>
        /// <param name="argument">Argument name which can include argument switch character, which will be trimmed.</param>
        /// <returns>True is the name is found in the name-value dictionary; otherwise false.</returns>
        public bool ContainsArgument(string argument)
        {
            // Every leading '-' and '/' is trimmed, so "--x", "/x" and "x" all look up the key X.
            return _arguments.ContainsKey(argument.TrimStart('-', '/').ToUpper(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Method that retrieves an argument from the name-value dictionary.
        /// </summary>
        /// <param name="argument">Argument to lookup in dictionary which can contain the switch characters which will be trimmed.</param>
        /// <param name="argumentValue">Result of the lookup that will be set to the found name-value in the dictionary or null if it is not found.</param>
        /// <returns>True if the argument name-value pair is found in the dictionary; otherwise false.</returns>
        public bool TryGetArgument(string argument, out string argumentValue)
        {
            return _arguments.TryGetValue(argument.TrimStart('-', '/').ToUpper(CultureInfo.InvariantCulture), out argumentValue);
        }

        /// <summary>
        /// Property that returns the number of arguments, or name-value pairs.
        /// </summary>
        public int Count
        {
            get { return _arguments.Count; }
        }

        #endregion Public constructor and methods

        #region Internal methods

        /// <summary>
        /// Adds a new name-value pair to this object. This is used mostly for deserialization and should not
        /// be needed allow client code.
        /// </summary>
        /// <param name="argument">New name of name-value pair.</param>
        /// <param name="argumentValue">New value of name-value pair.</param>
        internal void AddArgument(string argument, string argumentValue)
        {
            if (argument == null)
                throw new ArgumentNullException("argument");

            // But still upcase the argument name to remain consistent since we do a contains check
            string argumentUpper = argument.ToUpper(CultureInfo.InvariantCulture);
            if (!_arguments.ContainsKey(argumentUpper))
            {
                _arguments.Add(argumentUpper, argumentValue);
            }
            else
            {
                _arguments[argumentUpper] = argumentValue;
            }
        }

        /// <summary>
        /// Parameterless constructor used for deserialization.
        /// </summary>
        internal CommandLineArguments()
        { }

        #endregion Inernal methods

        #region IEnumerable<KeyValue<string,string>> Members

        /// <summary>
        /// Returns an enumerator of name-value string pairs.
        /// </summary>
        /// <returns>IEnumerator of string-value pairs.</returns>
        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            return _arguments.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _arguments.GetEnumerator();
        }

        #endregion IEnumerable.GetEnumerator
    }
}
