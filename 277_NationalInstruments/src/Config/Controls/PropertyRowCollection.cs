using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Config.Controls.Primitives;
using System;

namespace NationalInstruments.Config.Controls
{
    /// <summary>
    /// A collection of <see cref="PropertyRow"/> objects.
    /// </summary>
    public class PropertyRowCollection : ObservableCollection<PropertyRow>
    {
        #region Constructor
        /// <summary>
        /// Every row added to this collection is given this stack as its owner.
        /// </summary>
        internal PropertyRowCollection(PropertyStack owner)
        {
            _owner = owner;
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Inserts an item into the collection at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="item">The object to insert.</param>
        protected override void InsertItem(int index, PropertyRow item)
        {
            // prepare new row for addition to our collection
            SetupChildRow(item);

            // The row gets its owner before it enters the list, so its templates and width
            // bindings are in place when the collection change is raised.
            base.InsertItem(index, item);

            SetRowOrders();
        }

        /// <summary>
        /// Removes the item at the specified index of the collection.
        /// </summary>
        /// <param name="index">The zero-based index of the element to remove.</param>
        protected override void RemoveItem(int index)
        {
            // cache the row, so that we can clean it up after the base removes from our collection
            PropertyRow row = base[index];
            base.RemoveItem(index);

            // The row is cleaned only after base removal, so handlers of the removal event still
            // see it owned.
            CleanUpChildRow(row);

            SetRowOrders();
        }

        /// <summary>
        /// Replaces the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to replace.</param>
        /// <param name="item">The new value for the element at the specified index.</param>
        protected override void SetItem(int index, PropertyRow item)
        {
            // cache the row we're replacing, so that we can clean it up after setting our collection to the new value
            PropertyRow oldRow = base[index];

            SetupChildRow(item);
            base.SetItem(index, item);

            // Orders are recomputed when either row is visible; if both rows are collapsed, no
            // visible row's order changes.
            if (oldRow.Visibility == Visibility.Visible || item.Visibility == Visibility.Visible)
            {
                SetRowOrders();
            }

            CleanUpChildRow(oldRow);
        }

        /// <summary>
        /// Removes all elements from the collection.
        /// </summary>
        protected override void ClearItems()
        {
            // clean up all our children rows -- remove links to the owner
            foreach (PropertyRow row in Items)
            {
                CleanUpChildRow(row);
            }

            // Row orders are not recomputed; no rows remain.
            base.ClearItems();
        }
        #endregion

        #region Private Methods
        private void SetupChildRow(PropertyRow row)
        {
            row.Owner = _owner;

            row.MouseEnter += PropertyRow_MouseEnter;

            row.IsPresentChanged += PropertyRow_IsPresentOrShouldDisplayChanged;
            row.ShouldDisplayChanged += PropertyRow_IsPresentOrShouldDisplayChanged;
        }

        private void CleanUpChildRow(PropertyRow row)
        {
            row.Owner = null;

            row.MouseEnter -= PropertyRow_MouseEnter;

            row.IsPresentChanged -= PropertyRow_IsPresentOrShouldDisplayChanged;
            row.ShouldDisplayChanged -= PropertyRow_IsPresentOrShouldDisplayChanged;
        }

        private void PropertyRow_MouseEnter(object sender, MouseEventArgs e)
        {
            // The direct cast throws for a non-row sender, so the null check only covers a null
            // sender.
            PropertyRow row = (PropertyRow)sender;

            if (row != null)
            {
                _owner.RaiseMouseEnterPropertyEvent(row.PropertyID);
            }
        }

        private void PropertyRow_IsPresentOrShouldDisplayChanged(object sender, EventArgs e)
        {
            SetRowOrders();
        }

        /// <summary>
        /// Orders count only visible rows, so collapsed rows between visible ones do not break
        /// corner rounding. Example: rows visible, collapsed, visible give Top, skip, Bottom.
        /// </summary>
        private void SetRowOrders()
        {
            if (this.Count == 0)
            {
                return;
            }

            // Stays -1 when no row is visible, and the second loop then sets nothing.
            int lastDisplayRowIndex = -1;
            for (int i = this.Count - 1; i >= 0; i--)
            {
                if (this.Items[i].Visibility == Visibility.Visible)
                {
                    lastDisplayRowIndex = i;
                    break;
                }
            }

            bool isFirstDisplayRow = true;
            for (int i = 0; i <= lastDisplayRowIndex; i++)
            {
                if (this.Items[i].Visibility == Visibility.Visible)
                {
                    if (isFirstDisplayRow)
                    {
                        if (i == lastDisplayRowIndex)
                        {
                            // its an only row
                            this.Items[i].SetRowOrder(PropertyRowOrder.Only);
                            // With only one visible row nothing else can need an order, so the
                            // scan stops.
                            break;
                        }
                        else
                        {
                            // its the first row displayed
                            this.Items[i].SetRowOrder(PropertyRowOrder.Top);
                        }

                        isFirstDisplayRow = false;
                    }
                    else
                    {
                        if (i == lastDisplayRowIndex)
                        {
                            // its the last row
                            this.Items[i].SetRowOrder(PropertyRowOrder.Bottom);
                        }
                        else
                        {
                            // its a middle row
                            this.Items[i].SetRowOrder(PropertyRowOrder.Middle);
                        }
                    }
                }
            }
        }
        #endregion

        #region Member Variables
        private PropertyStack _owner;
        #endregion
    }
}
