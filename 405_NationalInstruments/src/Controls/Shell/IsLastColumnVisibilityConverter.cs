using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// Computes the visibility of a data grid column element from whether the column is the last visible column
    /// or the column before a separator column
    /// </summary>
    public class IsLastColumnVisibilityConverter : IMultiValueConverter
    {
        /// <summary>
        /// Returns Hidden for the last visible column, Collapsed for the column before a separator column and Visible otherwise
        /// </summary>    
        /// <param name="values">
        /// It's an array of object.
        /// The first element is an integer that store the original data grid column display index.
        /// The later is an instance of data grid
        /// </param>
        /// <param name="targetType"> System Type </param>
        /// <param name="parameter"> "Collapsed" or "Hidden", used when the values are not set</param>
        /// <param name="culture"> Culture Info </param>
        /// <returns>An instance of Visibility</returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Either binding may still be UnsetValue while bindings resolve; in that case the
            // parameter string picks the result.
            var originalIndexObj = values[0];
            var dataGridObj = values[1];

            if ((originalIndexObj != DependencyProperty.UnsetValue) && (dataGridObj != DependencyProperty.UnsetValue))
            {
                var displayColumn = (int)values[0];
                var dataGrid = (DataGrid)values[1];
                if (displayColumn != -1)
                {
                    int separator = -1;
                    int last = -1;
                    foreach (var column in dataGrid.Columns)
                    {
                        if (column is DataGridSeparatorColumn)
                        {
                            // Records the highest visible DisplayIndex found so far, in Columns
                            // collection order, as the column before the separator. Example:
                            // visible indices 0 and 1, then a separator, gives separator = 1.
                            separator = last;
                        }
                        else if (column.Visibility == Visibility.Visible && column.DisplayIndex > last)
                        {
                            // Tracks the maximum DisplayIndex among visible non-separator columns,
                            // whatever their order in the collection.
                            last = column.DisplayIndex;
                        }
                    }
                    // The last-column check comes first, so a column that is both last and before
                    // a separator is Hidden, not Collapsed.
                    if (last >= 0 && last == displayColumn)
                    {
                        return Visibility.Hidden;
                    }
                    else if (separator >= 0 && separator == displayColumn)
                    {
                        return Visibility.Collapsed;
                    }
                }
            }
            else
            {
                // Any parameter other than "Collapsed" or "Hidden", including null, falls through
                // to Visible.
                var valueCase = parameter as string;
                if (valueCase != null)
                {
                    if (valueCase == "Collapsed")
                    {
                        return Visibility.Collapsed;
                    }
                    else if (valueCase == "Hidden")
                    {
                        return Visibility.Hidden;
                    }
                }
            }
            return Visibility.Visible;
        }

        /// <summary>
        /// Unused method.
        /// </summary>
        /// <param name="value">Object</param>
        /// <param name="targetTypes">System Type Array</param>
        /// <param name="parameter">Unused parameter</param>
        /// <param name="culture">Culture Info</param>
        /// <returns>object[]. Throws exception</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
