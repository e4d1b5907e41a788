/*
 * Builds and drives the event type drop-down of an event source configuration. The constructor
 * takes the edit site from the parent configuration and turns the given diagram events into menu
 * items. It splits them into notify events and filter events by whether an event has default
 * filter node properties, and groups them into category submenus. Each item carries a relay
 * command whose parameter holds its diagram event and the configuration view model. The
 * can-execute handler sets the item's check mark and disables events already in use, and the
 * execute handler makes that event the selected one, updating both the event and its name.
 */
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using System.Windows;
using System.Linq;
using NationalInstruments.Controls.Shell;
using System.Windows.Controls;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
    public class EventTypeSelectionViewModel : ViewModelBase
    {
        private readonly DocumentEditSite _editSite;
        private readonly EventSourceConfigurationViewModel _eventSourceConfiguration;
        private IDiagramEvent _selectedEventType;
        private string _selectedEventTypeName;

        /// <summary>
        /// Gets or set the selected Event type
        /// </summary>
        public IDiagramEvent SelectedEventType
        {
            get { return _selectedEventType; }
            set
            {
                // Change notification is raised only when the value actually differs, so assigning
                // the same event again raises nothing.
                if (!Equals(_selectedEventType, value))
                {
                    _selectedEventType = value;
                    NotifyPropertyChanged(nameof(SelectedEventType));
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected Event type name
        /// </summary>
        public string SelectedEventTypeName
        {
            get { return _selectedEventTypeName; }
            set
            {
                if (!Equals(_selectedEventTypeName, value))
                {
                    _selectedEventTypeName = value;
                    NotifyPropertyChanged(nameof(SelectedEventTypeName));
                }
            }
        }

        /// <summary>
        /// Holds the notify items, then one separator, then the filter items; it is filled once
        /// from the constructor.
        /// </summary>
        public List<ICommandSourceEx> EventTypeDropDownItems { get; } = new List<ICommandSourceEx>();

        public EventTypeSelectionViewModel(EventSourceConfigurationViewModel eventSourceConfiguration, List<IDiagramEvent> diagramEvents)
        {
            // The configuration's EditSite may be null, in which case the menu items are built
            // without a selection command parameter.
            _editSite = eventSourceConfiguration.EventStructureConfigurationViewModel.EditSite;
            _eventSourceConfiguration = eventSourceConfiguration;
            InitializeEventTypeDropDownItem(diagramEvents);
        }

        internal void SetSelectedEventType(IDiagramEvent diagramEvent)
        {
            SelectedEventType = diagramEvent;
            // The name is read from the event just stored, so diagramEvent must not be null.
            // SelectedEventType is set first so that both notifications describe the same event.
            SelectedEventTypeName = SelectedEventType.EventName;
        }

        #region private helpers
        private void InitializeEventTypeDropDownItem(List<IDiagramEvent> diagramEvents)
        {
            List<PopupMenuItem> notifyEvents = new List<PopupMenuItem>();
            List<PopupMenuItem> filterEvents = new List<PopupMenuItem>();
            var notifyEventCategoriesForEventType = new Dictionary<string, PopupMenuItem>();
            var filterEventCategoriesForEventType = new Dictionary<string, PopupMenuItem>();

            var notifyTopLevelMenuItem = new PopupMenuItem(false)
            {
                Header = LocalizedStrings.NotifyEventsTopLevelHeader,
                StaysOpenOnClick = true,
                FontWeight = FontWeights.Bold,
                Foreground = PlatformBrushes.NIBlack,
                ShowIcon = false
            };

            var filterTopLevelMenuItem = new PopupMenuItem(false)
            {
                Header = LocalizedStrings.FilterEventsTopLevelHeader,
                StaysOpenOnClick = true,
                FontWeight = FontWeights.Bold,
                Foreground = PlatformBrushes.NIBlack,
                ShowIcon = false
            };

            // A group gets its bold header only when at least one event falls in it. For example,
            // with only filter events the notify list stays empty, and the drop-down holds just
            // the separator followed by the filter group.
            if (diagramEvents.Any(diagramEvent => diagramEvent.DefaultEventFilterNodeProperties.Any() == false))
            {
                notifyEvents.Add(notifyTopLevelMenuItem);
            }

            if (diagramEvents.Any(diagramEvent => diagramEvent.DefaultEventFilterNodeProperties.Any()))
            {
                filterEvents.Add(filterTopLevelMenuItem);
            }

            // Sorting by category and then name means category submenus are created in
            // alphabetical order and filled alphabetically. Events with a null or empty category
            // sort ahead of named ones and go straight into their group's list.
            foreach (var diagramEvent in diagramEvents.OrderBy(diagramEvent => diagramEvent.CategoryName).ThenBy(e => e.EventName))
            {
                bool isFilterEvent = diagramEvent.DefaultEventFilterNodeProperties.Any();

                PopupMenuItem categorizedMenu = null;
                string categoryName = diagramEvent.CategoryName;

                if (isFilterEvent)
                {
                    // A category submenu is created for the first event of that category in this
                    // group and reused from the dictionary afterwards. Notify and filter events
                    // keep separate dictionaries, so a category shared by both kinds yields one
                    // submenu in each group.
                    if (!string.IsNullOrEmpty(categoryName) && !filterEventCategoriesForEventType.TryGetValue(categoryName, out categorizedMenu))
                    {
                        categorizedMenu = new PopupMenuItem(true) { Header = categoryName, ShowIcon = false };
                        filterEventCategoriesForEventType.Add(categoryName, categorizedMenu);
                        filterEvents.Add(categorizedMenu);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(categoryName) && !notifyEventCategoriesForEventType.TryGetValue(categoryName, out categorizedMenu))
                    {
                        categorizedMenu = new PopupMenuItem(true) { Header = categoryName, ShowIcon = false };
                        notifyEventCategoriesForEventType.Add(categoryName, categorizedMenu);
                        notifyEvents.Add(categorizedMenu);
                    }
                }

                // The command id is built from the event name; for example, an event named "Value
                // Change" gets "EventTypeSelectionViewModel:Value Change".
                ShellRelayCommand selectEventTypeCommand = new ShellRelayCommand(SelectEventType, CanSelectEventType)
                {
                    UniqueId = "EventTypeSelectionViewModel:" + diagramEvent.EventName,
                    LabelTitle = diagramEvent.EventName
                };

                var menuItem = new PopupMenuItem(true) { ShowIcon = false, Command = selectEventTypeCommand };
                ((BaseCommandParameter)menuItem.CommandParameter).AttachService(diagramEvent);
                ((BaseCommandParameter)menuItem.CommandParameter).AttachService(_eventSourceConfiguration);

                if (_editSite != null)
                {
                    SelectionCommandParameter.Attach(menuItem, menuItem.CommandParameter,
                        new[] { this }, _editSite, false);
                }

                if (categorizedMenu != null)
                {
                    categorizedMenu.AddItem(menuItem);
                }
                else
                {
                    if (isFilterEvent)
                    {
                        filterEvents.Add(menuItem);
                    }
                    else
                    {
                        notifyEvents.Add(menuItem);
                    }
                }
            }
            EventTypeDropDownItems.AddRange(notifyEvents);
            // The separator is added in every case, even when one of the groups is empty.
            EventTypeDropDownItems.Add(new NISeparator());
            EventTypeDropDownItems.AddRange(filterEvents);
        }

        /// <summary>
        /// Returns a flag indicating whether the selected Event type drop down button
        /// can be enabled
        /// </summary>
        private bool CanSelectEventType(ICommandParameter parameter, ICompositionHost host,
            DocumentEditSite site)
        {
            // Both services are attached to every item built above; if either is missing, the item
            // reports that it cannot execute.
            var selectedDiagramEvent = parameter.QueryService<IDiagramEvent>().FirstOrDefault();
            var eventSourceConfigurationViewModel = parameter.QueryService<EventSourceConfigurationViewModel>().FirstOrDefault();

            if (selectedDiagramEvent != null && eventSourceConfigurationViewModel != null)
            {
                // The check mark shows whether this item's event is the current selection, and it
                // is refreshed as a side effect of every can-execute query.
                CheckableCommandParameter.SetChecked(
                    parameter,
                    SelectedEventType == selectedDiagramEvent);

                // Returns true only when none of the configuration's selected event type data
                // items already holds this event; an empty collection enables the item.
                return eventSourceConfigurationViewModel.SelectedEventTypeDataItems.All(
                    eventDataItem => eventDataItem.SelectedEventType != selectedDiagramEvent);
            }

            return false;
        }

        /// <summary>
        /// Sets the <see cref="SelectedEventType"/> to the <see cref="IDiagramEvent"/>
        /// selected in dropdown
        /// </summary>
        private void SelectEventType(ICommandParameter parameter, ICompositionHost host,
            DocumentEditSite site)
        {
            IDiagramEvent selectedDiagramEvent =
                          parameter.QueryService<IDiagramEvent>().FirstOrDefault();

            // An invocation whose parameter carries no event leaves the selection unchanged.
            if (selectedDiagramEvent != null)
            {
                SetSelectedEventType(selectedDiagramEvent);
            }
        }
        #endregion
    }
}
