/*
 * A list view for one distribution group's items that keeps its selection in step with the
 * document's selection. While loaded, it subscribes to the designer's selection-changed event. A
 * document selection change may clear this list, and a change in this list is reported to the edit
 * control. Containers are DistributionGroupListViewItem, and bring-into-view requests aimed at the
 * list itself are swallowed.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Panel containing <see cref="DistributionGroupListViewItem"/>s
    /// </summary>
    public sealed class DistributionGroupListView : NationalInstruments.Controls.Shell.ListView
    {
        static DistributionGroupListView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DistributionGroupListView), new FrameworkPropertyMetadata(typeof(DistributionGroupListView)));
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DistributionGroupListView()
        {
            this.Loaded += OnLoaded;
            this.Unloaded += OnUnloaded;
            this.SelectionChanged += OnSelectionChanged;
            this.RequestBringIntoView += OnRequestBringIntoView;
        }

        /// <summary>
        /// Null whenever the data context is not a group view model, so callers use
        /// null-conditional access.
        /// </summary>
        private DistributionGroupViewModel DistributionGroupViewModel => DataContext as DistributionGroupViewModel;

        /// <summary>
        /// Holds the unsubscribe action with the designer captured at subscribe time, so removal
        /// targets that same designer even if the edit control changes later.
        /// </summary>
        private System.Action _removeDocumentSelectionChangedHandler;

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            AddDocumentSelectionChangedHandler();
        }

        private void OnUnloaded(object sender, RoutedEventArgs routedEventArgs)
        {
            RemoveDocumentSelectionChangedHandler();
        }

        internal void AddDocumentSelectionChangedHandler()
        {
            // With no view model or edit control, nothing is subscribed and the remove action
            // stays null.
            var editControl = DistributionGroupViewModel?.EditControl;
            if (editControl != null)
            {
                var designer = editControl.Designer;
                DocumentEditControl.AddSelectionChangedHandler(designer, HandleDocumentSelectionChanged);
                _removeDocumentSelectionChangedHandler = () => DocumentEditControl.RemoveSelectionChangedHandler(designer, HandleDocumentSelectionChanged);
            }
        }

        internal void RemoveDocumentSelectionChangedHandler()
        {
            // The field is cleared before the action runs, so a second removal call finds null and
            // does nothing.
            var removeHandler = _removeDocumentSelectionChangedHandler;
            if (removeHandler != null)
            {
                _removeDocumentSelectionChangedHandler = null;
                removeHandler();
            }
        }

        private void HandleDocumentSelectionChanged(object sender, RoutedEventArgs routedEventArgs)
        {
            // When there is no edit control, the null-coalescing default of false keeps the
            // current selection.
            if (DistributionGroupViewModel.EditControl?.ShouldClearSelection(routedEventArgs as SelectionGroupChangedEventArgs, GetSelectedViewModels()) ?? false)
            {
                UnselectAll();
            }
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs selectionChangedEventArgs)
        {
            // Only selected items that are DistributionItemViewModel instances are reported,
            // because GetSelectedViewModels filters them with OfType.
            DistributionGroupViewModel?.EditControl?.NotifySelectionChanged(GetSelectedViewModels());
        }

        private IEnumerable<DistributionItemViewModel> GetSelectedViewModels()
        {
            return SelectedItems.OfType<DistributionItemViewModel>();
        }

        /// <inheritdoc/>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Each item is wrapped in a DistributionGroupListViewItem, which binds its view model
            // to the container.
            return new DistributionGroupListViewItem();
        }

        private void OnRequestBringIntoView(object sender, System.Windows.RequestBringIntoViewEventArgs args)
        {
            // Disable this event in this control as they can zero out the scroll
            // position on occasion.
            if (Equals(args.TargetObject, this))
            {
                // Only requests whose target is this list are handled; requests from child items
                // still bubble up.
                args.Handled = true;
            }
        }
    }
}
