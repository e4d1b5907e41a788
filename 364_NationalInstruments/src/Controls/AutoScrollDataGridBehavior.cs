using NationalInstruments.Core;
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// This class provides attached properties for a DataGrid to have the grid auto-scroll to show new 
    /// items when they are added to the underlying collection. It works by attaching itself to the 
    /// data grid when enabled and implementing auto-scroll using events. This way, the behavior is 
    /// encapsulated and reusable wherever it is needed.
    /// </summary>
    public class AutoScrollDataGridBehavior : DependencyObject
    {
        /// <summary>
        /// Indicates if the grid should automatically scroll to the last item when new items are added.
        /// </summary>
        public static readonly DependencyProperty AutoScrollProperty =
            DependencyProperty.RegisterAttached("AutoScroll", typeof(bool), typeof(AutoScrollDataGridBehavior),
                new PropertyMetadata(false, AutoScrollChangedCallback));

        /// <summary>
        /// Holds the scroll behavior on the element.
        /// </summary>
        public static readonly DependencyProperty AutoScrollBehaviorProperty =
            DependencyProperty.Register("AutoScrollBehavior", typeof(AutoScrollDataGridBehavior), typeof(AutoScrollDataGridBehavior),
                new PropertyMetadata(null));

        /// <summary>
        /// Found lazily because the template may not be applied when the behavior attaches; stays
        /// null until the grid has a visual tree.
        /// </summary>
        private ScrollViewer _scrollViewer;

        /// <summary>
        /// Initializes a new instance of the <see cref="AutoScrollDataGridBehavior"/> class.
        /// </summary>
        /// <param name="dataGrid">The data grid to which to attach the <see cref="AutoScrollDataGridBehavior"/>.</param>
        private AutoScrollDataGridBehavior(DataGrid dataGrid)
        {
            Attach(dataGrid);
        }

        /// <summary>
        /// Gets the data grid to which the <see cref="AutoScrollDataGridBehavior"/> is attached.
        /// </summary>
        public DataGrid DataGrid { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the auto-scroll behavior is enabled.
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// Handles the <see cref="AutoScrollProperty"/> property changed event that turns AutoScrolling on and off for data grids.
        /// </summary>
        /// <param name="dependencyObject">The dependency object that holds the <see cref="AutoScrollProperty"/> attached property.</param>
        /// <param name="args">The event arguments that contain the property and old and new values of the <see cref="AutoScrollProperty"/> attached property.</param>
        private static void AutoScrollChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            // Setting AutoScroll on anything other than a DataGrid throws rather than being
            // ignored.
            if (dependencyObject is not DataGrid dataGrid)
            {
                throw new InvalidOperationException("Dependency object must be a DataGrid.");
            }

            var newValue = (bool)args.NewValue;
            var behavior = GetAutoScrollBehavior(dependencyObject);

            // Enabling twice or disabling an unattached grid does nothing, so handlers are never
            // hooked twice.
            if (newValue && behavior is null)
            {
                var autoScrollBehavior = new AutoScrollDataGridBehavior(dataGrid);
                SetAutoScrollBehavior(dependencyObject, autoScrollBehavior);
            }
            else if (!newValue && behavior is not null)
            {
                // Unhook before clearing the stored behavior so the grid holds no handlers for a
                // discarded instance.
                behavior.Detach();
                SetAutoScrollBehavior(dependencyObject, null);
            }
        }

        /// <summary>
        /// Attach the <see cref="AutoScrollDataGridBehavior"/> to the data grid so it will work.
        /// </summary>
        /// <param name="dataGrid">The data grid that is to be the parent of the behavior.</param>
        private void Attach(DataGrid dataGrid)
        {
            DataGrid = dataGrid;
            ((INotifyCollectionChanged)dataGrid.Items).CollectionChanged += HandleItemsChanged;
            // Enabled is set before scrolling so the first ScrollToEnd actually moves to the last
            // row.
            Enabled = true;
            ScrollToEnd();
        }

        /// <summary>
        /// Locate the <see cref="ScrollViewer" /> and hook its events if not yet located.
        /// </summary>
        /// <param name="dataGrid">The parent data grid in which to locate the <see cref="ScrollViewer" />.</param>
        private void EnsureAttachedToScrollViewer(DataGrid dataGrid)
        {
            if (_scrollViewer != null)
            {
                return;
            }

            // May still be null before the grid is loaded; the next ScrollToEnd call tries again.
            _scrollViewer = VisualTreeWalker.FindVisualChild<ScrollViewer>((PlatformVisual)dataGrid);

            if (_scrollViewer != null)
            {
                _scrollViewer.ScrollChanged += HandleScrollChanged;
            }
        }

        #region Event Handlers

        /// <summary>
        /// Handles the ScrollChanged event of the _datagrid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.ScrollChangedEventArgs"/> instance containing the event data.</param>
        private void HandleScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // this is triggered when the scroll viewer changes
            // setting Enabled blindly based just on type of change (vertical up or down)
            // can sometimes work the wrong way
            // check for location in the scroll to determin if we're at the bottom
            if (e.VerticalChange < 0 && _scrollViewer.VerticalOffset != _scrollViewer.ScrollableHeight)
            {
                // if the user scrolled up
                Enabled = false;
            }
            else if (e.VerticalChange > 0 && _scrollViewer.VerticalOffset == _scrollViewer.ScrollableHeight)
            {
                // if the user scrolled down (downward is *positive* change), but not if we've back scrolled because it's not enough
                Enabled = true;
            }
            else if (_scrollViewer.ScrollableHeight == 0)
            {
                // we're at a scroll of 0 either because we haven't scrolled anything, or because
                // we're only on screens where there are less entries that can fit. in either case,
                // turn autoscroll back on
                Enabled = true;
            }
        }

        /// <summary>
        /// Handles the changes to the items in data source.  
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Collections.Specialized.NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
        private void HandleItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Every collection change, including removals and resets, scrolls to the end when
            // enabled.
            ScrollToEnd();
        }

        #endregion

        /// <summary>
        /// Detaches behavior from the underlying DataGrid putting it back in its original state.
        /// </summary>
        private void Detach()
        {
            ((INotifyCollectionChanged)DataGrid.Items).CollectionChanged -= HandleItemsChanged;
            // The scroll viewer may never have been found, so it is only unhooked when present.
            if (_scrollViewer != null) _scrollViewer.ScrollChanged -= HandleScrollChanged;
        }

        /// <summary>
        /// Auto-scrolls to the last item in the grid if auto-scrolling is enabled.
        /// </summary>
        private void ScrollToEnd()
        {
            // Retried on each call so a grid loaded after attaching still gets its scroll handler.
            EnsureAttachedToScrollViewer(DataGrid);
            if (DataGrid.Items.Count == 0 || !Enabled)
            {
                return;
            }

            // ScrollIntoView takes the item itself, hence the last element rather than an index.
            DataGrid.ScrollIntoView(DataGrid.Items[DataGrid.Items.Count - 1]);
        }

        #region Getters and Setters

        /// <summary>
        /// Sets a value indicating whether to AutoScroll the DataGrid.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">if set to <c>true</c> turns AutoScroll on.</param>
        public static void SetAutoScroll(DependencyObject element, bool value)
        {
            element.SetValue(AutoScrollProperty, value);
        }

        /// <summary>
        /// Gets a value indicating whether to AutoScroll the DataGrid.
        /// </summary>
        /// <param name="element">The element.</param>
        public static bool GetAutoScroll(DependencyObject element)
        {
            return (bool)element.GetValue(AutoScrollProperty);
        }

        /// <summary>
        /// Sets the <see cref="AutoScrollDataGridBehavior"/> on the element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetAutoScrollBehavior(DependencyObject element, AutoScrollDataGridBehavior value)
        {
            element.SetValue(AutoScrollBehaviorProperty, value);
        }

        /// <summary>
        /// Gets the <see cref="AutoScrollDataGridBehavior"/> on the element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        public static AutoScrollDataGridBehavior GetAutoScrollBehavior(DependencyObject element)
        {
            return (AutoScrollDataGridBehavior)element.GetValue(AutoScrollBehaviorProperty);
        }
        #endregion
    }
}
