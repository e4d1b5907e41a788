/*
 * Hosts the event structure configuration view. It finds its event source tree and configuration
 * pane in the applied template, preselects the tree items the view model lists, and passes each
 * later tree selection change to EventStructureConfigurationViewModel. Added tree items get a
 * configuration entry with a default event type, and removed ones lose theirs. The tree's count
 * label then switches between singular and plural text. ViewModel must be set before the template
 * is applied, because OnApplyTemplate reads its initial selection from it. The selection handler
 * is attached only when the control raises Loaded.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Shell;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Event structure configuration control implementation.
    /// </summary>
    public class EventStructureConfigurationControl : Control
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public EventStructureConfigurationControl()
        {
            // Makes WPF look up the theme style keyed by this type, which supplies the template
            // holding the named parts.
            DefaultStyleKey = typeof(EventStructureConfigurationControl);
            this.Loaded += EventStructureConfigurationControlLoadHandler;
        }

        /// <summary>
        /// Event source tree control instance for event source selection.
        /// </summary>
        public FilteredTreeView EventSourceTree { get; set; }

        /// <summary>
        /// Configuration pane list view instance.
        /// </summary>
        public NationalInstruments.Controls.Shell.ListView EventConfigurationPane { get; set; }

        /// <summary>
        /// Instance of <see cref="EventStructureConfigurationViewModel"/>.
        /// </summary>
        public EventStructureConfigurationViewModel ViewModel { get; set; }

        /// <summary>
        /// ON APPLY TEMPLATE.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // GetTemplateChild gives null when the template has no part of that name, so the tree
            // may be absent. The cast throws if a part exists with another type.
            EventSourceTree = (FilteredTreeView)GetTemplateChild("PART_EventSourceTree");
            EventConfigurationPane = (NationalInstruments.Controls.Shell.ListView)GetTemplateChild("PART_EventConfigurationPane");

            if (EventSourceTree != null)
            {
                EventSourceTree.SearchResultsDisplayMode = FilteredTreeView.FilteredTreeViewSearchDisplayMode.ParentsAndMatches;
                // Seeds the tree with the sources already configured, which the view model
                // collected in InitializePreviousSelectedEventSources.
                EventSourceTree.SelectedItems = ViewModel.InitialSelectedEventSourceTreeItems;             
            }
        }

        private void EventStructureConfigurationControlLoadHandler(object o, RoutedEventArgs e)
        {
            // The handler is attached only once the control has loaded. It is never detached here,
            // so each Loaded raise adds another subscription.
            EventSourceTree.SelectionChanged += OnFilteredTreeViewSelectionChanged;
        }

        /// <summary>
        /// Walks nested ILists depth first, so [a, [b, [c]]] yields a, b, c. Strings are not IList
        /// and are returned whole.
        /// </summary>
        private static IEnumerable<object> FlattenToSingleDimensionList(IEnumerable list)
        {
            foreach (var item in list)
            {
                var innerListAsIList = item as IList;

                if (innerListAsIList != null)
                {
                    foreach (var itemInMultiDimensionList in FlattenToSingleDimensionList(innerListAsIList))
                    {
                        yield return itemInMultiDimensionList;
                    }
                }
                else
                {
                    yield return item;
                }
            }
        }

        private void OnFilteredTreeViewSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var treeView = sender as FilteredTreeView;
            // Both values are null when the sender is not a FilteredTreeView, and then the change
            // is ignored.
            var selectedItemsAsList = treeView?.SelectedItems;
            if (selectedItemsAsList != null)
            {
                // Added items are handled first; if one change both adds and removes, the removals are
                // handled after them.
                if (e.AddedItems.Count > 0)
                {
                    // The selection arguments may hold nested lists or other objects. Only
                    // EventSourceTreeViewItem instances reach the view model.
                    foreach (var eventSourceTreeViewItem in FlattenToSingleDimensionList(e.AddedItems).OfType<EventSourceTreeViewItem>())
                    {
                        ViewModel.InitializeSelectedEventSourceWithDefaultEventType(eventSourceTreeViewItem);
                    }
                }
                if (e.RemovedItems.Count > 0)
                {
                    foreach (var eventSourceTreeViewItem in FlattenToSingleDimensionList(e.RemovedItems).OfType<EventSourceTreeViewItem>())
                    {
                        // Each removed item must have been added earlier, or
                        // RemoveEventSourceConfiguration throws InvalidStateException.
                        ViewModel.RemoveEventSourceConfiguration(eventSourceTreeViewItem);
                    }
                }

                // A count of exactly one picks the singular template. Zero and counts above one
                // use the plural text.
                string selectedItemsStatus = (selectedItemsAsList.Count == 1) ?
                        LocalizedStrings.EventStructureConfiguration_SelectedItemCount :
                        LocalizedStrings.EventStructureConfiguration_SelectedItemsCount;

                if (EventSourceTree != null)
                {
                    EventSourceTree.SelectedItemsCountTemplate = selectedItemsStatus;
                }
            }
        }
    }
}
