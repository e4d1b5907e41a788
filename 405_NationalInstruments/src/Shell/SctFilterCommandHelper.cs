using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// The text filter of a scalable configuration table's tool bar: the rows any of whose filter columns hold the typed
    /// text (ignoring case).
    /// </summary>
    public static class SctFilterCommandHelper
    {
        /// <summary>The command of a table tool bar's filter controls: a project whose feature set doesn't let it execute
        /// shows the tool bar without them (341's table tool bar asks the feature set).</summary>
        public static readonly NationalInstruments.Core.ICommandEx SctFilterToolBarCommand = new NationalInstruments.Controls.Shell.ShellRelayCommand { UniqueId = "SCT.FilterToolBar" };

        /// <summary>
        /// Adds the filter of the text to the table's filters (nothing for an empty text); the caller filters the table.
        /// </summary>
        /// <param name="sctViewModel">The view model of the table.</param>
        /// <param name="text">The text.</param>
        /// <param name="filterColumns">The columns the text is looked for in.</param>
        public static void SetCustomTextFilter(SctViewModel sctViewModel, string text, IEnumerable<IDataColumn> filterColumns)
        {
            if (sctViewModel == null || string.IsNullOrEmpty(text))
            {
                return;
            }
            sctViewModel.AddFilterDescription(CreateTextFilterDescription(text, filterColumns ?? Enumerable.Empty<IDataColumn>()));
        }

        /// <summary>Makes the filter of the rows that hold a text in one of the columns (rows that aren't row contents pass).</summary>
        /// <param name="text">The text.</param>
        /// <param name="filterColumns">The columns.</param>
        /// <returns>The filter.</returns>
        public static FilterDescription CreateTextFilterDescription(string text, IEnumerable<IDataColumn> filterColumns)
        {
            var columns = filterColumns.ToList();
            return new FilterDescription(
                row => !(row is IRowContent content) || columns.Any(column =>
                    CultureInfo.CurrentCulture.CompareInfo.IndexOf(Convert.ToString(content.GetValue(column), CultureInfo.CurrentCulture) ?? string.Empty, text, CompareOptions.IgnoreCase) >= 0),
                null);
        }
    }
}
