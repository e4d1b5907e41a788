using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Metadata dictionary.
    /// </summary>
    internal sealed class MetadataDictionary : IMetadataDictionary
    {
        /// <summary>
        /// Metadata Dictionary Builder.
        /// </summary>
        public class Builder : IMetadataDictionaryBuilder
        {
            private readonly MetadataDictionary _metadata;

            internal Builder(IKindRegistry kindRegistry)
            {
                // The builder owns the single dictionary instance, and ToMetadataDictionary hands
                // out that same instance, so Add calls made after conversion are still visible
                // through the returned dictionary.
                _metadata = new MetadataDictionary(kindRegistry);
            }

            /// <summary>
            /// Add metadata to the dictionary.
            /// </summary>
            /// <param name="key">Name of the metadata.</param>
            /// <param name="value">Value of the metadata.</param>
            public void Add(XName key, object value)
            {
                // Throws ArgumentException from Dictionary on a duplicate key or null key.
                _metadata._items.Add(key, value);
            }

            /// <summary>
            /// Add metadata to the dictionary.
            /// </summary>
            /// <param name="items">The key-value pairs to add.</param>
            public void AddRange(IEnumerable<KeyValuePair<XName, object>> items)
            {
                // Also fails on the first duplicate key, leaving any earlier pairs from the batch
                // already added.
                _metadata._items.AddRange(items);
            }

            /// <summary>
            /// Gets the items in the dictionary.
            /// </summary>
            public IEnumerable<KeyValuePair<XName, object>> Items => _metadata._items;

            /// <summary>
            /// Converts to a dictionary.
            /// </summary>
            /// <returns>The resulting dictionary.</returns>
            public IMetadataDictionary ToMetadataDictionary()
            {
                return _metadata;
            }

            /// <summary>
            /// Try to get the metadata value.
            /// </summary>
            /// <param name="key">Key to look up in the dictionary</param>
            /// <param name="kind">Kind of the value if found, null otherwise.</param>
            /// <returns>True if the value is found.</returns>
            public bool TryGetKind(XName key, out KindInfo kind)
            {
                return _metadata.TryGetKind(key, out kind);
            }

            /// <summary>
            /// Try to get the metadata value.
            /// </summary>
            /// <param name="key">Key to look up in the dictionary</param>
            /// <param name="value">Value if found, default(T) otherwise.</param>
            /// <returns>True if the value is found.</returns>
            public bool TryGetValue<T>(XName key, out T value)
            {
                return _metadata.TryGetValue(key, out value);
            }
        }

        private readonly IKindRegistry _kindRegistry;
        private readonly IDictionary<XName, object> _items = new Dictionary<XName, object>();

        private MetadataDictionary(IKindRegistry kindRegistry)
        {
            _kindRegistry = kindRegistry;
        }

        /// <summary>
        /// Creates a dictionary builder.
        /// </summary>
        public static Builder CreateBuilder(IKindRegistry kindRegistry)
        {
            return new Builder(kindRegistry);
        }

        /// <summary>
        /// Try to get the metadata value.
        /// </summary>
        /// <param name="key">Key to look up in the dictionary</param>
        /// <param name="value">Value if found, default(T) otherwise.</param>
        /// <returns>True if the value is found.</returns>
        public bool TryGetValue<T>(XName key, out T value)
        {
            // The cast to T throws InvalidCastException when the stored object is not a T; only a
            // missing key returns false.
            if (_items.TryGetValue(key, out var temp))
            {
                value = (T)temp;
                return true;
            }

            value = default(T);
            return false;
        }

        /// <summary>
        /// Try to get the metadata value.
        /// </summary>
        /// <param name="key">Key to look up in the dictionary</param>
        /// <param name="kind">Kind of the value if found, null otherwise.</param>
        /// <returns>True if the value is found.</returns>
        public bool TryGetKind(XName key, out KindInfo kind)
        {
            kind = null;
            // Kinds are stored as strings holding an XName, for example "{ns}Name", and XName.Get
            // parses that expanded form.
            if (!this.TryGetValue<string>(key, out var value))
            {
                return false;
            }

            var kindName = XName.Get((string)value);
            if (!_kindRegistry.TryFindKind(kindName, out kind))
            {
                // A stored kind name that the registry does not know is treated as an
                // inconsistency and throws rather than returning false.
                throw new KeyNotFoundException("The kind was stored in the dictionary but no kind was registered in the system");
            }

            return true;
        }
    }
}
