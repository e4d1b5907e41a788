using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.Restricted.DataManagement.Design
{
    /// <summary>
    /// Provides UI specific scrolling behavior
    /// </summary>
    public class DataPaneTreeViewBehavior : System.Windows.Interactivity.Behavior<DataTreeView>, IWeakEventListener
    {
        private bool _isInitialized;

        /// <summary>
        /// Called when this behavior is attached to the AssociatedObject.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            // Weak handlers keep the behavior from holding the tree view alive after it is gone.
            WeakEventManager<DataTreeView, RoutedEventArgs>.AddHandler(AssociatedObject, nameof(FrameworkElement.Loaded), OnTreeViewLoaded);
            WeakEventManager<DataTreeView, RoutedEventArgs>.AddHandler(AssociatedObject, nameof(FrameworkElement.Unloaded), OnTreeViewUnloaded);
        }

        /// <summary>
        /// Called when this behavior is detached from its AssociatedObject.
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();
            WeakEventManager<DataTreeView, RoutedEventArgs>.RemoveHandler(AssociatedObject, nameof(FrameworkElement.Loaded), OnTreeViewLoaded);
            WeakEventManager<DataTreeView, RoutedEventArgs>.RemoveHandler(AssociatedObject, nameof(FrameworkElement.Unloaded), OnTreeViewUnloaded);
        }

        /// <summary>
        /// Subscribes at most once; a null data context leaves the behavior waiting for the next
        /// Loaded or DataContextChanged.
        /// </summary>
        private void Initialize(DataPaneRootItemViewModel? dataPaneRootViewModel)
        {
            // We don't need to do anything when the datatool pane is not active or loaded - we need to wait until both are true
            if (!_isInitialized && dataPaneRootViewModel is not null)
            {
                // Listens weakly for this one property so a root view model that goes away is not
                // kept alive by the view.
                System.ComponentModel.PropertyChangedEventManager.AddListener(dataPaneRootViewModel, this, nameof(DataPaneRootItemViewModel.ItemToHighlight));
                _isInitialized = true;
            }
        }

        /// <summary>
        /// The flag is reset even when no view model is present, so a later Initialize can
        /// subscribe again.
        /// </summary>
        private void Uninitialize(DataPaneRootItemViewModel? dataPaneRootViewModel)
        {
            if (_isInitialized && dataPaneRootViewModel is not null)
            {
                System.ComponentModel.PropertyChangedEventManager.RemoveListener(dataPaneRootViewModel, this, nameof(DataPaneRootItemViewModel.ItemToHighlight));
            }
            _isInitialized = false;
        }

        private void OnTreeViewLoaded(object? sender, RoutedEventArgs e)
        {
            AssociatedObject.DataContextChanged += OnTreeViewDataContextChanged;
            Initialize(AssociatedObject.DataContext as DataPaneRootItemViewModel);
        }

        private void OnTreeViewUnloaded(object? sender, RoutedEventArgs e)
        {
            AssociatedObject.DataContextChanged -= OnTreeViewDataContextChanged;
            Uninitialize(AssociatedObject.DataContext as DataPaneRootItemViewModel);
        }

        private void OnTreeViewDataContextChanged(object? sender, DependencyPropertyChangedEventArgs e)
        {
            // The old data context is unsubscribed before the new one is subscribed, so only one
            // view model is ever listened to.
            Uninitialize(e.OldValue as DataPaneRootItemViewModel);
            Initialize(AssociatedObject.DataContext as DataPaneRootItemViewModel);
        }

        /// <summary>
        ///  Receives events from the centralized event manager.
        /// </summary>
        /// <param name="managerType">
        ///  The type of the System.Windows.WeakEventManager calling this method.
        /// </param>
        /// <param name="sender">
        ///  Object that originated the event.
        /// </param>
        /// <param name="e">
        ///  Event data.
        /// </param>
        /// <returns>
        ///  true if the listener handled the event. It is considered an error by the
        ///  WeakEventManager handling in WPF to register a listener for an event that
        ///  the listener does not handle. Regardless, the method should return false if
        ///  it receives an event that it does not recognize or handle.
        /// </returns>
        public bool ReceiveWeakEvent(Type managerType, object? sender, EventArgs e)
        {
            if (managerType == typeof(System.ComponentModel.PropertyChangedEventManager))
            {
                if (sender is DataPaneRootItemViewModel &&
                    e is System.ComponentModel.PropertyChangedEventArgs eventArgs &&
                    eventArgs.PropertyName == nameof(DataPaneRootItemViewModel.ItemToHighlight))
                {
                    OnItemToHighlightChanged();
                }
            }

            // True is returned for every event, handled or not.
            return true;
        }

        private void OnItemToHighlightChanged()
        {
            var treeView = AssociatedObject;
            var viewModel = treeView.DataContext as DataPaneRootItemViewModel;
            var itemToHighlight = viewModel?.ItemToHighlight;

            if (itemToHighlight is null)
            {
                return;
            }

            // Retry in later dispatch loops if the tree item is not in the tree yet
            HighlightTreeViewItem(treeView, itemToHighlight, NUMBER_OF_TRIES);

            // Stop the highlight again
            viewModel!.ItemToHighlight = null;
        }

        private static void HighlightTreeViewItem(DataTreeView treeView, DataPaneItemViewModel itemToHighlight, int numberOfRetries)
        {
            // Find the given item in the tree view
            // (i.e. the tree view item that covers this presentation item)
            var treeViewItem = GetDataTreeViewItem(treeView, itemToHighlight);
            // A container that is not generated yet is treated as not ready and retried.
            if (treeViewItem is not null)
            {
                treeViewItem.BringIntoView();       // Scroll the tree to make sure the Item is fully visible

                // Flash the item to draw attention to it
                DesignerNodeHelpers.FlashPlacedFrameworkElement(treeViewItem, null);
            }
            else if (numberOfRetries > 0)
            {
                var host = treeView.GetHost();
                // Retries run at background priority and are skipped once the host is disposed;
                // after three retries the highlight is dropped silently.
                host?.Dispatcher.BeginInvoke(AsyncTaskPriority.Background, () => { return !host.IsDisposed; },
                    () =>
                    {
                        HighlightTreeViewItem(treeView, itemToHighlight, numberOfRetries - 1);
                    }, "HighlightTreeViewItem");  // No CSP Rule
            }
        }

        private static DataTreeViewItem? GetDataTreeViewItem(DataTreeView treeView, DataPaneItemViewModel dataItem)
        {
            var stack = new Stack<DataPaneItemViewModel>();
            stack.Push(dataItem);

            // The stack holds the path from the top-level node down to the item; the root is
            // excluded because its children are the tree view's own items.
            for (var parent = dataItem.Parent; parent is not null && parent is not DataPaneRootItemViewModel; parent = parent.Parent)
            {
                stack.Push(parent);
            }

            var itemOnStack = stack.Pop();

            var treeViewItem = treeView.ItemContainerGenerator.ContainerFromItem(itemOnStack) as DataTreeViewItem;

            // Each level's container exists only when its parent is expanded and generated; a
            // missing level yields null.
            while (treeViewItem is not null && stack.Any())
            {
                itemOnStack = stack.Pop();
                treeViewItem = treeViewItem.ItemContainerGenerator.ContainerFromItem(itemOnStack) as DataTreeViewItem;
            }

            return treeViewItem;
        }

        /// <summary>
        /// Three retries means up to four attempts in total, including the first.
        /// </summary>
        private const int NUMBER_OF_TRIES = 3;
    }
}
