using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>Cache builder for metadata addenda.</summary>
    internal class MetadataCacheBuilder : IMetadataCacheBuilder
    {
        private readonly List<string> _names = new();
        private readonly List<Type> _types = new();
        private readonly List<string> _serializedValues = new();
        private string _errorMessage = string.Empty;

        /// <summary>
        /// Adds a value to the metadata cache.
        /// </summary>
        /// <typeparam name="T">The type of the convertible value to be converted to a string and serialized.</typeparam>
        /// <param name="key">The export filter information key this metadata value should be saved against.</param>
        /// <param name="value">The metadata value to serialize.</param>
        public void AddMetadataValue<T>(XName key, T value) where T : IConvertible
        {
            // XName.ToString gives the expanded "{namespace}local" form, so names from different
            // namespaces stay distinct.
            _names.Add(key.ToString());
            _types.Add(typeof(T));
            _serializedValues.Add(
                Convert.ToString(
                    value,
                    CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Adds an array to the metadata cache.
        /// </summary>
        /// <typeparam name="T">
        /// The type of the convertible values to be converted to strings and serialized in one array.
        /// </typeparam>
        /// <param name="key">The export filter information key this array should be saved against.</param>
        /// <param name="value">The convertible array to serialize.</param>
        public void AddMetadataValue<T>(XName key, T[] value) where T : IConvertible
        {
            _names.Add(key.ToString());
            _types.Add(GetMetadataTypeForArrayValue(value));
            _serializedValues.Add(MetadataSerializationUtilities.SerializeArray(value));
        }

        /// <summary>
        /// Gets the metadata type recorded for an array value.
        /// </summary>
        /// <typeparam name="T">
        /// The type of the convertible values to be converted to strings and serialized in one array.
        /// </typeparam>
        /// <param name="value">The convertible array to serialize.</param>
        public virtual Type GetMetadataTypeForArrayValue<T>(T[] value) where T : IConvertible
        {
            // Virtual so that derived builders can record a different type for array values.
            return typeof(T[]);
        }

        /// <summary>
        /// Adds an error message
        /// </summary>
        /// <param name="errorMessage">The error message</param>
        public void AddErrorMessage(string errorMessage)
        {
            if (!string.IsNullOrEmpty(_errorMessage))
            {
                // Messages are joined by a blank line, so "a" followed by "b" gives "a\n\nb".
                _errorMessage += "\n\n";
            }

            _errorMessage += errorMessage;
        }

        /// <summary>
        /// Each call returns a new array copy, so callers cannot change the lists behind it.
        /// </summary>
        public IEnumerable<string> Keys => _names.ToArray();
        public IEnumerable<Type> Types => _types.ToArray();
        public IEnumerable<string> SerializedValues => _serializedValues.ToArray();
        public string MetadataErrorMessages => _errorMessage;
    }
}
