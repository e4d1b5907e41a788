/*
 * Supplies the designer view models for the two terminal kinds of a register event callback node,
 * plus a small request object that drives event selection. The callback terminal adds a "create
 * callback VI" command to its context menu and passes itself as the command parameter. The
 * command's handlers read the terminal back from that parameter, locate the node view model, and
 * ask it to create and wire a static VI reference node. The selection terminal builds one menu
 * entry per event of its class data type, and each entry carries an EventTypeChangeRequest that
 * writes SelectedEventType in a transaction. Both terminals watch their own model's property
 * changes to refresh the displayed Name and redraw the parent node. The selection terminal also
 * offers a toggle that flips LockPanelUntilHandlerFinish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model of the register event callback terminal
    /// </summary>
    public sealed class RegisterEventCallbackTerminalViewModel : NodeTerminalViewModel
    {
        /// <summary>
        /// Creates the callback VI command exposed via the context menu
        /// </summary>
        public static readonly ICommandEx CreateCallbackVI = new ShellSelectionRelayCommand(HandleCreateCallbackVI, HandleCanCreateCallbackVI)
        {
            UniqueId = "RegisterEventCallbackNode.CreateCallbackVI",
            LabelTitle = LocalizedStrings.RegisterEventCallback_CreateCallbackVI,
        };

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="nodeTerminal">The callback node terminal</param>
        public RegisterEventCallbackTerminalViewModel(RegisterEventCallbackNodeTerminal nodeTerminal)
            : base(nodeTerminal)
        {
        }

        /// <inheritdoc />
        public override IEnumerable<ICommandEx> SwitchCommands
        {
            // An empty sequence means this terminal contributes no switch commands at all.
            get
            {
                return Enumerable.Empty<ICommandEx>();
            }
        }

        /// <inheritdoc />
        public override string Name
        {
            get
            {
                // The cast relies on Terminal being the RegisterEventCallbackNodeTerminal given to
                // the constructor. The VI reference terminal gets its own label, and any other
                // callback terminal is labelled as the user parameter.
                if (((RegisterEventCallbackNodeTerminal)Terminal).IsVIRefTerminal)
                {
                    return LocalizedStrings.RegisterEventCallback_VIReferenceTerminalName;
                }

                return LocalizedStrings.RegisterEventCallback_UserParameterTerminalName;
            }
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // The base handling runs first, and the Name refresh follows only for the matching
            // property.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // ReferenceEquals limits the refresh to changes on this terminal's own model, so a
            // property with the same name on another element is ignored. The parent node is
            // re-rendered because the terminal label is drawn as part of the node.
            if (ReferenceEquals(modelElement, Model) && propertyName == nameof(RegisterEventCallbackNodeTerminal.IsVIRefTerminal))
            {
                // This is to refresh the display of terminal name
                NotifyPropertyChanged(nameof(Name));
                (ParentViewModel as NodeViewModel)?.InvalidateRender();
            }
        }

        /// <summary>
        /// Requires a callback node view model or a callback terminal view model somewhere in the
        /// selection, and a RegisterEventCallbackNodeTerminal attached to the parameter. The
        /// command is visible only on the VI reference terminal, and it is enabled according to
        /// CanCreateCallbackVI. For a user-parameter terminal, Visible becomes false, but the
        /// return value still comes from CanCreateCallbackVI.
        /// </summary>
        static bool HandleCanCreateCallbackVI(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            RegisterEventCallbackNodeViewModel rec = selection.OfType<RegisterEventCallbackNodeViewModel>().FirstOrDefault();
            RegisterEventCallbackTerminalViewModel rtvm = selection.OfType<RegisterEventCallbackTerminalViewModel>().FirstOrDefault();
            if (rec != null || rtvm != null)
            {
                // The terminal is the one OnCreateContextMenu attached to the
                // ShellCommandInstance.
                RegisterEventCallbackNodeTerminal ret = parameter.QueryService<RegisterEventCallbackNodeTerminal>().FirstOrDefault();
                if (ret != null)
                {
                    parameter.Visible = ret.IsVIRefTerminal;
                    return ret.CanCreateCallbackVI;
                }
            }

            // Reached when neither view model type is selected or no terminal is attached, so the
            // command is hidden and disabled.
            parameter.Visible = false;
            return false;
        }

        /// <summary>
        /// Takes the terminal from the parameter, finds the owning node view model, and creates and
        /// wires the VI reference node only when both the node and its view model are found.
        /// </summary>
        static void HandleCreateCallbackVI(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            RegisterEventCallbackNodeTerminal rect = parameter.QueryService<RegisterEventCallbackNodeTerminal>().FirstOrDefault();
            RegisterEventCallbackNodeViewModel recVM = selection.OfType<RegisterEventCallbackNodeViewModel>().FirstOrDefault();

            // The `as` cast yields null for any other node type, and a null node skips the
            // creation below.
            RegisterEventCallback rec = rect.Node as RegisterEventCallback;  // can be either a RegisterEventCallback or RegisterEventCallbackEditTime

            if (recVM == null) // This is the case when the terminal glyph is clicked to create callback VI instead of from context menu.
            {
                // The fallback derives the node view model from the selected terminal view model
                // when the selection holds no node view model.
                recVM = GetNodeViewModelWhenTerminalGlyphIsClicked(selection, rec) as RegisterEventCallbackNodeViewModel;
            }

            if (rec != null && recVM != null)     // And the wire pins
            {
                // The first generic parameter of the terminal's data type, or its default when
                // there are none, is passed as the event type for the new node.
                var lastEventType = rect.DataType.GetGenericParameters().FirstOrDefault();
                recVM.CreateAndWireStaticVIRefNode(rec, rect, site.ActiveDocument, lastEventType);
            }
        }

        /// <summary>
        /// Finds the first selected callback terminal view model and asks its EditControl for the
        /// view model of the given node. Returns null when no such terminal is selected or the
        /// lookup yields another view model type.
        /// </summary>
        private static RegisterEventCallbackNodeViewModel GetNodeViewModelWhenTerminalGlyphIsClicked(IEnumerable<IViewModel> selection, 
            RegisterEventCallback node)
        {
            RegisterEventCallbackTerminalViewModel recVm = selection.OfType<RegisterEventCallbackTerminalViewModel>().FirstOrDefault();
            if (recVm != null)
            {
                return recVm.EditControl.TryGetViewModelForModel(node) as RegisterEventCallbackNodeViewModel;
            }
            return null;
        }

        /// <inheritdoc />
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            // Passing Terminal here is what lets the handlers recover it later through
            // QueryService.
            args.Add(new ShellCommandInstance(CreateCallbackVI, Terminal));
        }
    }

    /// <summary>
    /// View model of the register event selection terminal
    /// </summary>
    public sealed class RegisterEventSelectionTerminalViewModel : NodeTerminalViewModel
    {
        /// <summary>
        /// One shared command backs every event menu entry, and the EventTypeChangeRequest in each
        /// entry's parameter is what tells the entries apart.
        /// </summary>
        private static readonly ICommandEx _selectEventCommand = new ShellRelayCommand(HandleChangeRequest, HandleCanChangeRequest);

        /// <summary>
        /// Locks panels until the event handler finishes
        /// </summary>
        public static readonly ICommandEx LockPanelUntilHandlerCompletesCommand = new ShellSelectionRelayCommand(HandleLockPanelUntilHandlerCompletes, HandleCanLockPanelUntilHandlerCompletes)
        {
            UniqueId = "RegisterEventSelectionTerminal.LockPanelUntilHandlerCompletes",
            LabelTitle = Designer.Resources.VIMethodCallViewModelStrings.EventStructureViewModel_LockPanelCommandName,
            UIType = "toggle"
        };


        /// <summary>
        /// Gets the currently selected event type
        /// </summary>
        public ValriTor SelectedEventType
        {
            get
            {
                return RegisterEventSelectionTerminalModel.SelectedEventType;
            }

            set
            {
                // Assigning the current value does nothing, so no empty transaction is opened.
                if (value != SelectedEventType)
                {
                    // The model write happens inside a committed transaction; the resulting model
                    // change notification then refreshes Name through ModelPropertyChanged.
                    using (var transaction = TransactionManager.BeginTransaction("Set SelectedEventType"))
                    {
                        RegisterEventSelectionTerminalModel.SelectedEventType = value;
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="terminal">The event terminal</param>
        public RegisterEventSelectionTerminalViewModel(RegisterEventSelectionTerminal terminal)
            : base(terminal)
        {
        }

        /// <summary>
        /// Gets the event selection terminal model
        /// </summary>
        public RegisterEventSelectionTerminal RegisterEventSelectionTerminalModel => (RegisterEventSelectionTerminal)Terminal;

        /// <inheritdoc />
        public override string Name
        {
            get
            {
                // An unset or void event type shows the generic event label, an event type shows
                // its own name, and any other type falls back to the base name.
                if (SelectedEventType == ValriTor.Unset || SelectedEventType.IsVoid())
                {
                    return LocalizedStrings.RegisterEventCallback_Event;
                }
                else if (SelectedEventType.IsEvent())
                {
                    return SelectedEventType.GetName();
                }

                return base.Name;
            }
        }

        /// <inheritdoc />
        public override IEnumerable<ICommandEx> SwitchCommands
        {
            get
            {
                // Entries are sorted by user-defined name, so events named B and A appear as A,
                // then B. An entry is checked when its event equals the current SelectedEventType.
                if (Terminal.DataType.IsClass() && Terminal.DataType.GetEvents().Any())
                {
                    foreach (var eventType in Terminal.DataType.GetEvents().OrderBy(e => e.GetUserDefinedName()))
                    {
                        yield return new ShellCommandInstance
                        {
                            Command = _selectEventCommand,
                            LabelTitle = eventType.GetName(),
                            PopupMenuParent = MenuPathCommands.RootMenu,
                            CommandParameter = new BaseCommandParameter(_selectEventCommand)
                            {
                                Parameter = new EventTypeChangeRequest(this, eventType, isChecked: eventType.Equals(SelectedEventType))
                            }
                        };
                    }
                }
                else    // In a static dispatch reference, just show an inert "none available" selection
                {
                    // The single placeholder entry carries Unset and canExecute false, so it is
                    // disabled, and running it would not change anything.
                    yield return new ShellCommandInstance
                    {
                        Command = _selectEventCommand,
                        LabelTitle = LocalizedStrings.RegisterEventCallback_NoEvents,
                        PopupMenuParent = MenuPathCommands.RootMenu,
                        CommandParameter = new BaseCommandParameter(_selectEventCommand)
                        {
                            Parameter = new EventTypeChangeRequest(this, ValriTor.Unset, isChecked: false, canExecute: false)
                        }
                    };
                }
            }
        }

        static void HandleChangeRequest(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // When the parameter carries no request, nothing is executed.
            var changeRequest = parameter.QueryService<EventTypeChangeRequest>().FirstOrDefault();
            changeRequest?.Execute();
        }

        static bool HandleCanChangeRequest(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var changeRequest = parameter.QueryService<EventTypeChangeRequest>().FirstOrDefault();
            if (changeRequest != null)
            {
                // The request's checked state is copied onto the menu item each time the command
                // is queried, and the request also decides whether the entry is enabled.
                CheckableCommandParameter.SetChecked(parameter, changeRequest.IsChecked);
                return changeRequest.CanExecute;
            }

            return false;
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Same refresh pattern as the callback terminal, triggered when this terminal's
            // SelectedEventType changes.
            if (ReferenceEquals(modelElement, Model) && propertyName == nameof(RegisterEventSelectionTerminalModel.SelectedEventType))
            {
                // This is to refresh the display of terminal name
                NotifyPropertyChanged(nameof(Name));
                (ParentViewModel as NodeViewModel)?.InvalidateRender();
            }
        }

        /// <summary>
        /// The toggle's checked state mirrors LockPanelUntilHandlerFinish, and the toggle is hidden
        /// when the event type is void. It is enabled only when the refnum filter flag can be read
        /// and the event is not a filter event. A non-checkable parameter or a missing terminal
        /// returns false.
        /// </summary>
        static bool HandleCanLockPanelUntilHandlerCompletes(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var eventTerminal = parameter.QueryService<RegisterEventSelectionTerminal>().FirstOrDefault();
            var cmdParameter = parameter as ICheckableCommandParameter;
            if (cmdParameter != null && eventTerminal != null)
            {
                cmdParameter.IsChecked = eventTerminal.LockPanelUntilHandlerFinish;
                ValriTor eventType = eventTerminal.SelectedEventType;

                //If the type of event terminal in unknown(which happens iff the translate fails because the project is missing packages 
                //and etc.) don't show it.
                if (eventType.IsVoid())
                {
                    cmdParameter.Visible = false;
                }

                // The feature of locking panel until the handler finish execution only works for normal event(no filter)
                bool isFilterEvent;
                // A filter event, or a type whose filter flag cannot be read, leaves the toggle
                // disabled.
                if (RefnumAttributes.TryGetRefnumFilterEvent(eventType, out isFilterEvent) && !isFilterEvent)
                {
                    return true;
                }
            }

            return false;
        }

        static void HandleLockPanelUntilHandlerCompletes(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var eventTerminal = parameter.QueryService<RegisterEventSelectionTerminal>().FirstOrDefault();
            // Only the first selected item is used, and it must be a callback node view model,
            // because its TransactionManager hosts the change.
            var nodeViewModel = selection.FirstOrDefault() as RegisterEventCallbackNodeViewModel;
            if (eventTerminal != null && nodeViewModel != null)
            {
                using (var transaction = nodeViewModel.TransactionManager.BeginTransaction("Set LockPanelUntilHandlerFinish"))
                {
                    // Inverts the current flag, so each invocation toggles between locked and
                    // unlocked.
                    eventTerminal.LockPanelUntilHandlerFinish = !eventTerminal.LockPanelUntilHandlerFinish;
                    transaction.Commit();
                }
            }
        }

        /// <inheritdoc />
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            args.Add(new ShellCommandInstance(LockPanelUntilHandlerCompletesCommand, Terminal));
        }
    }

    /// <summary>
    /// Carries one menu entry's target event type and its enabled and checked state. Only IsChecked
    /// can change after construction.
    /// </summary>
    internal sealed class EventTypeChangeRequest
    {
        RegisterEventSelectionTerminalViewModel TerminalViewModel { get; }
        ValriTor SelectedEventType { get; }

        public void Execute()
        {
            // An Unset target does nothing, which matches the placeholder entry.
            if (!SelectedEventType.IsUnset())
            {
                // Selecting the already-selected event does nothing. Otherwise the view model
                // setter performs the transactional write, and the entry is then marked checked.
                if (!TerminalViewModel.SelectedEventType.Equals(SelectedEventType))
                {
                    TerminalViewModel.SelectedEventType = SelectedEventType;
                    IsChecked = true;
                }
            }
        }

        public bool IsChecked { get; private set; }

        public bool CanExecute { get; }

        /// <summary>
        /// canExecute defaults to true, so only the placeholder entry passes false.
        /// </summary>
        public EventTypeChangeRequest(RegisterEventSelectionTerminalViewModel terminalViewModel, ValriTor selectedEventType, bool isChecked, bool canExecute = true)
        {
            TerminalViewModel = terminalViewModel;
            SelectedEventType = selectedEventType;
            IsChecked = isChecked;
            CanExecute = canExecute;
        }
    }
}
