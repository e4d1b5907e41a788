/*
 * Turns Debian-style control text into one dictionary per package, read line by line, where each
 * key maps to the lines of its value. A blank line closes the current package, a line with a colon
 * starts a new attribute, and any other line continues the last attribute. The package and
 * attribute being built live in fields shared by Parse and its helpers. FinishPreviousPackage runs
 * at each blank line and again at end of input, so the last package is not lost.
 */
namespace NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    public class DebianControlFileParser
    {
        private const string EmptyLine = " .";
        private const char KeyValueSeparator = ':';

        /// <summary>
        /// Each value stored here is the live list of its attribute, so continuation lines added
        /// later through _currentAttribute still land in the package.
        /// </summary>
        private readonly IDictionary<string, IEnumerable<string>> _currentPackage = new Dictionary<string, IEnumerable<string>>();
        private IList<IDictionary<string, IEnumerable<string>>> _packages = new List<IDictionary<string, IEnumerable<string>>>();

        private KeyValueAttribute _currentAttribute;

        public IEnumerable<IDictionary<string, IEnumerable<string>>> Parse(Stream input)
        {
            if (input == null)
            {
                throw new ArgumentNullException(nameof(input));
            }

            bool isEmpty = true;
            bool isInvalid = true;
            _packages = new List<IDictionary<string, IEnumerable<string>>>();
            using (var reader = new StreamReader(input))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Records whether the input holds any non-blank text; with isInvalid this
                    // throws only when text exists but no attribute was ever recognised, while an
                    // empty or blank stream returns an empty list.
                    if (!string.IsNullOrEmpty(line?.Trim()))
                    {
                        isEmpty = false;
                    }

                    if (IsNewPackage(line))
                    {
                        FinishPreviousPackage();
                    }
                    else if (IsMultiLineAttributeValue(line))
                    {
                        isInvalid = false;
                        if (IsEmptyLine(line))
                        {
                            _currentAttribute.AddValue(string.Empty);
                        }
                        else
                        {
                            // Drops the one leading space that marks a continuation: " foo"
                            // becomes "foo", but "  foo" keeps both spaces, as does a
                            // one-character line.
                            bool needsTrim = line.Length > 1 && line[0] == ' ' && line[1] != ' ';
                            _currentAttribute.AddValue(needsTrim ? line.Substring(1) : line);
                        }
                    }
                    else
                    {
                        // A line with no colon-separated key and no open attribute yields null
                        // here, which also closes any earlier attribute, so indented lines are
                        // then ignored until the next key.
                        if ((_currentAttribute = ExtractAttributeValue(line)) != null)
                        {
                            isInvalid = false;
                            // Only the first occurrence of a key is kept; a repeated key's value
                            // and its continuation lines go into an attribute that is never
                            // stored.
                            if (!_currentPackage.ContainsKey(_currentAttribute.Key))
                            {
                                _currentPackage.Add(_currentAttribute.Key, _currentAttribute.Value);
                            }
                        }
                    }
                }

                FinishPreviousPackage();
            }

            if (!isEmpty && isInvalid)
            {
                throw new InvalidDataException("Package control file is invalid");
            }

            return _packages;
        }

        private void ClearState()
        {
            _currentPackage.Clear();
            _currentAttribute = null;
        }

        private void FinishPreviousPackage()
        {
            // Copies the dictionary before ClearState empties it; consecutive blank lines add
            // nothing because the count is then zero.
            if (_currentPackage.Count > 0)
            {
                _packages.Add(new Dictionary<string, IEnumerable<string>>(_currentPackage));
            }

            ClearState();
        }

        private static bool IsNewPackage(string line)
        {
            return string.IsNullOrEmpty(line);
        }

        private bool IsMultiLineAttributeValue(string line)
        {
            return !IsKeyValueAttribute(line) && _currentAttribute != null;
        }

        private static bool IsKeyValueAttribute(string line)
        {
            return line.Contains(KeyValueSeparator, StringComparison.InvariantCulture);
        }

        private static bool IsEmptyLine(string line)
        {
            // A space followed by a dot, ignoring trailing spaces, stands for a blank line inside
            // a multi-line value and is stored as an empty string.
            return line.TrimEnd(' ') == EmptyLine;
        }

        private static KeyValueAttribute ExtractAttributeValue(string line)
        {
            KeyValueAttribute pair = null;
            // Splits only at the first colon, so "Depends: a:b" gives key "Depends" and value
            // "a:b"; a blank key returns null.
            var keyValue = line.Split(new[] { KeyValueSeparator }, 2);
            if (keyValue.Length == 2 && !string.IsNullOrWhiteSpace(keyValue[0]))
            {
                pair = new KeyValueAttribute(keyValue[0].Trim(), keyValue[1].Trim());
            }

            return pair;
        }

        private class KeyValueAttribute
        {
            private readonly IList<string> _attributeValue = new List<string>();

            public KeyValueAttribute(string key, string value)
            {
                if (string.IsNullOrEmpty(key))
                {
                    throw new ArgumentNullException(nameof(key));
                }

                Key = key;
                // An empty value adds no entry, so "Description:" followed by indented lines holds
                // just those lines, and a bare "Package:" has zero values.
                if (!string.IsNullOrEmpty(value))
                {
                    _attributeValue.Add(value);
                }
            }

            public void AddValue(string additionalValue)
            {
                _attributeValue.Add(additionalValue);
            }

            public string Key { get; }

            public IEnumerable<string> Value => _attributeValue;
        }
    }
}
