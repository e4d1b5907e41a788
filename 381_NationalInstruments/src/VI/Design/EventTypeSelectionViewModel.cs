/*
 * Builds the event type drop-down for one configuration row and keeps the event type chosen in it.
 * The constructor splits the source's diagram events into notify events, which have no default
 * filter node properties, and filter events. Each event item carries its IDiagramEvent as a
 * command parameter service. Choosing an item runs SelectEventType, which reads that event back
 * and stores it with its name, raising a change notification for the name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.LabVIEW.VI.Resources;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model which holds an instance of <see cref="IDiagramEvent"/> and corresponding drop down view model.
    /// </summary>
    public class EventTypeSelectionViewModel : ViewModelBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="editSite"></param>
        /// <param name="diagramEvents"></param>
        public EventTypeSelectionViewModel(DocumentEditSite editSite, List<IDiagramEvent> diagramEvents)
        {
            _editSite = editSite;
            InitializeEventTypeDropDownItem(diagramEvents);
        }

        /// <summary>
        /// Instance of event type name.
        /// </summary>
        public string SelectedEventTypeName
        {
            get { return _selectedEventTypeName; }
            set
            {
                // Skips the notification when the name is unchanged, so the view does not refresh
                // needlessly.
                if (!Equals(_selectedEventTypeName, value))
                {
                    _selectedEventTypeName = value;
                    NotifyPropertyChanged(nameof(SelectedEventTypeName));
                }
            }
        }

        /// <summary>
        /// Instance of <see cref="IDiagramEvent"/>.
        /// </summary>
        public IDiagramEvent SelectedEventType { get; set; }

        /// <summary>
        ///List of drop down menu items containing SelectedEventTypes and OtherEventTypes.
        /// </summary>
        public List<ICommandSourceEx> EventTypeDropDownItems { get; } = new List<ICommandSourceEx>();

        /// <summary>
        /// Initialize the SelectedEventTypeName and SelectedEventType from the diagram event corresponding to the control.
        /// </summary>
        /// <param name="diagramEvent"></param>
        public void InitializeSelectedEventTypeValue(IDiagramEvent diagramEvent)
        {
            // Requires a non-null event, because its EventName is read at once. SelectedEventType
            // itself raises no change notification.
            SelectedEventType = diagramEvent;
            SelectedEventTypeName = SelectedEventType.EventName;
        }

        /// <summary>
        /// Initialize drop down menu list items.
        /// </summary>
        /// <param name="diagramEvents"></param>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Popup items are managed by parent popups.")]
        private void InitializeEventTypeDropDownItem(List<IDiagramEvent> diagramEvents)
        {
            var selectedEventTypes = new List<PopupMenuItem>();
            var otherEventTypes = new List<PopupMenuItem>();

            // Notify and filter events keep separate category maps. A category name used by both
            // kinds therefore gets one submenu in each section.
            var notifyEventTypeParentsDictionary = new Dictionary<string, PopupMenuItem>();   //This dictionary map categoryname with its parent menu item
            var filterEventTypeParentsDictionary = new Dictionary<string, PopupMenuItem>();
            
            var notifyEvents = new PopupMenuItem(false) { Header = LocalizedStrings.NotifyEventsTopLevelHeader, FontWeight = FontWeights.Bold };
            var filterEvents = new PopupMenuItem(false) { Header = LocalizedStrings.FilterEventsTopLevelHeader, FontWeight = FontWeights.Bold };

            // Each bold section header is added only when at least one event of its kind exists.
            if (diagramEvents.Any(diagramEvent => !diagramEvent.DefaultEventFilterNodeProperties.Any()))
            {
                selectedEventTypes.Add(notifyEvents);
            }

            if (diagramEvents.Any(diagramEvent => diagramEvent.DefaultEventFilterNodeProperties.Any()))
            {
                otherEventTypes.Add(filterEvents);
            }

            foreach (var eventType in diagramEvents)
            {
                // Any default filter node property marks a filter event. An empty sequence marks a
                // notify event.
                var isFilterNodeEvent = eventType.DefaultEventFilterNodeProperties.Any();
                PopupMenuItem parentMenuItem = null;
                var categoryName = eventType.CategoryName;

                if (isFilterNodeEvent)
                {
                    // The first event of a category creates its submenu. Later events of that
                    // category get the stored submenu from TryGetValue. Events with a null or
                    // empty category leave parentMenuItem null.
                    if (!string.IsNullOrEmpty(categoryName) && !filterEventTypeParentsDictionary.TryGetValue(categoryName, out parentMenuItem))
                    {
                        parentMenuItem = new PopupMenuItem(true) { Header = categoryName };
                        filterEventTypeParentsDictionary.Add(categoryName, parentMenuItem);
                        otherEventTypes.Add(parentMenuItem);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(categoryName) && !notifyEventTypeParentsDictionary.TryGetValue(categoryName, out parentMenuItem))
                    {
                        parentMenuItem = new PopupMenuItem(true) { Header = categoryName };
                        notifyEventTypeParentsDictionary.Add(categoryName, parentMenuItem);
                        selectedEventTypes.Add(parentMenuItem);
                    }                    
                }

                // The unique id and label come from the event name alone.
                var command = new ShellRelayCommand(SelectEventType)
                {
                    UniqueId = "EventTypeSelectionViewModel:" + eventType.EventName,
                    LabelTitle = eventType.EventName
                };

                var item = new PopupMenuItem(true)
                {
                    Command = command
                };
                // Attaching the event lets SelectEventType retrieve it with QueryService when the
                // item is chosen.
                item.CommandParameter.AttachService(eventType);

                if (_editSite != null)
                {
                    // Without an edit site, the item gets no selection parameter, only the
                    // attached event.
                    SelectionCommandParameter.Attach(item, item.CommandParameter, new[] { this }, _editSite, false);
                }

                // Uncategorized events sit directly in their section, after the header and in
                // input order. For example, notify events A and B in category "Mouse" and an
                // uncategorized filter event C give: notify header, Mouse{A, B}, separator, filter
                // header, C.
                if (parentMenuItem != null)
                {
                    parentMenuItem.AddItem(item);
                }
                else
                {
                    if(isFilterNodeEvent)
                    {
                        otherEventTypes.Add(item);
                    }
                    else
                    {
                        selectedEventTypes.Add(item);
                    }
                }
            }

            EventTypeDropDownItems.AddRange(selectedEventTypes);
            // The separator is added even when one section is empty.
            EventTypeDropDownItems.Add(new NISeparator());
            EventTypeDropDownItems.AddRange(otherEventTypes);
        }

        /// <summary>
        /// Handler for select event type selection drop down menu.
        /// </summary>
        /// <param name="parameter">command parameter</param>
        /// <param name="host"><see cref="ICompositionHost"/>.</param>
        /// <param name="site"><see cref="DocumentEditSite"/>.</param>
        private void SelectEventType(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Takes the first IDiagramEvent attached to the parameter. The selection is left
            // unchanged when none is found.
            var selectedDiagramEvent = parameter.QueryService<IDiagramEvent>().FirstOrDefault();

            if (selectedDiagramEvent != null)
            {
                InitializeSelectedEventTypeValue(selectedDiagramEvent);
            }
        }

        #region private members
        private readonly DocumentEditSite _editSite;
        private string _selectedEventTypeName;
        #endregion
    }
}
