/*
 * Turns the command-line text output into one dictionary per package, mapping each attribute key
 * to its list of value lines. Parse reads line by line: an empty line closes the current package,
 * a line containing a colon starts a new key/value attribute, and a colon-free line that follows
 * an attribute is appended to that attribute's values. The dictionary stores each attribute's live
 * value list, so continuation lines added after the key was stored still appear under it. Parsing
 * state lives in fields, so one Parse call must finish before the next begins.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.PackageManagement
{
    /// <summary>
    /// Parses the output of list command in human-readable format into instances of IDictionary.
    /// </summary>
#pragma warning disable CS0618 // Type or member is obsolete
    [Obsolete(@"2017-11-02: Use RetrieveAllInstalledPackagesAsync for production code. This will be removed completely in 2018.")]
    internal sealed class CommandLineOutputPackageParser
    {
        /// <summary>
        /// A continuation line equal to a space and a period, ignoring trailing spaces, is dropped
        /// instead of being added as a value.
        /// </summary>
        private const string EmptyLine = @" .";
        private const char KeyValueSeparator = ':';

        /// <summary>
        /// Reused for every package; FinishPreviousPackage copies it into the result before
        /// clearing it.
        /// </summary>
        private readonly IDictionary<string, IEnumerable<string>> _currentPackage = new Dictionary<string, IEnumerable<string>>();
        private KeyValueAttribute _currentAttribute;
        /// <summary>
        /// Replaced at the start of each Parse, so lists returned by earlier calls are not changed
        /// by later ones.
        /// </summary>
        private IList<IDictionary<string, IEnumerable<string>>> _result = new List<IDictionary<string, IEnumerable<string>>>();

        /// <summary>Parses the input from VELLEVIA CLI.</summary>
        /// <param name="input">Unparsed input from VELLEVIA CLI.</param>
        /// <returns>Collection of dictionaries for parsed packages.</returns>
        public IEnumerable<IDictionary<string, IEnumerable<string>>> Parse(string input)
        {
            Verifier.VerifyArgumentIsNotNull(input, @"input");
            _result = new List<IDictionary<string, IEnumerable<string>>>();

            using (var reader = new StringReader(input))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (IsNewPackage(line))
                    {
                        // Several empty lines in a row add nothing, because FinishPreviousPackage
                        // skips an empty dictionary.
                        FinishPreviousPackage();
                    }
                    else if (IsMultiLineAttributeValue(line))
                    {
                        if (!IsEmptyLine(line))
                        {
                            // Exactly one leading space is stripped, so " text" becomes "text",
                            // while "  text" and single-character lines are kept as they are.
                            var isHuman = line.Length > 1 && line[0] == ' ' && line[1] != ' ';
                            _currentAttribute.AddValue(isHuman ? line.Substring(1) : line);
                        }
                    }
                    else
                    {
                        // Also reached by colon-free lines when no attribute is active; those, and
                        // lines with only blanks before the colon, give null and are dropped. For
                        // a duplicate key the new attribute becomes current but is not stored, so
                        // its continuation lines are lost.
                        _currentAttribute = ExtractAttributeValue(line);

                        // Workaround for VELLEVIA output in which some fields may be output twice.
                        if (_currentAttribute != null &&
                            !_currentPackage.ContainsKey(_currentAttribute.Key))
                        {
                            _currentPackage.Add(_currentAttribute.Key, _currentAttribute.Value);
                        }
                    }
                }

                // Closes the last package, since the input need not end with an empty line.
                FinishPreviousPackage();
            }

            return _result;
        }

        private void ClearState()
        {
            _currentPackage.Clear();
            _currentAttribute = null;
        }

        private void FinishPreviousPackage()
        {
            if (_currentPackage.Count > 0)
            {
                _result.Add(new Dictionary<string, IEnumerable<string>>(_currentPackage));
            }

            ClearState();
        }

        private static bool IsNewPackage(string line)
        {
            return string.IsNullOrEmpty(line);
        }

        private bool IsMultiLineAttributeValue(string line)
        {
            // Any colon makes a line a new attribute, so a continuation line that contains a colon
            // is read as a key/value pair instead.
            return !IsKeyValueAttribute(line) && _currentAttribute != null;
        }

        private static bool IsKeyValueAttribute(string line)
        {
            return line.Contains(KeyValueSeparator);
        }

        private static bool IsEmptyLine(string line)
        {
            return line.TrimEnd(' ') == EmptyLine;
        }

        /// <summary>
        /// Extracts attribute key and value from a single line.
        /// </summary>
        /// <param name="line">Line to extract value from.</param>
        /// <example>
        /// <code>
        /// // line := Version: 3.1.1b2
        /// // Key := Version
        /// // Value := 3.1.1b2
        /// </code>
        /// </example>
        private static KeyValueAttribute ExtractAttributeValue(string line)
        {
            KeyValueAttribute result = null;
            // Splitting at the first colon only keeps later colons in the value: "Depends: a:b"
            // gives key "Depends" and value "a:b".
            var parts = line.Split(new[] { KeyValueSeparator }, 2);
            if (parts.Length == 2 && !string.IsNullOrWhiteSpace(parts[0]))
            {
                result = new KeyValueAttribute(parts[0].Trim(), parts[1].Trim());
            }

            return result;
        }

        private class KeyValueAttribute
        {
            private readonly IList<string> _attributeValue = new List<string>();

            public KeyValueAttribute(string key, string value)
            {
                Verifier.VerifyArgumentIsNotNullOrEmpty(key, @"key");

                // The ArgumentException is not caught in Parse, so one such key aborts parsing of
                // the whole output.
                if (key.StartsWith(@"XB-"))
                {
                    throw new ArgumentException(LocalizationHelpers.NotLocalized(@"Keys should not have the extension prefix after the control file is built."), nameof(key));
                }

                Key = key;
                // A header with nothing after its colon, such as "Description:", starts with no
                // values, so only its continuation lines fill the list.
                if (!string.IsNullOrEmpty(value))
                {
                    _attributeValue.Add(value);
                }
            }

            public string Key { get; }

            public IEnumerable<string> Value => _attributeValue;

            public void AddValue(string additionalValue)
            {
                _attributeValue.Add(additionalValue);
            }
        }
    }
}
#pragma warning restore CS0618 // Type or member is obsolete
