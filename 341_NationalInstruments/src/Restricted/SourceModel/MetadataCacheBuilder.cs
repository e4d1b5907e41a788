/*
 * Collects metadata as three parallel lists, where index i of names, types and serialized strings
 * together describe one entry, and gathers error messages separately. Scalars are stored with
 * Convert.ToString in the invariant culture. Arrays go through
 * MetadataSerializationUtilities.SerializeArray and record whatever type the virtual
 * GetMetadataTypeForArrayValue returns, which subclasses can change.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Implementation of <see cref="IMetadataCacheBuilder"/> that allows for the easy construction of an catalog item metadata serialized dictionary.
    /// </summary>
    internal class MetadataCacheBuilder : IMetadataCacheBuilder
    {
        public void AddMetadataValue<T>(XName key, T value) where T : IConvertible
        {
            _names.Add(key.ToString());
            _types.Add(typeof(T));
            _serializedValues.Add(Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        public void AddMetadataValue<T>(XName key, T[] value) where T : IConvertible
        {
            _names.Add(key.ToString());
            _types.Add(GetMetadataTypeForArrayValue(value));
            _serializedValues.Add(MetadataSerializationUtilities.SerializeArray(value));
        }

        public virtual Type GetMetadataTypeForArrayValue<T>(T[] value) where T : IConvertible
        {
            return typeof(T[]);
        }

        public void AddErrorMessage(string errorMessage)
        {
            // Messages are separated by a blank line: adding A then B yields A, two newlines, B,
            // and the first message gets no separator.
            if (!string.IsNullOrEmpty(_errorMessage))
            {
                 _errorMessage += "\n\n";
            }
            _errorMessage += errorMessage;
        }

        /// <summary>
        /// Each read copies the list into a new array, so callers get a snapshot that later
        /// additions do not change.
        /// </summary>
        public IEnumerable<string> Keys => _names.ToArray();
        public IEnumerable<Type> Types => _types.ToArray();
        public IEnumerable<string> SerializedValues => _serializedValues.ToArray();
        public string MetadataErrorMessages => _errorMessage;

        private List<string> _names = new List<string>();
        private List<Type> _types = new List<Type>();
        private List<string> _serializedValues = new List<string>();

        private string _errorMessage = string.Empty;
    }
}
