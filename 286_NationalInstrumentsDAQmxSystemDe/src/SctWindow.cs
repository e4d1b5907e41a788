using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon;

namespace NationalInstruments.DAQmx.SystemDesigner.SctWindow
{
    #region BulkEditArgs
    internal class BulkEditArgs
    {
        #region Properties

        /// <summary>
        /// Gets or sets the column that was edited.
        /// </summary>
        public DataGridBoundColumn Column { get; set; }

        /// <summary>
        /// Gets or sets the selected items.
        /// </summary>
        public IList<object> SelectedItems { get; set; }

        /// <summary>
        /// Gets or sets the item that was edited in the collection view.
        /// </summary>
        public object EditedItem { get; set; }
        #endregion
    }
    #endregion

    #region SelectorList
    public class SelectorList
    {
        private int itemsCount;
        private int selectedIndex;
        #region constructor

        public SelectorList(IEnumerable<String> itemsSource, int selectedItemIndex = 0)
        {
            ItemsSource = itemsSource;
            itemsCount = itemsSource.Count();
            // An index at or past the end falls back to the first item; a negative index is kept
            // as given.
            selectedIndex = selectedItemIndex < itemsCount ? selectedItemIndex : 0;
        }

        public SelectorList(IEnumerable<String> itemsSource, String selectedItem = "")
            : this(itemsSource, 0)
        {
            int itemIndex = ListHelper.IndexOf(itemsSource, selectedItem);
            // Only an index above zero is taken, so a missing item (-1) leaves the first item
            // selected.
            selectedIndex = itemIndex > 0 ? itemIndex : 0;
        }

        #endregion
        #region Public Properties

        /// <summary>
        /// Gets the source of the items in the selector
        /// </summary>
        public IEnumerable<String> ItemsSource { get; }

        /// <summary>
        /// Gets or sets currently selected index
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return selectedIndex;
            }
            set
            {
                // Clamped into 0..itemsCount-1. For example, with 3 items, 5 becomes 2 and -1
                // becomes 0. itemsCount is counted once in the constructor.
                selectedIndex = Math.Min(Math.Max(value, 0), itemsCount - 1);
            }
        }

        /// <summary>
        /// Gets or sets currently selected item i.e. an object in <see cref="ItemsSource"/>
        /// </summary>
        public String SelectedItem
        {
            get { return ItemsSource.ElementAt(SelectedIndex); }
            set
            {
                int itemIndex = ListHelper.IndexOf(ItemsSource, value);
                // A value not found in ItemsSource is ignored, and the current selection stays.
                if (itemIndex >= 0)
                {
                    selectedIndex = itemIndex;
                }
            }
        }

        #endregion
    }
    #endregion
}
