using System.Collections.Concurrent;
using NationalInstruments.Restricted.DataTypes;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// A attribute storage class.
    /// </summary>
    /// <typeparam name="T">Type for attribute storage.</typeparam>
    public sealed class AttributeStorage<T> : IAttributeStorageEntry
    {
        /// <summary>
        /// Entries are keyed by the storage id of a type, not by the ValriTor itself, so two ValriTor
        /// values with the same storage id share one entry.
        /// </summary>
        private ConcurrentDictionary<AttributeStorageId, T> _attributeValues;

        /// <summary>
        /// Initializes a new instance of the <see cref="AttributeStorage{T}"/> class.
        /// </summary>
        internal AttributeStorage()
        {
            _attributeValues = new ConcurrentDictionary<AttributeStorageId, T>();
        }

        /// <summary>
        /// Gets the attribute value.
        /// </summary>
        /// <param name="type">The type to get.</param>
        /// <returns>The attribute value.</returns>
        public T GetAttributeValue(ValriTor type)
        {
            // Throws KeyNotFoundException if nothing was set for the type; use
            // TryGetAttributeValue when absence is expected.
            return _attributeValues[type.GetAttributeStorageID()];
        }

        /// <summary>
        /// Sets the attribute value.
        /// </summary>
        /// <param name="type">The type to set.</param>
        /// <param name="value">The value to set.</param>
        public void SetAttributeValue(ValriTor type, T value)
        {
            // Setting again replaces the earlier value instead of failing.
            _attributeValues[type.GetAttributeStorageID()] = value;
        }

        /// <summary>
        /// Attempts to get an attribute storage value.
        /// </summary>
        /// <param name="type">Type to check for attribute storage.</param>
        /// <param name="value">Reference to T that is sourced from attribute storage.</param>
        /// <returns>Returns true if attribute is in attribute storage.</returns>
        public bool TryGetAttributeValue(ValriTor type, out T value)
        {
            return _attributeValues.TryGetValue(type.GetAttributeStorageID(), out value);
        }

        /// <summary>
        /// Removes the attribute value associated with the type.
        /// </summary>
        /// <param name="id">The id to remove.</param>
        void IAttributeStorageEntry.RemoveEntry(AttributeStorageId id)
        {
            T tempValue;
            // A missing id is ignored, so removing twice is harmless.
            _attributeValues.TryRemove(id, out tempValue);
        }

        /// <summary>
        /// Clears the attribute values (For unit test purposes).
        /// </summary>
        public void Clear()
        {
            _attributeValues.Clear();
        }
    }
}
