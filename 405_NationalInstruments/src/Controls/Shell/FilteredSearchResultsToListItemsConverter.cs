using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// FilteredSearchResult  to Observable Collection converter for binding the filtered search results to the list view in the ShellWindow
    /// </summary>
    class FilteredSearchResultsToListItemsConverter : IMultiValueConverter
    {
        /// <summary>
        /// Converts the given parameters to ObservableCollection<FilteredTreeViewListDisplayItem> which is the binding source to List View in the ShellWindow
        /// </summary>
        /// <param name="values">The two bound parameters in the binding expression</param>
        /// <param name="targetType">The expected target type and is Observable Collection<FilteredTreeViewListDisplayItem></param>
        /// <param name="parameter">parameter for converter</param>
        /// <param name="culture">culture information of converter</param>
        /// <returns>The converted Observable Collection<FilteredTreeViewListDisplayItem></returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // values[0] must be a sequence of objects and values[1] a non-generic IList. Any other
            // type is treated as null, which gives an empty list or no selected items.
            var filteredResults = values[0] as IEnumerable<object>;
            // This null case means that if the selection binding is not available yet, every item
            // shows as unselected.
            var selectedItems = values[1] as IList;
            return GenerateListDisplayItems(filteredResults, selectedItems);
        }

        /// <summary>
        /// Generates the list display items from the raw data of the filtered search results
        /// </summary>
        /// <param name="filteredResults">The filtered results which should be set as items on the list view</param>
        /// <param name="selectedItems">The selected items in FilteredTreeView which will be used to determine selection state</param>
        /// <returns>ObservableCollection<FilteredTreeViewListDisplayItem> containing the items ready for consumption by the List View</returns>
        private ObservableCollection<FilteredTreeViewListDisplayItem> GenerateListDisplayItems(IEnumerable<object> filteredResults, IList selectedItems)
        {
            // A new collection is built on each conversion, so the list view gets fresh items and
            // not changes to the old ones.
            var listItems = new ObservableCollection<FilteredTreeViewListDisplayItem>();
            if (filteredResults != null)
            {
                foreach (var item in filteredResults)
                {
                    var convertedItem = new FilteredTreeViewListDisplayItem();
                    var dataItem = FilteredTreeView.GetAsDataItem(item);
                    convertedItem.OriginalItem = item;
                    // If the item has no data-item form or no display content, its ToString text
                    // is shown instead.
                    convertedItem.DisplayContent = (dataItem != null && dataItem.DisplayContent != null) ? dataItem.DisplayContent : item.ToString();
                    convertedItem.IsReadOnly = (dataItem != null) ? dataItem.IsSelectionStateUnchangeable : false;
                    // Selection is tested with IList.Contains, so it relies on the items' equality
                    // and not on which display wrapper holds them.
                    convertedItem.IsSelected = selectedItems != null && selectedItems.Contains(item);
                    convertedItem.GroupName = (dataItem != null)? dataItem.GroupName : null;
                    convertedItem.InfoTipProvider = (dataItem != null) ? dataItem.InfoTipProvider : null;
                    convertedItem.InfoTipStyle = (dataItem != null) ? dataItem.InfoTipStyle : null;
                    listItems.Add(convertedItem);
                }
            }
            return listItems;
        }

        /// <summary>
        /// Converts a binding target value to the source binding values.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetTypes">The types of the target objects.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// An array of values that have been converted from the target value back to the source values.
        /// </returns>
        /// <exception cref="System.NotSupportedException"></exception>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // This binding flows one way only; list changes are not written back through this
            // converter.
            throw new NotSupportedException();
        }
    }
}
