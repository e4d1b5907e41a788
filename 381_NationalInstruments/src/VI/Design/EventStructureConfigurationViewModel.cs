/*
 * Holds the state behind the event structure configuration control: the tree of event sources, the
 * sources chosen in it, and one EventSourceConfigurationViewModel per chosen source. A dictionary
 * keyed by tree item links each chosen source to its configuration entry. The observable
 * SelectedEventSources list holds the same entries for display. Previously configured events are
 * loaded through InitializePreviousSelectedEventSources, which also fills the tree's initial
 * selection. Later tree changes arrive from the control through
 * InitializeSelectedEventSourceWithDefaultEventType and RemoveEventSourceConfiguration.
 * ItemsSource must be filled before earlier events are loaded, since tree items are found by
 * searching it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Core;
using System;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for Event Configuration control.
    /// </summary>
    public class EventStructureConfigurationViewModel : ViewModelBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="editSite"> The active edit site in which this view model is being presented.
        /// null if we don't need the edit site.</param>
        public EventStructureConfigurationViewModel(DocumentEditSite editSite)
        {
            // The view is created only when requested. It gets this instance both as DataContext
            // and as ViewModel, because OnApplyTemplate reads ViewModel directly.
            CreateViewHandler = () =>
            {
                var view = new EventStructureConfigurationControl();
                view.DataContext = this;
                view.ViewModel = this;
                BindToView(view);
                return view;
            };

            EditSite = editSite;
        }

        /// <summary>
        /// Source for the tree control.
        /// </summary>
        public List<EventSourceTreeViewItem> ItemsSource { get; } = new List<EventSourceTreeViewItem>();

        /// <summary>
        /// The active edit site in which this view model is being presented.
        /// </summary>
        public DocumentEditSite EditSite { get; private set; }

        /// <summary>
        /// List of <see cref="EventSourceConfigurationViewModel"/> instances containing event source, event detail and cancel command.
        /// </summary>
        public ObservableCollection<EventSourceConfigurationViewModel> SelectedEventSources => _selectedEventSource;

        /// <summary>
        /// Initial selected items of the event sources tree control.
        /// </summary>
        public List<EventSourceTreeViewItem> InitialSelectedEventSourceTreeItems { get; } = new List<EventSourceTreeViewItem>();

        /// <summary>
        /// True if the previously selected events mix filter and notify event types.
        /// </summary>
        public bool HasErrorInEventTypeSelection { get; set; }

        /// <summary>
        /// Each earlier event adds one row to its source's entry, so two events on one source give
        /// one entry with two rows. The tree item is still preselected only once.
        /// </summary>
        internal void InitializePreviousSelectedEventSources(IEnumerable<IDiagramEvent> previousSelectedDiagramEvents)
        {
            foreach (var selectedEvent in previousSelectedDiagramEvents)
            {
                var treeItem = GetTreeItemMatchingWithEventSource((IProvideDiagramEvents)selectedEvent.EventSource);
                // A source not found in the tree gives a null item, which is neither preselected
                // nor given a configuration row.
                if (treeItem != null && !InitialSelectedEventSourceTreeItems.Contains(treeItem))
                {
                    InitialSelectedEventSourceTreeItems.Add(treeItem);
                }

                if (treeItem != null)
                {
                    InitializeSelectedEventSourceWithPreviousSelectedEventType(treeItem, selectedEvent);
                }
            }

            // True only when the list mixes both kinds. For example, one event with filter
            // properties and one without make both All checks false, so the result is true. An
            // empty list passes both All checks, giving false.
            HasErrorInEventTypeSelection = !previousSelectedDiagramEvents.All(
                selectedEvent => selectedEvent.DefaultEventFilterNodeProperties.Any())
                && !previousSelectedDiagramEvents.All(
                selectedEvent => !selectedEvent.DefaultEventFilterNodeProperties.Any());
        }

        internal void InitializeSelectedEventSourceWithDefaultEventType(EventSourceTreeViewItem treeItem)
        {
            var eventSourceViewModel = AddEventSourceConfigurationForSelectedEventSource(treeItem);
            // Controls start with their value-changed event preselected. Any other source gets a
            // row with no event type chosen.
            if (treeItem.EventSource is IControlModel)
            {
                var diagramEvent = treeItem.EventSource.DiagramEvents.FirstOrDefault(eventType => eventType is ValueChangedDiagramEvent);
                eventSourceViewModel.InitializeEventTypeSelectionRow(diagramEvent);
            }
            else
            {
                eventSourceViewModel.InitializeEventTypeSelectionRow();
            }
        }

        internal void RemoveEventSourceConfiguration(EventSourceTreeViewItem eventItem)
        {
            // The dictionary uses the tree item as its key, and EventSourceTreeViewItem does not
            // override equality, so the lookup needs the same instance that was added.
            if (!_eventSourceTreeItemToConfigurationItemMap.TryGetValue(eventItem, out var eventViewModel))
            {
                throw new InvalidStateException("The event configuration item should have been there");
            }

            _selectedEventSource.Remove(eventViewModel);
            _eventSourceTreeItemToConfigurationItemMap.Remove(eventItem);
        }

        internal void RemoveEventSourceConfiguration(EventSourceConfigurationViewModel itemToRemove)
        {
            // Removes by configuration entry, as the drop-down's remove command does, then finds
            // the matching tree key by scanning the dictionary values.
            _selectedEventSource.Remove(itemToRemove);
            var itemPairToRemove = _eventSourceTreeItemToConfigurationItemMap.FirstOrDefault(item => item.Value == itemToRemove);
            // The tree selection is reset to the remaining keys so tree and list stay in step.
            // This requires the view to have been created through CreateViewHandler.
            _eventSourceTreeItemToConfigurationItemMap.Remove(itemPairToRemove.Key);
            ((EventStructureConfigurationControl)View).EventSourceTree.SelectedItems = _eventSourceTreeItemToConfigurationItemMap.Keys.ToList();
        }

        #region private methods
        private void InitializeSelectedEventSourceWithPreviousSelectedEventType(EventSourceTreeViewItem treeItem,
            IDiagramEvent selectedEvent)
        {
            var eventSourceViewModel = AddEventSourceConfigurationForSelectedEventSource(treeItem);
            // Sorting runs before the row is added, and only on this path. Entries added later
            // from tree clicks stay at the front in newest-first order.
            SortSelectedEventSources();
            eventSourceViewModel.InitializeEventTypeSelectionRow(selectedEvent);
        }

        private EventSourceConfigurationViewModel AddEventSourceConfigurationForSelectedEventSource(EventSourceTreeViewItem eventItem)
        {
            // Reuses an existing entry, so selecting the same source again adds rows to it rather
            // than creating a second entry.
            if (!_eventSourceTreeItemToConfigurationItemMap.TryGetValue(eventItem, out var eventSourceViewModel))
            {
                eventSourceViewModel = new EventSourceConfigurationViewModel(eventItem.EventSource, this);
                eventSourceViewModel.EventSourceName = eventItem.DisplayContent;
                // New entries go to the top of the displayed list.
                _selectedEventSource.Insert(0, eventSourceViewModel);
                _eventSourceTreeItemToConfigurationItemMap[eventItem] = eventSourceViewModel;
            }
            
            return eventSourceViewModel;
        }

        private void SortSelectedEventSources()
        {
            // OrderBy is stable, so names equal under the current culture, ignoring case, such as
            // "Button" and "button", keep their relative order.
            var sortedList = _selectedEventSource.OrderBy(s => s.EventSourceName, StringComparer.CurrentCultureIgnoreCase).ToList();
            _selectedEventSource.Clear();
            _selectedEventSource.AddRange(sortedList);
        }

        private IEnumerable<EventSourceTreeViewItem> GetAllItemsInHierarchy(IList eventSourceItems)
        {
            // Yields each item before its children, giving a pre-order walk of the whole tree.
            if (eventSourceItems?.Count != 0)
            {
                foreach (EventSourceTreeViewItem item in eventSourceItems)
                {
                    yield return item;

                    foreach (var child in GetAllItemsInHierarchy(item.ChildItems))
                    {
                        yield return child;
                    }
                }
            }
        }

        private EventSourceTreeViewItem GetTreeItemMatchingWithEventSource(IProvideDiagramEvents eventSource)
        {
            // Compares event sources by reference and returns the first match in pre-order, or
            // null when none matches.
            return GetAllItemsInHierarchy(ItemsSource).FirstOrDefault(item => item != null && item.EventSource == eventSource);
        }

        #endregion

        #region private members
        private readonly ObservableCollection<EventSourceConfigurationViewModel> _selectedEventSource = new ObservableCollection<EventSourceConfigurationViewModel>();
        /// <summary>
        /// Each key's value is also an element of _selectedEventSource. Both collections are
        /// updated together on every add and remove.
        /// </summary>
        private readonly Dictionary<EventSourceTreeViewItem, EventSourceConfigurationViewModel> _eventSourceTreeItemToConfigurationItemMap = new Dictionary<EventSourceTreeViewItem, EventSourceConfigurationViewModel>();
        #endregion
    }
}
