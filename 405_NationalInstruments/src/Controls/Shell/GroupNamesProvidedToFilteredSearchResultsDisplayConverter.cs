/*
 * Chooses between two display forms of the filter results. If any result, read through
 * FilteredTreeView.GetAsDataItem, has a non-empty GroupName, the grouped value is returned
 * unchanged. Otherwise the raw and ungrouped values go through
 * FilteredSearchResultsToListItemsConverter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace NationalInstruments.Controls.Shell
{
    // Convert from the non-groupified filter results to groupwise filter results based whether or
    // not the filter results displayed in the nontabular view (treeview/listview) has group names 
    // provided.
    internal class GroupNamesProvidedToFilteredSearchResultsDisplayConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The binding must supply at least three values, in this order, or indexing throws.
            var filterResults = values[0];
            var nonGroupifiedFilterResults = values[1];
            var groupifiedFilterSearchResults = values[2];
            // One grouped item is enough. For example, with three results where only the second
            // has a GroupName, the method still returns values[2].
            if (filterResults != null
                && (filterResults as IEnumerable<object>).Any(result =>
                {
                    var item = FilteredTreeView.GetAsDataItem(result);
                    return item != null && !string.IsNullOrEmpty(item.GroupName);
                }))
            {
                return groupifiedFilterSearchResults;
            }

            return new FilteredSearchResultsToListItemsConverter().Convert(new object[] { filterResults, nonGroupifiedFilterResults }, null, null, null);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
