using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>Contains metadata about a model and its objects.</summary>
    internal sealed class MetadataDictionary : IMetadataDictionary
    {
        private readonly IDictionary<XName, object> _items = new Dictionary<XName, object>();
        private readonly IKindRegistry _kindRegistry;

        public bool TryGetValue<T>(XName key, out T value)
        {
            object foundValue;

            if (_items.TryGetValue(key, out foundValue))
            {
                // A stored value of another type throws InvalidCastException; only a missing key
                // returns false.
                value = (T)foundValue;
                return true;
            }

            value = default(T);
            return false;
        }

        /// <summary>
        /// Gets the kind associated with the given key.
        /// </summary>
        /// <param name="key">The XName to look up.</param>
        /// <param name="kind">
        /// When this method returns, contains the kind associated with the XName, if found; otherwise, null.
        /// This parameter is passed uninitialized.
        /// </param>
        /// <returns>true if the kind associated with the XName was found; otherwise, false.</returns>
        /// <exception cref="KeyNotFoundException">
        /// Thrown if the export filter information key exists, but does not refer to a kind that exists.
        /// </exception>
        public bool TryGetKind(XName key, out KindInfo kind)
        {
            kind = null;

            string kindIdString;
            // The value must be a string kind id; XName.Get parses the expanded "{ns}local" form.
            if (TryGetValue(key, out kindIdString))
            {
                XName kindId = XName.Get(kindIdString);

                if (!_kindRegistry.TryFindKind(kindId, out kind))
                {
                    throw new KeyNotFoundException("The kind was stored in the dictionary but no kind was registered in the system");
                }

                return true;
            }

            return false;
        }

        private MetadataDictionary(IKindRegistry kindRegistry)
        {
            _kindRegistry = kindRegistry;
        }

        public static Builder CreateBuilder(IKindRegistry kindRegistry)
        {
            return new Builder(kindRegistry);
        }

        public class Builder : IMetadataDictionaryBuilder
        {
            private readonly MetadataDictionary _metadata;

            internal Builder(IKindRegistry kindRegistry)
            {
                _metadata = new MetadataDictionary(kindRegistry);
            }

            public void Add(XName key, object value)
            {
                // Adding a key that already exists throws, because Dictionary.Add does not
                // overwrite.
                _metadata._items.Add(key, value);
            }

            public void AddRange(IEnumerable<KeyValuePair<XName, object>> items)
            {
                _metadata._items.AddRange(items);
            }

            public IEnumerable<KeyValuePair<XName, object>> Items => _metadata._items;

            public IMetadataDictionary ToMetadataDictionary()
            {
                // Returns the same instance the builder keeps using, so any later Add is visible
                // through the returned dictionary.
                return _metadata;
            }

            public bool TryGetKind(XName key, out KindInfo kind)
            {
                return _metadata.TryGetKind(key, out kind);
            }

            public bool TryGetValue<T>(XName key, out T value)
            {
                return _metadata.TryGetValue(key, out value);
            }
        }
    }
}
