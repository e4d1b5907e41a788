/*
 * Drives the event selector terminal of a register-event node. Its shift-switch menu lists each
 * event of the terminal's class data type, and picking one changes the terminal's selected event
 * type inside a transaction. Each menu entry carries an EventTypeChangeRequest built with this
 * view model, the event, whether that event is already selected, and whether the entry may run,
 * and the shared select command only looks that request up and defers to it. A context-menu toggle
 * flips the terminal's LockPanelUntilHandlerFinish flag and is enabled only when the selected
 * event type has event filtering turned off.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.LabVIEW.VI.Designer.Resources;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Class that handles the behaviors and commands of a RegisteEventSelectionTerminal.
    /// </summary>
    public sealed class RegisterEventSelectionTerminalViewModel : NodeTerminalViewModel
    {
        /// <summary>
        /// One command instance serves every menu entry, and what an entry does comes entirely from
        /// the EventTypeChangeRequest in its parameter.
        /// </summary>
        private static readonly ICommandEx _selectEventCommand = new ShellRelayCommand(HandleChangeRequest, HandleCanChangeRequest);

        /// <summary>
        /// Gets a command for setting whether or not the panel is locked until the handler finishes running.
        /// </summary>
        public static readonly ICommandEx LockPanelUntilHandlerCompletesCommand = new ShellSelectionRelayCommand(HandleLockPanelUntilHandlerCompletes, HandleCanLockPanelUntilHandlerCompletes)
        {
            UniqueId = "RegisterEventSelectionTerminal.LockPanelUntilHandlerCompletes",
            LabelTitle = VIMethodCallViewModelStrings.EventStructureViewModel_LockPanelCommandName,
            UIType = "toggle",
        };

        /// <summary>
        /// A parameter without a request is ignored.
        /// </summary>
        private static void HandleChangeRequest(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            EventTypeChangeRequest request = parameter.QueryService<EventTypeChangeRequest>().FirstOrDefault();
            if (request != null)
            {
                request.Execute();
            }
        }

        /// <summary>
        /// Without a request the entry reports false, so it stays disabled.
        /// </summary>
        private static bool HandleCanChangeRequest(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            EventTypeChangeRequest request = parameter.QueryService<EventTypeChangeRequest>().FirstOrDefault();
            if (request != null)
            {
                // This needs to be set here for the case where a parameter has changed while the shift switch menu was open.
                parameter.SetChecked(request.IsChecked);
                return request.CanExecute;
            }

            return false;
        }

        private static bool HandleCanLockPanelUntilHandlerCompletes(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // The toggle needs both a checkable parameter and the terminal; otherwise it is
            // disabled and its checked state is left as it was.
            RegisterEventSelectionTerminal terminal = parameter.QueryService<RegisterEventSelectionTerminal>().FirstOrDefault();
            var checkParam = parameter as ICheckableCommandParameter;
            if (checkParam != null && terminal != null)
            {
                // The check mark is refreshed from the terminal's current flag every time
                // enablement is queried.
                checkParam.IsChecked = terminal.LockPanelUntilHandlerFinish;

                var type = terminal.SelectedEventType;

                // Hiding does not return early, so enablement is still decided by the filter check
                // below.
                if (type.IsVoid())
                {
                    // Hide the item when void
                    parameter.Visible = false;
                }

                bool filteringEnabled;
                // Enabled only when the type carries the filter setting and that setting is false;
                // a type without it, or with filtering on, leaves the toggle disabled.
                if (RefnumAttributes.TryGetRefnumFilterEvent(type, out filteringEnabled) &&
                    !filteringEnabled)
                {
                    // Only enable the item when event filtering is disabled
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Inverts the terminal's current flag on each run instead of reading the parameter's
        /// checked state. The first selected item must be a RegisterEventCallbackNodeViewModel,
        /// because its transaction manager is used for the change; otherwise nothing changes.
        /// </summary>
        private static void HandleLockPanelUntilHandlerCompletes(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection, 
            ICompositionHost host, 
            DocumentEditSite site)
        {
            RegisterEventSelectionTerminal terminal = parameter.QueryService<RegisterEventSelectionTerminal>().FirstOrDefault();
            RegisterEventCallbackNodeViewModel model = selection.FirstOrDefault() as RegisterEventCallbackNodeViewModel;
            if (terminal != null && model != null)
            {
                using (var transaction = model.TransactionManager.BeginTransaction("Set LockPanelUntilHandlerFinish"))
                {
                    terminal.LockPanelUntilHandlerFinish = !terminal.LockPanelUntilHandlerFinish;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="ValriTor"/> of a RegisterForEventsNode.
        /// </summary>
        public ValriTor SelectedEventType
        {
            get
            {
                return RegisterEventSelectionTerminalModel.SelectedEventType;
            }

            set
            {
                // Assigning the current value opens no transaction; EventTypeChangeRequest.Execute
                // also compares before it assigns.
                if (value != SelectedEventType)
                {
                    using (var transaction = TransactionManager.BeginTransaction("Set SelectedEventType"))
                    {
                        RegisterEventSelectionTerminalModel.SelectedEventType = value;
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegisterEventSelectionTerminalViewModel" /> class.
        /// </summary>
        /// <param name="terminal">The terminal sub type.</param>
        public RegisterEventSelectionTerminalViewModel(RegisterEventSelectionTerminal terminal)
            : base(terminal)
        {
        }

        /// <summary>
        /// Gets the sub classed node model.
        /// </summary>
        public RegisterEventSelectionTerminal RegisterEventSelectionTerminalModel
        {
            // The cast relies on Terminal being the RegisterEventSelectionTerminal passed to the
            // constructor.
            get { return (RegisterEventSelectionTerminal)Terminal; }
        }

        /// <inheritdoc/>
        public override string Name
        {
            get
            {
                // A void type shows the generic event label, an event type shows its own name, and
                // any other type falls back to the base name.
                if (SelectedEventType.IsVoid())
                {
                    return LocalizedStrings.RegisterEventCallback_Event;
                }
                else
                {
                    if (SelectedEventType.IsEvent())
                    {
                        return SelectedEventType.GetName();
                    }
                }

                return base.Name;
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<ICommandEx> SwitchCommands
        {
            // As an iterator, this property builds fresh requests on each enumeration, so their
            // checked flags reflect the selected event type at the moment the menu is enumerated.
            get
            {
                // Events are listed only when the data type is a class with at least one event.
                // Each request gets canExecute true and is checked when its event equals the
                // current selection; for example, with events A and B and A selected, only A's
                // entry is checked.
                if (Terminal.DataType.IsClass() && Terminal.DataType.GetEvents().Any())
                {
                    foreach (ValriTor eventType in Terminal.DataType.GetEvents())
                    {
                        yield return new ShellCommandInstance()
                        {
                            Command = _selectEventCommand,
                            LabelTitle = eventType.GetName(),
                            PopupMenuParent = MenuPathCommands.RootMenu,
                            CommandParameter = new BaseCommandParameter(_selectEventCommand)
                            {
                                Parameter = new EventTypeChangeRequest(this, eventType, eventType.Equals(SelectedEventType), true),
                            },
                        };
                    }
                }
                else
                {
                    // Otherwise a single placeholder entry is produced whose request holds
                    // ValriTor.Unset with canExecute false, so it shows disabled and unchecked,
                    // and Execute would skip it because the type is unset.
                    yield return new ShellCommandInstance()
                    {
                        Command = _selectEventCommand,
                        LabelTitle = LocalizedStrings.RegisterEventCallback_NoEvents,
                        PopupMenuParent = MenuPathCommands.RootMenu,
                        CommandParameter = new BaseCommandParameter(_selectEventCommand)
                        {
                            Parameter = new EventTypeChangeRequest(this, ValriTor.Unset, false, false),
                        },
                    };
                }
            }
        }

        /// <inheritdoc/>
        public override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);
            // The lock-panel toggle is added after the base items and carries this terminal for
            // the handlers to find.
            args.Add(new ShellCommandInstance(LockPanelUntilHandlerCompletesCommand, Terminal));
        }
    }
}
