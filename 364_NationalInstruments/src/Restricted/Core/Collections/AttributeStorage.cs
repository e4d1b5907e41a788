/*
 * Defines three pieces used with attribute storage: a lock-guarded registry of storages that can
 * remove one entry id from all of them, a value-type id that is compared by its number, and a
 * factory that hands out increasing ids. Ids come from the factory, storages are registered in the
 * container, and removing an id walks a snapshot of the registered storages.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Collections;
using NationalInstruments.Collections.Proxies;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.Restricted.Core.Collections
{
    /// <summary>
    /// Container class for AttributeStorage objects with a convenient method to remove
    /// a certain entry id from all managed storages.
    /// </summary>
    internal sealed class AttributeStorageContainer
    {
        /// <summary>
        /// All access is done while holding a lock on this list.
        /// </summary>
        private readonly List<IAttributeStorageEntry> _attributeStorageEntries = new List<IAttributeStorageEntry>();

        public void AddAttributeStorage(IAttributeStorageEntry attributeStorage)
        {
            lock (_attributeStorageEntries)
            {
                _attributeStorageEntries.Add(attributeStorage);
            }
        }

        public void RemoveAttributeStorage(IAttributeStorageEntry attributeStorage)
        {
            lock (_attributeStorageEntries)
            {
                _attributeStorageEntries.Remove(attributeStorage);
            }
            // Clear runs after the lock is released, so the storage's own work never holds the
            // container's lock.
            attributeStorage.Clear();
        }

        public void RemoveEntryFromAllAttributeStorage(AttributeStorageId id)
        {
            List<IAttributeStorageEntry> attributeStorage;
            lock (_attributeStorageEntries)
            {
                // The list is copied while locked and iterated after the lock is released. This
                // lets storages be added or removed during the loop and keeps each RemoveEntry
                // call outside the lock.
                attributeStorage = _attributeStorageEntries.ToList();
            }
            attributeStorage.ForEach(attributeStorageEntry => attributeStorageEntry.RemoveEntry(id));
        }
    }

    /// <summary>
    /// Handle for entries in an attribute storage.
    /// </summary>
    internal struct AttributeStorageId : IEquatable<AttributeStorageId>
    {
        /// <summary>
        /// Uses the value 0. Ids generated by AttributeStorageIdFactory start at 1.
        /// </summary>
        public static AttributeStorageId Invalid = new AttributeStorageId(0);

        private readonly uint _id;
        public AttributeStorageId(uint id)
        {
            _id = id;
        }

        #region Object overrides
        public override bool Equals(object obj)
        {
            // Accepts only a boxed AttributeStorageId; any other type, or null, returns false.
            return obj is AttributeStorageId && Equals((AttributeStorageId)obj);
        }

        public override int GetHashCode()
        {
            return _id.GetHashCode();
        }

        public override string ToString()
        {
            return _id.ToString(CultureInfo.InvariantCulture);
        }
        #endregion

        #region IEquatable<AttributeStoreageId> Members
        public bool Equals(AttributeStorageId other)
        {
            return _id == other._id;
        }
        #endregion
    }

    /// <summary>
    /// Instance factory for use inside an attribute storage entry.
    /// </summary>
    internal class AttributeStorageIdFactory
    {
        private readonly object _lock = new object();
        private uint _nextAttributeStorageId = 0;

        /// <summary>
        /// Increments before creating the id, so a new factory's first id is 1. Each factory counts
        /// on its own, so two factories can produce equal ids.
        /// </summary>
        public AttributeStorageId GenerateAttributeStorageId()
        {
            AttributeStorageId id;
            lock (_lock)
            {
                _nextAttributeStorageId++;
                id = new AttributeStorageId(_nextAttributeStorageId);
            }
            return id;
        }
    }

}
