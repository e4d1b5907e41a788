using System.Windows.Data;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.Runtime.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Subclass in Controls library so that we can access the ItemsSourceChanged event.
    /// </summary>
    public class SortableDataGrid : ShellDataGrid
    {
        public event EventHandler<ValueChangingEventArgs<IEnumerable>> SetupSortDescriptions;

        /// <summary>
        /// This sets the sort descriptions only *after* the DataGrid's internal SortDescriptionChangeHandler has set up the ViewSortDescriptions/default sorts,
        /// so these will be preserved and used instead of the defaults.
        /// </summary>
        protected override void OnItemsSourceChanged(System.Collections.IEnumerable oldValue, System.Collections.IEnumerable newValue)
        {
            // Only ListCollectionView sources get custom sort setup; other sources keep the grid's
            // default handling.
            if (SetupSortDescriptions != null && newValue is ListCollectionView)
            {
                // Handlers run before the base call, which receives the prepared view, so the
                // descriptions they set are in place when the base handler sets up its sorts.
                SetupSortDescriptions(this, new ValueChangingEventArgs<IEnumerable>(oldValue, newValue));
            }
            base.OnItemsSourceChanged(oldValue, newValue);
        }
    }
}
