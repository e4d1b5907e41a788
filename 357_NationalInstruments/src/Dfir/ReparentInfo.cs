using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Maintains the mapping between original and mapped DataItems in both directions.
    /// </summary>
    public sealed class ReparentInfo
    {
        /// <summary>
        /// Each mapping is stored in both directions in this one dictionary, so a lookup works from
        /// either side.
        /// </summary>
        private readonly IDictionary<DataItem, DataItem> _dataItemMap = new Dictionary<DataItem, DataItem>();

        /// <summary>
        /// Creates a new instance of the ReparentInfo object.
        /// </summary>
        public ReparentInfo()
        {
        }

        /// <summary>
        /// Gets the mapped DataItem corresponding to the supplied <see cref="DataItem"/> if there exists one.
        /// </summary>
        /// <param name="dataItem">The DataItem to find the mapped DataItem for.</param>
        /// <returns>The mapped DataItem if one exists; Null otherwise.</returns>
        public DataItem GetMappedDataItem(DataItem dataItem)
        {
            // This returns null when the item has no mapping, in either direction.
            return _dataItemMap.TryGetValue(dataItem, out var mappedItem) ? mappedItem : null;
        }

        /// <summary>
        /// Gets the mapped <see cref="DataItem"/> corresponding to the supplied <see cref="DataItem"/> if there exists one.
        /// </summary>
        /// <param name="dataItem">The DataItem to find the mapped DataItem for.</param>
        /// <param name="mappedItem">The mappedItem if one exists or <c>null</c> if one does not exist.</param>
        /// <returns><c>true</c> if a mapping exists, <c>false</c> otherwise.</returns>
        public bool TryGetMappedDataItem(DataItem dataItem, out DataItem mappedItem)
        {
            return _dataItemMap.TryGetValue(dataItem, out mappedItem);
        }

        /// <summary>
        /// Establishes the supplied DataItem to mapped DataItem map of involved DataItem objects.
        /// </summary>
        /// <param name="originalDataItem">The original DataItem to map.</param>
        /// <param name="mappedDataItem">The mapped DataItem where all data of originalDataItem was placed into.</param>
        public void AddDataItemMapping(DataItem originalDataItem, DataItem mappedDataItem)
        {
            Verifier.VerifyArgumentIsNotNull(originalDataItem, nameof(originalDataItem));
            Verifier.VerifyArgumentIsNotNull(mappedDataItem, nameof(mappedDataItem));

            // Dictionary.Add throws on a duplicate key. Mapping an item that already appears on
            // either side of an existing pair throws, as does mapping an item to itself, since the
            // second Add reuses the same key.
            _dataItemMap.Add(originalDataItem, mappedDataItem);
            _dataItemMap.Add(mappedDataItem, originalDataItem);
        }

        /// <summary>
        /// Determines if this ReparentInfo has established at least one DataItem mapping.
        /// </summary>
        /// <returns><c>True</c> if there exists at least one DataItem mapping;
        /// <c>false</c> otherwise.</returns>
        public bool AnyMapping()
        {
            // Every call adds two entries, so this is true after the first successful mapping.
            return _dataItemMap.Any();
        }
    }
}
