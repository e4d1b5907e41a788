using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.DataTypes
{
	/// <summary>
	/// Keeps track of attribute storages so that one id can be removed from all of them. The lock
	/// guards only the list, not the storages themselves.
	/// </summary>
	internal sealed class AttributeStorageContainer
	{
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

			// The storage is cleared outside the lock, so storage code never runs while the list
			// is locked.
			attributeStorage.Clear();
		}

		public void RemoveEntryFromAllAttributeStorage(AttributeStorageId id)
		{
			List<IAttributeStorageEntry> storagesToClear;
			lock (_attributeStorageEntries)
			{
				// Call ToList so we are never iterating through _attributeStorageEntries while we are removing
				//	entries from one of them (happens in IAttributeStorage.RemoveEntry().  We could just
				//	iterate from the end, but then we'd still have the issue of calls to any given
				//	IAttributeStorage.RemoveEntry() removing entries from other IAttributeStorages.
				storagesToClear = _attributeStorageEntries.ToList();
			}

			// Runs outside the lock on a snapshot. A storage added or removed during the loop may
			// or may not be included.
			storagesToClear.ForEach(attributeStorageEntry => attributeStorageEntry.RemoveEntry(id));
		}

		private readonly List<IAttributeStorageEntry> _attributeStorageEntries = new List<IAttributeStorageEntry>();
	}
}
