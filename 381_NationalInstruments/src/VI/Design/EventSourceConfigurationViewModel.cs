using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for Event Source Configuration in EventEditor and EventStructure Configuration Fly-out.
    /// </summary>
    public class EventSourceConfigurationViewModel : ViewModelBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="eventSource"></param>
        /// <param name="eventStructureConfigurationViewModel"></param>
        public EventSourceConfigurationViewModel(IProvideDiagramEvents eventSource, EventStructureConfigurationViewModel eventStructureConfigurationViewModel)
        {
            // Model is typed loosely; InitializeEventTypeSelectionRow casts it back to
            // IProvideDiagramEvents, so it must stay that type.
            Model = eventSource;
            EventStructureConfigurationViewModel = eventStructureConfigurationViewModel;
            // The edit site is read from the parent before the menu is built, because
            // InitializeDropDownMenuItems checks it to decide whether to attach selection
            // parameters.
            _editSite = EventStructureConfigurationViewModel.EditSite;
            InitializeDropDownMenuItems();
            ClearEventTypeSelectionRow = new RelayCommand(ClearEventTypeSelectionDataItem);
        }

        /// <summary>
        /// Clear selection command
        /// </summary>
        public ICommand ClearEventTypeSelectionRow
        {
            get;
            private set;
        }

        /// <summary>
        /// List of <see cref="EventTypeSelectionViewModel"/> instances 
        /// containing SelectedEventType and OtherEventType DropDown view model.
        /// </summary>
        public ObservableCollection<EventTypeSelectionViewModel> SelectedEventTypeDataItems { get; } = new ObservableCollection<EventTypeSelectionViewModel>();

        /// <summary>
        /// List of drop down menu items containing add, clear commands.
        /// </summary>
        public List<ICommandSourceEx> MenuItems { get; } = new List<ICommandSourceEx>();

        /// <summary>
        /// Instance of <see cref="EventStructureConfigurationViewModel"/>.
        /// </summary>
        public EventStructureConfigurationViewModel EventStructureConfigurationViewModel { get; }

        /// <summary>
        /// Event Source name to display in Event Configuration Pane Event Source column.
        /// </summary>
        public string EventSourceName { get; set; }

        /// <summary>
        /// Initialize event type display name and data for event type display view model.
        /// </summary>
        /// <param name="diagramEvent"> Initial selected diagram event to populate.</param>
        internal void InitializeEventTypeSelectionRow(IDiagramEvent diagramEvent)
        {
            // Adds a new row first, then fills it; the row stays in SelectedEventTypeDataItems
            // even if setting its value throws.
            var eventTypeSelectionViewModel = InitializeEventTypeSelectionRow();
            eventTypeSelectionViewModel.InitializeSelectedEventTypeValue(diagramEvent);
        }

        /// <summary>
        /// Initialize event type display name and data for event type display view model.
        /// </summary>
        /// <returns><see cref="EventTypeSelectionViewModel"/>.</returns>
        internal EventTypeSelectionViewModel InitializeEventTypeSelectionRow()
        {
            // Each row gets its own snapshot of the source's events, so later changes to
            // DiagramEvents do not reach existing rows.
            var eventTypeSelectionViewModel = new EventTypeSelectionViewModel(_editSite, ((IProvideDiagramEvents)Model).DiagramEvents.ToList());
            SelectedEventTypeDataItems.Add(eventTypeSelectionViewModel);
            return eventTypeSelectionViewModel;
        }

        /// <summary>
        /// Remove event type display control object from list.
        /// </summary>
        /// <param name="eventTypeRow"><see cref="EventTypeSelectionViewModel"/>.</param>
        private void RemoveEventTypeSelectionRow(EventTypeSelectionViewModel eventTypeRow)
        {
            SelectedEventTypeDataItems.Remove(eventTypeRow);
        }

        /// <summary>
        /// Initalize drop down menu items with menu handlers and commands.
        /// </summary>
        private void InitializeDropDownMenuItems()
        {
            // The command parameter carries this view model as a service so the shared add command
            // can tell which event source it acts on.
            PopupMenuItem item = new PopupMenuItem(true)
            {
                Command = EventConfigurationControlCommand.AddAdditionalEventTypeCommand
            };
            item.CommandParameter.AttachService(this);

            // With no edit site the items still go into the menu, just without selection
            // parameters.
            if (_editSite != null)
            {
                SelectionCommandParameter.Attach(item, item.CommandParameter, new[] { this }, _editSite, false);              
            }
            MenuItems.Add(item);
            // Separator keeps the add item apart from the remove item; the menu order is add,
            // separator, remove.
            MenuItems.Add(new NISeparator());

            item = new PopupMenuItem(true)
            {
                Command = EventConfigurationControlCommand.RemoveEventSpecifierCommand
            };
            item.CommandParameter.AttachService(this);

            if (_editSite != null)
            {
                SelectionCommandParameter.Attach(item, item.CommandParameter, new[] { this }, _editSite, false);
            }
            MenuItems.Add(item);
        }

        /// <summary>
        /// Clear the event type display data item.
        /// </summary>
        /// <param name="eventTypeRow"><see cref="EventTypeSelectionViewModel"/>.</param>
        private void ClearEventTypeSelectionDataItem(object eventTypeRow)
        {
            // The command parameter must be an EventTypeSelectionViewModel; any other type makes
            // the cast throw.
            RemoveEventTypeSelectionRow((EventTypeSelectionViewModel)eventTypeRow);
        }

        #region private instance field
        private readonly DocumentEditSite _editSite;
        #endregion
    }
}
