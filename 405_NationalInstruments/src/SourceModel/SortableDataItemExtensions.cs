using System.Collections.Generic;

namespace NationalInstruments.SourceModel;
/// <summary>
/// Provides helpers related to sorting data items.
/// </summary>
public static class SortableDataItemExtensions
{
	/// <summary>
	/// Creates a <see cref="Dictionary{TKey,TValue}"/> mapping <see cref="ISortableDataItem"/> to its DCO (data connection order) index.
	/// </summary>
	/// <typeparam name="T">A data item type.</typeparam>
	/// <param name="dataItems">The data items to sort.</param>
	/// <returns>A dictionary mapping from data item to its DCO index.</returns>
	public static Dictionary<T, int> CreateDataItemDcoIndexMap<T>(IEnumerable<T> dataItems)
		where T : class, ISortableDataItem
	{
		// Indexes are dense and start at zero: items on the connector pane come first in pane
		// order, then the rest in input order. With two pane items and one other, the values are
		// 0, 1 and 2.
		var result = new Dictionary<T, int>();

		SortDataItemsInConnectorPaneOrder(dataItems, out var dataItemsWithConnectorPaneIndex, out var dataItemsWithoutConnectorPaneIndex);
		var index = 0;
		foreach (var item in dataItemsWithConnectorPaneIndex)
		{
			// The indexer assigns rather than adds, so a duplicate item ends up with the index of
			// its last occurrence instead of throwing.
			result[item] = index++;
		}
		foreach (var item in dataItemsWithoutConnectorPaneIndex)
		{
			result[item] = index++;
		}

		return result;
	}

	/// <summary>
	/// Sorts the specified array of <see cref="ISortableDataItem"/>s in the order they appear on the connector pane.
	/// </summary>
	/// <typeparam name="T">A data item type.</typeparam>
	/// <param name="dataItems">The data items to sort.</param>
	/// <param name="dataItemsWithConnectorPaneIndex">On return contains data items with valid connector pane indexes sorted by connector pane index and then SCTLib order if no connector pane indexes are specified.</param>
	/// <param name="dataItemsWithoutConnectorPaneIndex">On return contains data items without valid connector pane indexes.</param>
	public static void SortDataItemsInConnectorPaneOrder<T>(this IEnumerable<T> dataItems, out List<T> dataItemsWithConnectorPaneIndex, out List<T> dataItemsWithoutConnectorPaneIndex)
		where T : class, ISortableDataItem
	{
		dataItemsWithConnectorPaneIndex = [];
		dataItemsWithoutConnectorPaneIndex = [];

		// Split all of the items into two categories; one that has connector pane index
		foreach (var item in dataItems)
		{
			// Only IsOnConnectorPane decides the split; the ConnectorPaneIndex value itself is not
			// checked here.
			if (item.IsOnConnectorPane)
			{
				dataItemsWithConnectorPaneIndex.Add(item);
			}
			else
			{
				dataItemsWithoutConnectorPaneIndex.Add(item);
			}
		}

		// List.Sort is not stable, so items that compare as equal have no guaranteed relative
		// order.
		dataItemsWithConnectorPaneIndex.Sort(CompareDataItemConnectorPaneIndexes);
	}

	private static int CompareDataItemConnectorPaneIndexes<T>(T item1, T item2)
		where T : class, ISortableDataItem
	{
		if (item1 == item2)
		{
			return 0;
		}

		// Inputs always sort before outputs, whatever their pane indexes.
		if (item1.IsInput && item2.IsOutput)
		{
			return -1;
		}

		if (item1.IsOutput && item2.IsInput)
		{
			return 1;
		}

		// CompareTo does not overflow, however far apart the pane indexes are.
		var result = item1.ConnectorPaneIndex.CompareTo(item2.ConnectorPaneIndex);
		// Equal indexes on distinct items give 0, so the comparison is symmetric and the order of
		// such items is left to Sort.
		return result;
	}
}
