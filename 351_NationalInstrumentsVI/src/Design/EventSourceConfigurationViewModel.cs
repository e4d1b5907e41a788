using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents the view model for event structure configuration data items.
    /// </summary>
    public class EventSourceConfigurationViewModel : ViewModelBase
    {
        /// <summary>
        /// Taken from the parent; may be null, in which case menu items are created without
        /// selection command parameters.
        /// </summary>
        private readonly DocumentEditSite _editSite;

        /// <summary>
        /// Gets the command that removes an event type selection row from the data item.
        /// </summary>
        public ICommand ClearEventTypeSelectionRow
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the list of drop down menu items.
        /// </summary>
        public List<ICommandSourceEx> MenuItems { get; } = new List<ICommandSourceEx>();

        /// <summary>
        /// Gets the parent view model.
        /// </summary>
        public EventStructureConfigurationViewModel EventStructureConfigurationViewModel { get; }

        /// <summary>
        /// Gets or sets the display name for the event source.
        /// </summary>
        public string EventSourceName { get; set; }

        /// <summary>
        /// Gets the sequence of event type selection view models.
        /// </summary>
        public ObservableCollection<EventTypeSelectionViewModel> SelectedEventTypeDataItems { get; } = new  ObservableCollection<EventTypeSelectionViewModel>();

        internal event EventHandler<EventArgs> SelectedEventsChanged;

        /// <summary>
        /// Creates a new <see cref="EventSourceConfigurationViewModel"/> object.
        /// </summary>
        /// <param name="eventSource">The event source.</param>
        /// <param name="eventStructureConfigurationViewModel">The parent view model.</param>
        public EventSourceConfigurationViewModel(IProvideDiagramEvents eventSource, EventStructureConfigurationViewModel eventStructureConfigurationViewModel)
        {
            // Model holds the event source; rows read its DiagramEvents list when created, so
            // later changes to the source do not reach existing rows.
            Model = eventSource;
            EventStructureConfigurationViewModel = eventStructureConfigurationViewModel;
            _editSite = EventStructureConfigurationViewModel.EditSite;
            // Menus are built in the constructor because they attach this instance as a service to
            // each command parameter.
            InitializeDropDownMenuItems();
            ClearEventTypeSelectionRow = new RelayCommand(ClearEventTypeSelectionDataItem);
        }

        private void OnSelectedEventsChanged()
        {
            SelectedEventsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Initialize event type selection data item with the given event type.
        /// </summary>
        /// <param name="diagramEvent">The selected event type.</param>
        internal void InitializeEventTypeSelectionRow(IDiagramEvent diagramEvent)
        {
            InitializeEventTypeSelectionRow().SetSelectedEventType(diagramEvent);
        }

        /// <summary>
        /// Initialize event type selection data item.
        /// </summary>
        internal EventTypeSelectionViewModel InitializeEventTypeSelectionRow()
        {
            // Each row gets its own copy of the source's event list.
            var eventTypeRow = new EventTypeSelectionViewModel(this, ((IProvideDiagramEvents)Model).DiagramEvents.ToList());
            // Row property changes are forwarded so the parent learns when a selected event type
            // changes.
            eventTypeRow.PropertyChanged += OnEventTypeSelectionChangeHandler;
            SelectedEventTypeDataItems.Add(eventTypeRow);
            return eventTypeRow;
        }

        internal void RemoveEventTypeSelectionRow(EventTypeSelectionViewModel eventTypeRow)
        {
            // The PropertyChanged handler on the removed row is not detached here.
            SelectedEventTypeDataItems.Remove(eventTypeRow);
            OnSelectedEventsChanged();
        }

        private void InitializeDropDownMenuItems()
        {
            PopupMenuItem menu = new PopupMenuItem(true);
            // The add command is placed first, then a separator, then the remove command; the menu
            // order follows the insertion order.
            menu.Command = EventConfigurationControlCommand.AddAdditionalEventTypeCommand;
            ((BaseCommandParameter)menu.CommandParameter).AttachService(this);

            if(_editSite != null)
            {
                // Passing this view model as the selection lets the command act on this event
                // source row.
                SelectionCommandParameter.Attach(menu, menu.CommandParameter, new EventSourceConfigurationViewModel[] { this }, _editSite, false);
            }

            MenuItems.Add(menu);
            MenuItems.Add(new NISeparator());
            menu = new PopupMenuItem(true);
            menu.Command = EventConfigurationControlCommand.RemoveEventSpecifierCommand;
            ((BaseCommandParameter)menu.CommandParameter).AttachService(this);

            if(_editSite != null)
            {
                SelectionCommandParameter.Attach(menu, menu.CommandParameter, new EventSourceConfigurationViewModel[] { this }, _editSite, false);
            }
            MenuItems.Add(menu);
        }

        private void ClearEventTypeSelectionDataItem(object eventTypeRow)
        {
            RemoveEventTypeSelectionRow((EventTypeSelectionViewModel)eventTypeRow);
        }

        private void OnEventTypeSelectionChangeHandler(object sender, PropertyChangedEventArgs e)
        {
            EventTypeSelectionViewModel eventSelectionViewModel = (EventTypeSelectionViewModel)sender;
            // Only changes to SelectedEventType raise SelectedEventsChanged; other row property
            // changes are ignored.
            if (e.PropertyName == "SelectedEventType")
            {
                OnSelectedEventsChanged();
            }
        }
    }
}
