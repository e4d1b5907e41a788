/*
 * Looks up the DCO index of each data item, using a dictionary built once from the sequence passed
 * in. A lookup returns -1 for any item not in the map. The shared NoDataItemMapNeeded instance has
 * no dictionary, so every lookup on it returns -1.
 */
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Dfir;
using DataItem = NationalInstruments.MocCommon.SourceModel.DataItem;

namespace NationalInstruments.VI.SourceModel
{
    public class HtmlDataItemMap
    {
        private readonly Dictionary<DataItem, int> _dataItemToDcoIndexMap;

        /// <summary>
        /// Built through the private constructor, which leaves the dictionary null so each lookup
        /// falls back to -1.
        /// </summary>
        public static readonly HtmlDataItemMap NoDataItemMapNeeded = new HtmlDataItemMap();

        public HtmlDataItemMap(IEnumerable<DataItem> dataItems)
        {
            _dataItemToDcoIndexMap = SortableDataItemExtensions.CreateDataItemDcoIndexMap(dataItems);
        }

        private HtmlDataItemMap()
        {
        }

        /// <summary>
        /// Gets the Dco index for the provided data item.
        /// </summary>
        public int DcoIndexForDataItem(DataItem dataItem)
        {
            // -1 is the sentinel both when no map exists and when the item is missing, so callers
            // cannot tell the two cases apart.
            if (_dataItemToDcoIndexMap == null || !_dataItemToDcoIndexMap.ContainsKey(dataItem))
            {
                return -1;
            }

            return _dataItemToDcoIndexMap[dataItem];
        }
    }
}
