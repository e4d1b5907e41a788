using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model of the event structure's configuration popup: the tree of event sources and, for each selected source,
    /// its event type rows. The case it configures takes the events the rows select.
    /// </summary>
    public class EventStructureConfigurationViewModel : ViewModelBase
    {
        private readonly ObservableCollection<EventSourceConfigurationViewModel> _selectedEventSources = new ObservableCollection<EventSourceConfigurationViewModel>();
        private readonly Dictionary<EventSourceTreeViewItem, EventSourceConfigurationViewModel> _treeItemToConfiguration = new Dictionary<EventSourceTreeViewItem, EventSourceConfigurationViewModel>();
        private PlatformVisual _view;
        private bool _initializing;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventStructureConfigurationViewModel"/> class.
        /// </summary>
        /// <param name="editSite">The active edit site in which this view model is presented; null if none is needed.</param>
        /// <param name="eventDiagram">The event case this view model configures.</param>
        public EventStructureConfigurationViewModel(DocumentEditSite editSite, EventDiagram eventDiagram)
        {
            EditSite = editSite;
            EventDiagram = eventDiagram;
        }

        /// <summary>Gets the source for the tree control.</summary>
        public List<EventSourceTreeViewItem> ItemsSource { get; } = new List<EventSourceTreeViewItem>();

        /// <summary>Gets the active edit site in which this view model is presented.</summary>
        public DocumentEditSite EditSite { get; }

        /// <summary>Gets the event case this view model configures.</summary>
        public EventDiagram EventDiagram { get; }

        /// <summary>Gets the configurations of the selected event sources.</summary>
        public ObservableCollection<EventSourceConfigurationViewModel> SelectedEventSources => _selectedEventSources;

        /// <summary>Gets the tree items selected when the popup opens.</summary>
        public List<EventSourceTreeViewItem> InitialSelectedEventSourceTreeItems { get; } = new List<EventSourceTreeViewItem>();

        /// <summary>Gets or sets whether the previously selected events mix filter and notify event types.</summary>
        public bool HasErrorInEventTypeSelection { get; set; }

        /// <summary>Gets the configuration control, made on first use.</summary>
        public override PlatformVisual View
        {
            get
            {
                if (_view == null)
                {
                    var view = new EventStructureConfigurationControl();
                    view.DataContext = this;
                    view.ViewModel = this;
                    _view = view;
                    BindToView(_view);
                }
                return _view;
            }
        }

        internal void InitializePreviousSelectedEventSources(IEnumerable<IDiagramEvent> previousSelectedDiagramEvents)
        {
            // The case already holds these events: reading them in changes nothing.
            _initializing = true;
            foreach (var selectedEvent in previousSelectedDiagramEvents)
            {
                var treeItem = GetTreeItemMatchingWithEventSource((IProvideDiagramEvents)selectedEvent.EventSource);
                if (treeItem == null)
                {
                    continue;
                }
                if (!InitialSelectedEventSourceTreeItems.Contains(treeItem))
                {
                    InitialSelectedEventSourceTreeItems.Add(treeItem);
                }
                var eventSourceViewModel = AddEventSourceConfiguration(treeItem);
                SortSelectedEventSources();
                eventSourceViewModel.InitializeEventTypeSelectionRow(selectedEvent);
            }
            _initializing = false;

            HasErrorInEventTypeSelection = !previousSelectedDiagramEvents.All(e => e.DefaultEventFilterNodeProperties.Any())
                && !previousSelectedDiagramEvents.All(e => !e.DefaultEventFilterNodeProperties.Any());
        }

        internal void InitializeSelectedEventSourceWithDefaultEventType(EventSourceTreeViewItem treeItem)
        {
            var eventSourceViewModel = AddEventSourceConfiguration(treeItem);
            if (treeItem.EventSource.IsEventSourceType<IControlModel>())
            {
                // A control starts with its value change event, where it has one.
                var diagramEvent = treeItem.EventSource.DiagramEvents.FirstOrDefault(eventType => eventType is ValueChangedDiagramEvent);
                if (diagramEvent != null)
                {
                    eventSourceViewModel.InitializeEventTypeSelectionRow(diagramEvent);
                    return;
                }
            }
            eventSourceViewModel.InitializeEventTypeSelectionRow();
        }

        internal void RemoveEventSourceConfiguration(EventSourceTreeViewItem eventItem)
        {
            if (!_treeItemToConfiguration.TryGetValue(eventItem, out var eventSourceViewModel))
            {
                throw new InvalidStateException("The event configuration item should have been there");
            }
            RemoveEventSourceConfiguration(eventSourceViewModel);
        }

        internal void RemoveEventSourceConfiguration(EventSourceConfigurationViewModel itemToRemove)
        {
            _selectedEventSources.Remove(itemToRemove);
            itemToRemove.SelectedEventsChanged -= OnSelectedEventsChanged;
            var treeItem = _treeItemToConfiguration.FirstOrDefault(item => item.Value == itemToRemove).Key;
            if (treeItem != null)
            {
                _treeItemToConfiguration.Remove(treeItem);
            }
            if (_view != null)
            {
                var tree = ((EventStructureConfigurationControl)_view.Visual).EventSourceTree;
                if (tree != null)
                {
                    tree.SelectedItems = _treeItemToConfiguration.Keys.ToList();
                }
            }
            CommitSelectedEvents();
        }

        private EventSourceConfigurationViewModel AddEventSourceConfiguration(EventSourceTreeViewItem eventItem)
        {
            if (!_treeItemToConfiguration.TryGetValue(eventItem, out var eventSourceViewModel))
            {
                eventSourceViewModel = new EventSourceConfigurationViewModel(eventItem.EventSource, this);
                eventSourceViewModel.EventSourceName = eventItem.DisplayContent;
                eventSourceViewModel.SelectedEventsChanged += OnSelectedEventsChanged;
                _selectedEventSources.Insert(0, eventSourceViewModel);
                _treeItemToConfiguration[eventItem] = eventSourceViewModel;
            }
            return eventSourceViewModel;
        }

        private void OnSelectedEventsChanged(object sender, EventArgs e)
        {
            CommitSelectedEvents();
        }

        /// <summary>
        /// Binds the case to the events its rows select, in one undoable step, when they differ from the case's events.
        /// </summary>
        private void CommitSelectedEvents()
        {
            if (_initializing || EventDiagram?.TransactionManager == null)
            {
                return;
            }
            var selectedEvents = _selectedEventSources
                .SelectMany(s => s.SelectedEventTypeDataItems)
                .Select(row => row.SelectedEventType)
                .Where(e => e != null)
                .Distinct()
                .ToList();
            var attachedEvents = EventDiagram.AttachedEvents.Select(a => a.DiagramEvent).Where(e => e != null).ToList();
            if (selectedEvents.Count == attachedEvents.Count && selectedEvents.All(EventDiagram.ContainsEvent))
            {
                return;
            }
            using (var transaction = EventDiagram.TransactionManager.BeginTransaction("Change Event"))
            {
                EventDiagram.ResetEvents(selectedEvents);
                transaction.Commit();
            }
        }

        private void SortSelectedEventSources()
        {
            var sortedList = _selectedEventSources.OrderBy(s => s.EventSourceName, StringComparer.CurrentCultureIgnoreCase).ToList();
            _selectedEventSources.Clear();
            foreach (var item in sortedList)
            {
                _selectedEventSources.Add(item);
            }
        }

        private static IEnumerable<EventSourceTreeViewItem> GetAllItemsInHierarchy(IList eventSourceItems)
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

        private EventSourceTreeViewItem GetTreeItemMatchingWithEventSource(IProvideDiagramEvents eventSource)
        {
            return GetAllItemsInHierarchy(ItemsSource).FirstOrDefault(item => item.EventSource == eventSource);
        }
    }
}
