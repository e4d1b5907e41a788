using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Terminal whose menu lets the user pick which member event of its data type is selected.
    /// </summary>
    public sealed class EventSourceTerminalViewModel : NodeTerminalViewModel
    {
        private readonly ICommandEx _changeEventCommand;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="terminal">Terminal for which this ViewModel is being created</param>
        public EventSourceTerminalViewModel(EventSourceTerminal terminal)
            : base(terminal)
        {
            // The one command is shared by all event menu entries; each entry tells which event it
            // is for through its parameter.
            _changeEventCommand = new ShellRelayCommand(HandleChangeEvent, HandleCanChangeEvent);
        }

        ///<summary>
        /// Gets the EventSourceTerminal
        ///</summary>
        public EventSourceTerminal EventTerminal
        {
            get { return (EventSourceTerminal)Terminal; }
        }

        /// <summary>
        /// Gets a collection of commands the user can execute to change the item.
        /// </summary>
        public override IEnumerable<ICommandEx> SwitchCommands
        {
            get
            {
                // When the data type has no member events, the menu gets no entries at all.
                if (Terminal.DataType.HasMemberEvent())
                {
                    foreach (var eventEntryType in Terminal.DataType.GetEvents())
                    {
                        // Each menu entry carries its own event in its parameter, so the shared
                        // command knows which one was chosen.
                        yield return new ShellCommandInstance(_changeEventCommand)
                        {
                            LabelTitle = GetLabelTitleForEvent(eventEntryType),
                            Weight = 1,
                            PopupMenuParent = MenuPathCommands.RootMenu,
                            CommandParameter = GetCommandParameterForEvent(eventEntryType)
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Handle ModelPropertyChanged
        /// </summary>
        /// <param name="modelElement">The model element that was modified.</param>
        /// <param name="propertyName">The name of the property that was modified.</param>
        /// <param name="transactionItem">The <see cref="NationalInstruments.SourceModel.TransactionItem">TransactionItem</see> that represents this change.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
			
            // A SelectedEventName change on this terminal alters the shown name, so the name and
            // the parent's drawing are refreshed.
            if (modelElement == Model && propertyName == "SelectedEventName")
            {
                NotifyPropertyChanged("Name");
                ((ViewElementViewModel)(ParentViewModel as NodeViewModel))?.InvalidateRender();
            }
        }

        /// <summary>
        /// Handle changing the event
        /// </summary>
        private void HandleChangeEvent(ICommandParameter parameter, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var newEvent = GetEventFromCommandParameter(parameter);

            // Picking the event that is already selected returns early, so no empty transaction is
            // written to undo history.
            if (newEvent == EventTerminal.SelectedEvent)
                return;

            using (var ta = TransactionManager.BeginTransaction("Event selection change", TransactionPurpose.User))
            {
                // The selection is stored by name, not by type, so the label refresh above picks
                // it up through SelectedEventName.
                EventTerminal.SelectedEventName = newEvent.GetName();
                ta.Commit();
            }
        }

        /// <summary>
        /// Handle determining if the event changing command is doable
        /// </summary>
        private bool HandleCanChangeEvent(ICommandParameter parameter, Composition.ICompositionHost host, DocumentEditSite site)
        {
            // Besides enabling, this marks the entry for the current event as checked, so the menu
            // shows the selection.
            var newEvent = GetEventFromCommandParameter(parameter);
            parameter.SetChecked(newEvent == EventTerminal.SelectedEvent);

            // Always true; every listed event can be picked.
            return true;
        }

        /// <summary>
        /// Gets the label title for the event
        /// </summary>
        private string GetLabelTitleForEvent(ValriTor eventType)
        {
            // The label comes from the event service of the data type's assets, in natural
            // field-name format, not from the raw type name.
            var eventAssetProvider = Terminal.DataType.GetTypeAssets(Host);
            var eventService = eventAssetProvider.GetEventService();
            return eventService.GetEventName(eventType.GetName(), FieldNameFormat.Natural);
        }

        /// <summary>
        /// Gets the command parameter
        /// </summary>
        private ICommandParameter GetCommandParameterForEvent(ValriTor eventType)
        {
            var commandParam = new CheckableCommandParameter();
            commandParam.AttachService(new ChangeEventParameter(eventType));
            return commandParam;
        }

        /// <summary>
        /// Gets the actual parameter from the command parameter
        /// </summary>
        private ValriTor GetEventFromCommandParameter(ICommandParameter parameter)
        {
            // First() throws if the parameter carries no ChangeEventParameter; every parameter
            // built by GetCommandParameterForEvent attaches one.
            return parameter.QueryService<ChangeEventParameter>().First().Event;
        }

        /// <summary>
        /// Command parameter for changing events
        /// </summary>
        private class ChangeEventParameter
        {
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="eventType"></param>
            internal ChangeEventParameter(ValriTor eventType)
            {
                this.Event = eventType;
            }

            /// <summary>
            /// Event
            /// </summary>
            internal ValriTor Event { get; }
        }


    }
}
