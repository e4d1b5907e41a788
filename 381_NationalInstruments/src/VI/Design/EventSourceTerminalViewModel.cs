using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DocumentEditing;
using NationalInstruments.Shell;
using NationalInstruments.Shell.Navigation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A developer-defined event source terminal on a .NET event node.
    /// </summary>
    public sealed class EventSourceTerminalViewModel : NodeTerminalViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public EventSourceTerminalViewModel(EventSourceTerminal terminal) : base(terminal)
        {
            // A single command instance is shared by every event menu entry; each entry's
            // parameter carries the event it selects.
            _changeEventCommand = new ShellRelayCommand(HandleChangeEvent, HandleCanChangeEvent);
        }
        /// <summary>
        /// Gets the wrapped EventSourceTerminal instance.
        /// </summary>
        public EventSourceTerminal EventTerminal => (EventSourceTerminal) Terminal;

        /// <inheritdoc />
        public override IEnumerable<ICommandEx> SwitchCommands
        {
            get
            {
                // Yields no switch commands when the data type has no member events.
                if (this.DataType.HasMemberEvent())
                {
                    foreach (var eventItem in this.DataType.GetEvents())
                    {
                        yield return new ShellCommandInstance
                        {
                            LabelTitle = GetLabelTitleForEvent(eventItem),
                            Weight = 1,
                            PopupMenuParent = MenuPathCommands.RootMenu,
                            Command = _changeEventCommand,
                            CommandParameter = GetCommandParameterForEvent(eventItem)
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Change the displayed item in the diagram element when the command is executed
        /// </summary>
        private void HandleChangeEvent(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var selectedEvent = GetEventFromCommandParameter(parameter);
            // Picking the event that is already selected does nothing, so no undo entry is
            // created.
            if (selectedEvent == EventTerminal.SelectedEvent)
            {
                return;
            }
            using (var transaction = this.TransactionManager.BeginTransaction("Event selection change"))
            {
                EventTerminal.SelectedEventName = selectedEvent.GetName();
                transaction.Commit();
            }
            // The terminal appears before the border node in the node view model.
            // This means the border nodes are rearranged when event selection is changed. By default
            // the renaming looks at the "Name" property to see if it needs to be updated or not. The
            // default relationship chaser for the border node looks at the renaming done on the terminal
            // to decide to which Name the border node is resynced to.
            NotifyPropertyChanged("Name");
        }

        /// <summary>
        /// Checks the menu entry for the event that is currently selected, so the popup marks the
        /// active event.
        /// </summary>
        bool HandleCanChangeEvent(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var selectedEvent = GetEventFromCommandParameter(parameter);
            CheckableCommandParameter.SetChecked(parameter, selectedEvent == EventTerminal.SelectedEvent);
            return true;
        }

        string GetLabelTitleForEvent(ValriTor eventType)
        {
            return StockTypeAssets.GetTypeAssets(this.DataType, Host).GetEventService().GetEventName(eventType.GetName());
        }

        ICommandParameter GetCommandParameterForEvent(ValriTor eventType)
        {
            var param = new CheckableCommandParameter();
            param.AttachService(new ChangeEventParameter(eventType));
            return param;
        }

        ValriTor GetEventFromCommandParameter(ICommandParameter parameter)
        {
            // First throws if the parameter was not built by GetCommandParameterForEvent, because
            // then it has no ChangeEventParameter.
            return parameter.QueryService<ChangeEventParameter>().First().Event;
        }

        private readonly ICommandEx _changeEventCommand;
        private class ChangeEventParameter
        {
            internal ChangeEventParameter(ValriTor eventType)
            {
                Event = eventType;
            }
            internal ValriTor Event { get; }
        }
    }
}
