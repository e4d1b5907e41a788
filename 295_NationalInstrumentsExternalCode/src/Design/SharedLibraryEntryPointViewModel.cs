using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode.Resources;
using NationalInstruments.ExternalCode.SharedLibrary.Resources;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Design;
using NationalInstruments.Core.ValueConverters;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// The ViewModel that represents a <see cref="SharedLibraryEntryPoint"/>.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "CR-215175")]
    public class SharedLibraryEntryPointViewModel : ElementViewModel
    {
        /// <summary>
        /// Static fields are initialized in textual order, so this prefix must stay above every
        /// command initializer that concatenates it into a UniqueId; moved below them, it would
        /// still be null when they run and their ids would lose the prefix.
        /// </summary>
        private static readonly string _sharedLibraryEntryPointViewModelUniqueIdPrefix =
            SharedLibraryCommands.SharedLibraryInterfaceUniqueIdPrefix + "SharedLibraryEntryPointViewModel."; //$NON-NLS-1$

        /// <summary>
        /// Created lazily by AddParameterCommand on first access and then reused, so the add button
        /// and any other caller share one command instance.
        /// </summary>
        private ICommand _addParameterCommand;
        /// <summary>
        /// Holds every parameter view model in parameter order, followed by the add button as the
        /// last item. The constructor fills it, ComponentAdded and ComponentRemoved keep it in step
        /// with the model, and ParameterViewModels filters it back down to parameters only.
        /// </summary>
        private ObservableCollection<object> _buttonAndParametersCollection;
        /// <summary>
        /// Created once in the constructor and kept so that TrySetButtonBinding can attach its
        /// IsEnabled and Visibility bindings after the parent view model is known.
        /// </summary>
        private readonly ShellButton _addParameterButton;
        /// <summary>
        /// Set to true at the end of the constructor, so an entry point starts out expanded.
        /// Toggling it raises IsEntryPointExpanded for the view.
        /// </summary>
        private bool _isEntryPointExpanded;
        /// <summary>
        /// Starts true, so the add button is visible until ButtonVisibility is set to false through
        /// the binding that TrySetButtonBinding installs.
        /// </summary>
        private bool _visibility = true;

        #region Command definitions

        /// <summary>
        /// Command for changing the C-code type for the SharedLibrary of this entry point
        /// </summary>
        public static readonly ICommandEx SharedLibraryTypeNameCommand = new ShellSelectionRelayCommand(null, CanExecuteTypeName)
        {
            UniqueId = _sharedLibraryEntryPointViewModelUniqueIdPrefix + "SharedLibraryTypeNameCommand", //$NON-NLS-1$
        };

        /// <summary>
        /// Command for creating the overload group.
        /// </summary>
        public static readonly ICommandEx OverloadSetMembershipGroup = new ShellRelayCommand
        {
            LabelTitle = ExternalCode.Resources.SharedLibraryDocument.SharedLibraryEntryPointViewModel_OverloadSetMembershipGroupCommandName,
            UniqueId = _sharedLibraryEntryPointViewModelUniqueIdPrefix + "OverloadSetMembershipGroup", //$NON-NLS-1$
            Weight = 0.3f
        };

        /// <summary>
        /// Command for renaming this entry point.
        /// </summary>
        public static readonly ICommandEx EntryPointNameCommand = new ShellSelectionRelayCommand(
            ExecuteEntryPointNameChange,
            CanExecuteEntryPointNameChange)
        {
            UniqueId = _sharedLibraryEntryPointViewModelUniqueIdPrefix + "EntryPointNameChangeCommand", //$NON-NLS-1$
            LabelTitle = SharedLibraryCommandsDescriptions.NameCommand,
            UIType = "textBox" //$NON-NLS-1$
        };

        /// <summary>
        /// Command for changing the symbol of this entry point
        /// </summary>
        public static readonly ICommandEx SymbolCommand = new ShellSelectionRelayCommand(
            ExecuteSymbolChange,
            CanExecuteSymbolChange)
        {
            UniqueId = _sharedLibraryEntryPointViewModelUniqueIdPrefix + "SymbolChangeCommand", //$NON-NLS-1$
            LabelTitle = SharedLibraryCommandsDescriptions.SymbolCommand,
            UIType = "comboBox" //$NON-NLS-1$
        };

        /// <summary>
        /// Only used as the heading of the callbacks group in the configuration pane. It has no
        /// execute delegate, so it carries a label and a weight but performs no action.
        /// </summary>
        private static readonly ICommandEx CallbackGroupCommand = new ShellRelayCommand
        {
            UniqueId = _sharedLibraryEntryPointViewModelUniqueIdPrefix + "CallbackGroupCommand", //$NON-NLS-1$
            LabelTitle = SharedLibraryCommandsDescriptions.CallbacksGroupTitle,
            Weight = 0.3f
        };

        /// <summary>
        /// Edits the reserve callback through an editable combo box. Its choices are the library's
        /// symbol list, but because the box is editable, a name typed by the user is stored as it
        /// is.
        /// </summary>
        private static readonly ICommandEx ReserveCallbackCommand = new ShellSelectionRelayCommand(
            ExecuteReserveCallbackChange,
            CanExecuteReserveCallbackChange)
        {
            UniqueId = _sharedLibraryEntryPointViewModelUniqueIdPrefix + "ReserveCallbackCommand", //$NON-NLS-1$
            LabelTitle = SharedLibraryCommandsDescriptions.ReserveCallbackCommand,
            UIType = "comboBox" //$NON-NLS-1$
        };

        /// <summary>
        /// Works like ReserveCallbackCommand but reads and writes UnreserveCallback, sharing the
        /// same symbol-list refresh logic in its CanExecute.
        /// </summary>
        private static readonly ICommandEx UnreserveCallbackCommand =
            new ShellSelectionRelayCommand(ExecuteUnreserveCallbackChange, CanExecuteUnreserveCallbackChange)
            {
                UniqueId = _sharedLibraryEntryPointViewModelUniqueIdPrefix + "UnreserveCallbackCommand", //$NON-NLS-1$
                LabelTitle = SharedLibraryCommandsDescriptions.UnreserveCallbackCommand,
                UIType = "comboBox" //$NON-NLS-1$
            };

        /// <summary>
        /// Sets the abort callback. Unlike the other callback commands, its execute delegate may
        /// ask the user about UI-thread execution before storing the value, and may switch the
        /// entry point to any-thread execution in the same transaction.
        /// </summary>
        private static readonly ICommandEx AbortCallbackCommand = new ShellSelectionRelayCommand(
            ExecuteAbortCallbackChange,
            CanExecuteAbortCallbackChange)
        {
            UniqueId = _sharedLibraryEntryPointViewModelUniqueIdPrefix + "AbortCallbackCommand", //$NON-NLS-1$
            LabelTitle = SharedLibraryCommandsDescriptions.AbortCallbackCommand,
            UIType = "comboBox" //$NON-NLS-1$
        };

        /// <summary>
        /// Command for the entry point icon.
        /// </summary>
        public static readonly ICommandEx SharedLibraryEntryPointIconCommand = new ShellSelectionRelayCommand(
            null, // This command is really just for the click property
            CanEditIcon)
        {
            UniqueId = _sharedLibraryEntryPointViewModelUniqueIdPrefix + "SharedLibraryEntryPointIconCommand", //$NON-NLS-1$
        };

        /// <summary>
        /// Command for editing the icon
        /// </summary>
        public static readonly ICommandEx SharedLibraryEntryPointEditIconCommand =
            new ShellSelectionRelayCommand(HandleEditIcon)
            {
                UniqueId = _sharedLibraryEntryPointViewModelUniqueIdPrefix + "SharedLibraryEntryPointEditIconCommand", //$NON-NLS-1$
                PopupMenuParent = NodeViewModel.OpenPopupMenuCommand,
                LabelTitle = PlatformFramework.Resources.LocalizedStrings.PaletteEditorItemViewModel_EditIconLabel
            };

        /// <summary>
        /// Cached nine-grid rendering of the icon, built on first read of IconDataSource. EditIcon
        /// sets it back to null so the next read rebuilds it from the edited icon.
        /// </summary>
        private RenderDataCollection _iconDataSource;

        /// <summary>
        /// Command to display the function prototype
        /// </summary>
        public static readonly ICommandEx FunctionPrototypeCommand = new ShellSelectionRelayCommand(
            ExecuteFunctionPrototypeCommandNoop,
            CanExecuteFunctionPrototypeCommandNoop)
        {
            UniqueId = _sharedLibraryEntryPointViewModelUniqueIdPrefix + "FunctionPrototypeCommand", //$NON-NLS-1$
            UIType = "textBox" //$NON-NLS-1$
        };

        #region ExecutionSetting commands

        /// <summary>
        /// Command for the (run in) UI thread radio button
        /// </summary>
        public static readonly ICommandEx ThreadingUIRadioButtonCommand =
            new ShellSelectionRelayCommand(ExecuteThreadingCommand, CanExecuteThreadingCommand)
            {
                UIType = "radioButton", //$NON-NLS-1$
                UniqueId = _sharedLibraryEntryPointViewModelUniqueIdPrefix + "ThreadingUIRadioButtonCommand", //$NON-NLS-1$
                LabelTitle = SharedLibraryCommandsDescriptions.RunInUIThreadRadioButtonCommand,
            }.SetParameter(ThreadingRestriction.UserInterfaceThread) as ICommandEx;

        /// <summary>
        /// Command for the (run in) any thread radio button
        /// </summary>
        public static readonly ICommandEx ThreadingAnyRadioButtonCommand =
            new ShellSelectionRelayCommand(ExecuteThreadingCommand, CanExecuteThreadingCommand)
            {
                UIType = "radioButton", //$NON-NLS-1$
                UniqueId = _sharedLibraryEntryPointViewModelUniqueIdPrefix + "ThreadingAnyRadioButtonCommand", //$NON-NLS-1$
                LabelTitle = SharedLibraryCommandsDescriptions.RunInAnyThreadRadioButtonCommand,
            }.SetParameter(ThreadingRestriction.AnyThread) as ICommandEx;

        /// <summary>
        /// Command for the (run in) overridable thread checkbox
        /// </summary>
        public static readonly ICommandEx ThreadingOverrideCheckBoxCommand =
            new ShellSelectionRelayCommand(ExecuteThreadingCommand, CanExecuteThreadingCommand)
            {
                LabelTitle = SharedLibraryCommandsDescriptions.Inherit,
                UIType = "checkBox", //$NON-NLS-1$
                UniqueId = _sharedLibraryEntryPointViewModelUniqueIdPrefix + "ThreadingOverrideCheckBoxCommand", //$NON-NLS-1$
            }.SetParameter(null) as ICommandEx;

        #endregion

        #region Reentrancy commands

        /// <summary>
        /// Command for the not reentrant radio button
        /// </summary>
        public static readonly ICommandEx ReentrancyNoneRadioButtonCommand =
            new ShellSelectionRelayCommand(ExecuteReentrancyCommand, CanExecuteReentrancyCommand)
            {
                UIType = "radioButton", //$NON-NLS-1$
                UniqueId = _sharedLibraryEntryPointViewModelUniqueIdPrefix + "ReentrancyNoneRadioButtonCommand", //$NON-NLS-1$
                LabelTitle = SharedLibraryCommandsDescriptions.ReentrancyNone,
            }.SetParameter(false) as ICommandEx;

        /// <summary>
        /// Command for the stateless reentrancy radio button
        /// </summary>
        public static readonly ICommandEx ReentrancyStatelessRadioButtonCommand =
            new ShellSelectionRelayCommand(ExecuteReentrancyCommand, CanExecuteReentrancyCommand)
            {
                UIType = "radioButton", //$NON-NLS-1$
                UniqueId = _sharedLibraryEntryPointViewModelUniqueIdPrefix + "ReentrancyStatelessRadioButtonCommand", //$NON-NLS-1$
                LabelTitle = SharedLibraryCommandsDescriptions.ReentrancyStateless,
            }.SetParameter(true) as ICommandEx;

        /// <summary>
        /// Command for the overridable reentrancy checkbox
        /// </summary>
        public static readonly ICommandEx ReentrancyOverrideCheckBoxCommand =
            new ShellSelectionRelayCommand(ExecuteReentrancyCommand, CanExecuteReentrancyCommand)
            {
                LabelTitle = SharedLibraryCommandsDescriptions.Inherit,
                UIType = "checkBox", //$NON-NLS-1$
                UniqueId = _sharedLibraryEntryPointViewModelUniqueIdPrefix + "ReentrancyOverrideCheckBoxCommand", //$NON-NLS-1$
            }.SetParameter(null) as ICommandEx;

        #endregion

        #region CallingConvention commands

        /// <summary>
        /// Command for the standard call calling convention radio button
        /// </summary>
        public static readonly ICommandEx CallingConventionStandardCallRadioButtonCommand =
            new ShellSelectionRelayCommand(ExecuteCallingConventionCommand, CanExecuteCallingConventionCommand)
            {
                UIType = "radioButton", //$NON-NLS-1$
                UniqueId = _sharedLibraryEntryPointViewModelUniqueIdPrefix + "CallingConventionStandardCallRadioButtonCommand", //$NON-NLS-1$
                LabelTitle = SharedLibraryCommandsDescriptions.StdCallCallingConventionRadioButtonCommand,
            }.SetParameter(CallingConvention.StdCall) as ICommandEx;

        /// <summary>
        /// Command for the C calling convention radio button
        /// </summary>
        public static readonly ICommandEx CallingConventionCRadioButtonCommand =
            new ShellSelectionRelayCommand(ExecuteCallingConventionCommand, CanExecuteCallingConventionCommand)
            {
                UIType = "radioButton", //$NON-NLS-1$
                UniqueId = _sharedLibraryEntryPointViewModelUniqueIdPrefix + "CallingConventionCRadioButtonCommand", //$NON-NLS-1$
                LabelTitle = SharedLibraryCommandsDescriptions.CCallingConventionRadioButtonCommand
            }.SetParameter(CallingConvention.Cdecl) as ICommandEx;

        /// <summary>
        /// Command for the overridable calling convention checkbox
        /// </summary>
        public static readonly ICommandEx CallingConventionOverrideCheckBoxCommand =
            new ShellSelectionRelayCommand(ExecuteCallingConventionCommand, CanExecuteCallingConventionCommand)
            {
                LabelTitle = SharedLibraryCommandsDescriptions.Inherit,
                UIType = "checkBox", //$NON-NLS-1$
                UniqueId = _sharedLibraryEntryPointViewModelUniqueIdPrefix + "CallingConventionOverrideCheckBoxCommand", //$NON-NLS-1$
            }.SetParameter(null) as ICommandEx;

        #endregion

        #region ErrorChecking commands

        /// <summary>
        /// Command for the maximum error checking radio button
        /// </summary>
        public static readonly ICommandEx ErrorCheckingMaximumRadioButtonCommand =
            new ShellSelectionRelayCommand(ExecuteErrorCheckingCommand, CanExecuteErrorCheckingCommand)
            {
                UIType = "radioButton", //$NON-NLS-1$
                UniqueId = _sharedLibraryEntryPointViewModelUniqueIdPrefix + "ErrorCheckingMaximumRadioButtonCommand", //$NON-NLS-1$
                LabelTitle = SharedLibraryCommandsDescriptions.MaximumErrorCheckingRadioButtonCommand,
            }.SetParameter(ErrorCheckingLevel.Maximum) as ICommandEx;

        /// <summary>
        /// Command for the default error checking radio button
        /// </summary>
        public static readonly ICommandEx ErrorCheckingDefaultRadioButtonCommand = new ShellSelectionRelayCommand(
            ExecuteErrorCheckingCommand,
            CanExecuteErrorCheckingCommand)
        {
            UIType = "radioButton", //$NON-NLS-1$
            UniqueId = _sharedLibraryEntryPointViewModelUniqueIdPrefix + "ErrorCheckingDefaultRadioButtonCommand", //$NON-NLS-1$
            LabelTitle = SharedLibraryCommandsDescriptions.DefaultErrorCheckingRadioButtonCommand,
        }.SetParameter(ErrorCheckingLevel.Default) as ICommandEx;

        /// <summary>
        /// Command for the disabled error checking radio button
        /// </summary>
        public static readonly ICommandEx ErrorCheckingDisabledRadioButtonCommand = new ShellSelectionRelayCommand(
            ExecuteErrorCheckingCommand,
            CanExecuteErrorCheckingCommand)
        {
            UIType = "radioButton", //$NON-NLS-1$
            UniqueId = _sharedLibraryEntryPointViewModelUniqueIdPrefix + "ErrorCheckingDisabledRadioButtonCommand", //$NON-NLS-1$
            LabelTitle = SharedLibraryCommandsDescriptions.DisabledErrorCheckingRadioButtonCommand,
        }.SetParameter(ErrorCheckingLevel.Disabled) as ICommandEx;

        /// <summary>
        /// Command for the overridable error checking checkbox
        /// </summary>
        public static readonly ICommandEx ErrorCheckingOverrideCheckBoxCommand =
            new ShellSelectionRelayCommand(ExecuteErrorCheckingCommand, CanExecuteErrorCheckingCommand)
            {
                LabelTitle = SharedLibraryCommandsDescriptions.Inherit,
                UIType = "checkBox", //$NON-NLS-1$
                UniqueId = _sharedLibraryEntryPointViewModelUniqueIdPrefix + "ErrorCheckingOverrideCheckBoxCommand", //$NON-NLS-1$
            }.SetParameter(null) as ICommandEx;

        #endregion

        /// <summary>
        /// Command to set the overload group.
        /// </summary>
        public static readonly ICommandEx OverloadGroupCommand = new ShellSelectionRelayCommand(
            OnSetOverloadGroup,
            UpdateOverloadGroup)
        {
            UniqueId = _sharedLibraryEntryPointViewModelUniqueIdPrefix + "OverloadGroup", //$NON-NLS-1$
            LabelTitle = ExternalCode.Resources.SharedLibraryDocument.SharedLibraryEntryPointViewModel_OverloadGroupCommandName,
            UIType = "textBox", //$NON-NLS-1$
        };

        #endregion

        /// <summary>
        /// Parameterized constructor
        /// </summary>
        /// <param name="entryPoint">The entry point this view model represents</param>
        public SharedLibraryEntryPointViewModel(SharedLibraryEntryPoint entryPoint) : base(entryPoint)
        {
            // All the list manipulations are done on a local list. The backing collection is not touched until after all
            // the manipulations are complete, and then it is set in a single operation.
            _buttonAndParametersCollection = new ObservableCollection<object>();
            // The field was assigned just above only so this getter can hand back the new list; p
            // is the list that is actually filled.
            var p = ButtonAndParametersCollection;
            // While the field is null, the getter returns null, so ParameterViewModels yields
            // nothing and any code reading the collection during construction sees no half-filled
            // list.
            _buttonAndParametersCollection = null; // Make sure it doesn't get touched until we've set the backing store back
            // Parameters comes straight from the model, so the view models are created in model
            // order, matching the order ComponentAdded later relies on when it inserts at computed
            // indexes.
            foreach(var parameter in Parameters)
            {
                // Observing each existing parameter routes its property changes to
                // ModelPropertyChanged, which keeps FunctionPrototype current. ComponentAdded does
                // the same for parameters added later, and ComponentRemoved undoes it.
                parameter.AddObserver(this);
                // ParentViewModel is set at creation so each parameter view model can reach this
                // entry point's view model.
                p.Add(new SharedLibraryParameterViewModel(parameter) {ParentViewModel = this});
            }

            // The button's command is AddParameterCommand, so clicking it runs AddParameter in its
            // own transaction. Its IsEnabled and Visibility are not set here; TrySetButtonBinding
            // binds them once a parent library view model exists.
            _addParameterButton = new ShellButton
            {
                Name = "AddParameterButton", //$NON-NLS-1$
                FontFamily = new FontFamily(SMFont.WpfDefaultFontFamily),
                FontStyle = FontStyles.Italic,
                Content = ExternalCode.Resources.SharedLibraryDocument.SharedLibraryEntryPointViewModel_AddParameterButtonLabel,
                Command = AddParameterCommand
            };
            // The button is added after all parameters, so it is always the last item; the index
            // arithmetic in ComponentAdded assumes nothing follows the parameters except this
            // button.
            p.Add(_addParameterButton);

            // Assigning the field directly, not through the private setter, restores the filled
            // list without raising ButtonAndParametersCollection, since no view is bound yet
            // during construction.
            _buttonAndParametersCollection = p;
            // Written to the field directly so no change notification is raised during
            // construction.
            _isEntryPointExpanded = true;
        }

        /// <summary>
        /// Indicates whether the add parameter button is visible
        /// </summary>
        public bool ButtonVisibility
        {
            get
            {
                return _visibility;
            }
            set
            {
                // The equality check means rebinding the same value raises no notification, so the
                // button's Visibility binding only re-evaluates on a real change.
                if (_visibility != value)
                {
                    _visibility = value;
                    // The name must match the path "ButtonVisibility" used by the binding in
                    // TrySetButtonBinding; renaming one without the other silently stops the
                    // button from hiding.
                    NotifyPropertyChanged("ButtonVisibility");//$NON-NLS-1$
                }
            }
        }


        /// <summary>
        /// The entry point this view model represents
        /// </summary>
        public SharedLibraryEntryPoint EntryPoint => (SharedLibraryEntryPoint)Element;

        /// <summary>
        /// True if the entrypoint is expanded, false if it is collapsed.
        /// </summary>
        public bool IsEntryPointExpanded
        {
            get => _isEntryPointExpanded;
            set
            {
                // Skipping equal values keeps repeated expand or collapse requests from raising
                // redundant notifications.
                if (_isEntryPointExpanded != value)
                {
                    _isEntryPointExpanded = value;
                    NotifyPropertyChanged("IsEntryPointExpanded"); //$NON-NLS-1$
                }
            }
        }

        /// <summary>
        /// Method to create context menu
        /// </summary>
        /// <param name="args">Context menu arguments</param>
        public virtual void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
        }

        /// <summary>
        /// Retrieves the ViewModel representations of the parameters
        /// </summary>
        public IEnumerable<SharedLibraryParameterViewModel> ParameterViewModels
        {
            get
            {
                // The collection is null while the constructor is filling it, so during that
                // window this yields an empty sequence instead of throwing.
                if (ButtonAndParametersCollection != null)
                {
                    foreach (var parameter in ButtonAndParametersCollection)
                    {
                        // The add button shares the collection, so the type test filters it out;
                        // only parameter view models are yielded, in list order.
                        if (parameter is SharedLibraryParameterViewModel)
                        {
                            yield return (SharedLibraryParameterViewModel) parameter;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Retrieves the IsReentrant value
        /// </summary>
        public bool IsReentrant => EntryPoint.IsReentrant;

        /// <summary>
        /// Retrieves the LibraryReferenceIn parameter
        /// </summary>
        public SharedLibraryDiagramParameter LibraryReferenceIn => EntryPoint.LibraryReferenceIn;

        /// <summary>
        /// Retrieves the LibraryReferenceOut parameter
        /// </summary>
        public SharedLibraryDiagramParameter LibraryReferenceOut => EntryPoint.LibraryReferenceOut;

        /// <summary>
        /// Retrieves the abort callback
        /// </summary>
        public string AbortCallback => EntryPoint.AbortCallback;

        /// <summary>
        /// Retrieves the reserve callback
        /// </summary>
        public string ReserveCallback => EntryPoint.ReserveCallback;

        /// <summary>
        /// Retrieves the unreserve callback
        /// </summary>
        public string UnreserveCallback => EntryPoint.UnreserveCallback;

        /// <summary>
        /// Retrieves the unmangled Symbol
        /// </summary>
        public string UnmangledSymbol => EntryPoint.UnmangledSymbol;

        /// <summary>
        /// Retrieves the Symbol
        /// </summary>
        public string Symbol => EntryPoint.Symbol;

        /// <summary>
        /// Gets or sets the user facing name
        /// </summary>
        public string UserFacingName
        {
            get => EntryPoint.UserFacingName;
            set
            {
                // Comparing first means an unchanged name opens no transaction and so leaves no
                // empty entry in the undo history.
                if (UserFacingName != value)
                {
                    // The model write happens inside a user transaction so it can be undone; the
                    // resulting model change comes back through ModelPropertyChanged, which raises
                    // UserFacingName and Symbol for the view.
                    TransactionManager.TransactUser("Set user facing name", //$NON-NLS-1$
                        () => EntryPoint.UserFacingName = value);
                }
            }
        }

        /// <summary>
        /// Retrieves the AbsoluteName
        /// </summary>
        public QualifiedName AbsoluteName => EntryPoint.AbsoluteName;

        /// <summary>
        /// Retrieves the CallingConvention
        /// </summary>
        public CallingConvention CallingConvention => EntryPoint.CallingConvention;

        /// <summary>
        /// Retrieves the shared library definition
        /// </summary>
        public SharedLibraryDefinition SharedLibrary => EntryPoint.SharedLibraryDefinition;

        /// <summary>
        /// Retrieves the diagram parameters
        /// </summary>
        public IEnumerable<SharedLibraryDiagramParameter> DiagramParameters => EntryPoint.DiagramParameters;

        /// <summary>
        /// Adds a new parameter to the shared library entrypoint
        /// </summary>
        public void AddParameter()
        {
            // The whole creation, naming and insertion runs in one user transaction, so a single
            // undo removes the new parameter; if the body throws before Commit, the transaction is
            // disposed without having been committed.
            using(var transaction = SharedLibrary.TransactionManager.BeginTransaction(
                "Add shared library entry point parameter", TransactionPurpose.User)) //$NON-NLS-1$
            {
                // Every new parameter starts as a 32-bit integer passed by value; the user can
                // change the type afterwards.
                var parameter = SharedLibraryParameter.Create(ElementCreateInfo.ForNew);
                parameter.ParameterDataType = NumericType.Create(
                    ParameterNumericType.Int32, ParameterNumericPassingMode.Value, false);
                // Picks the first free name of the form argN, starting at arg1. For example, with
                // existing parameters arg1 and arg2, the loop rejects arg1, tries arg2, rejects
                // it, and settles on arg3; gaps are filled, so with only arg2 present the result
                // is arg1.
                var newParameterName = "arg1"; //$NON-NLS-1$
                var suffix = 1;
                // string.Equals(string) is an ordinal, case-sensitive comparison, so a parameter
                // named "Arg1" does not count as taken. Each pass rescans all parameters, so the
                // cost grows with the number of argN names already in use.
                while (EntryPoint.Parameters.Any(values => values.Name.Equals(newParameterName)))
                {
                    suffix++;
                    newParameterName = "arg" + suffix; //$NON-NLS-1$
                }
                parameter.Name = newParameterName;
                // Adding to the model triggers ComponentAdded on this view model, which creates
                // and inserts the parameter's view model; nothing is added to the collection here.
                EntryPoint.AddParameter(parameter);
                // Until Commit, the new parameter is part of an open transaction; committing makes
                // it one undoable user step.
                transaction.Commit();
            }
        }

        /// <summary>
        /// Create command to add parameter
        /// </summary>
        public ICommand AddParameterCommand => _addParameterCommand ??= new RelayCommand(a => AddParameter());

        /// <summary>
        /// Retrieves the Parameters
        /// </summary>
        public IEnumerable<SharedLibraryParameter> Parameters => EntryPoint.Parameters;

        #region DataBinding Members

        /// <inheritdoc />
        public SharedLibraryDiagramParameter ErrorIn => (SharedLibraryDiagramParameter) EntryPoint.ErrorIn;

        /// <inheritdoc />
        public SharedLibraryDiagramParameter ErrorOut => (SharedLibraryDiagramParameter) EntryPoint.ErrorOut;

        /// <inheritdoc />
        public ExecutionSetting ExecutionSetting => EntryPoint.ExecutionSetting;

        /// <inheritdoc />
        public Icon Icon => EntryPoint.Icon;

        /// <summary>
        /// Reference to return value
        /// </summary>
        public SharedLibraryParameter ReturnParameter => (SharedLibraryParameter) EntryPoint.ReturnParameter;

        /// <summary>
        /// Observable collection used to collect all the items for this entry point.
        /// Items can be a parameter, or the button to add more.
        /// </summary>
        public ObservableCollection<object> ButtonAndParametersCollection
        {
            get => _buttonAndParametersCollection;
            private set
            {
                // The setter is private and only raises a notification when a different collection
                // instance is assigned; changes inside the collection are reported by the
                // ObservableCollection itself.
                if (_buttonAndParametersCollection != value)
                {
                    _buttonAndParametersCollection = value;
                    NotifyPropertyChanged("ButtonAndParametersCollection"); //$NON-NLS-1$
                }
            }
        }
        #endregion

        #region IModelObserver Members

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // The base class is called first so its own handling of the change happens before the
            // extra notifications below.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // The string must match the model's property name exactly. Renaming also changes what
            // Symbol reports to the view, so both are raised together;
            // RenameEntryPointRefactorOperation enlists this same property name after a rename.
            if (propertyName == "UserFacingName") //$NON-NLS-1$
            {
                NotifyPropertyChanged("UserFacingName"); //$NON-NLS-1$
                NotifyPropertyChanged("Symbol"); //$NON-NLS-1$
            }
            // Raised for every property change, not just names, because the prototype text is
            // generated from the whole entry point and any change to it or its observed parameters
            // may alter that text.
            NotifyPropertyChanged("FunctionPrototype"); //$NON-NLS-1$
        }

        /// <inheritdoc />
        public override void ComponentAdded(
            Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // Only parameters get a view model in the list; other components still raise
            // FunctionPrototype and reach the base class below.
            if (newComponent is SharedLibraryParameter newParameter)
            {
                // Observing the new parameter makes its later property changes, such as a type
                // change, reach ModelPropertyChanged and refresh the prototype.
                newComponent.AddObserver(this);

                // Without an edit control there is nothing to create a view model with, so the
                // parameter is observed but not added to the list.
                if (EditControl != null)
                {
                    // Create a new view model & register it
                    if (EditControl.FindOrCreateViewModelForModel(this, newParameter) is SharedLibraryParameterViewModel newParameterViewModel)
                    {
                        // Registering ties the new view model to its model element in the
                        // designer, so the edit control can later find it for this parameter.
                        EditControl.RegisterDesignerItem(newParameterViewModel, newParameterViewModel.Model as Element);

                        // Selects the parameter that was just added, so a parameter added through
                        // the button is immediately the current selection.
                        newParameterViewModel.IsSelected = true;

                        // Need to figure out how many sub-lists are in this list
                        var numSubLists = owner.Components.Count() - owner.Components.OfType<SharedLibraryParameter>().Count();
                        // insertedAtIndex counts all of the owner's components, while the list
                        // holds only parameter view models, so the non-parameter components are
                        // subtracted, treating every one of them as lying before the insertion
                        // point. For example, with one non-parameter component and four parameters
                        // (the new one included), an insertion at component index 3 lands at list
                        // index 2.
                        _buttonAndParametersCollection.Insert(insertedAtIndex - numSubLists, newParameterViewModel);
                    }
                }
            }
            // Raised after the list is updated so the prototype is regenerated with the added
            // component.
            NotifyPropertyChanged("FunctionPrototype"); //$NON-NLS-1$
            // The base class runs last, after this view model has already inserted its item.
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
        }

        /// <inheritdoc />
        public override void ComponentRemoved(
            Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // Only parameters have entries in the list and observers to remove; for other
            // components only the prototype notification and the base call below run.
            if (oldComponent is SharedLibraryParameter)
            {
                // Stops change notifications from a parameter that is no longer part of this entry
                // point.
                oldComponent.RemoveObserver(this);
                // Removes every list entry whose model is the removed parameter; this works even
                // when there is no edit control.
                ListHelper.RemoveWhere(
                    _buttonAndParametersCollection,
                    viewModel => viewModel is SharedLibraryParameterViewModel && oldComponent == ((SharedLibraryParameterViewModel)viewModel).Model);

                // With an edit control present, the view model it holds for the parameter is also
                // removed from the list, and the parameter is deselected so the selection tool no
                // longer refers to a removed element.
                if (EditControl != null)
                {
                    // Remove the parameter view model
                    ButtonAndParametersCollection.Remove(EditControl.TryGetViewModelForModel(oldComponent));

                    var selectionTool = SelectionToolViewModel.GetSelectionTool(EditControl);
                    if (selectionTool != null)
                    {
                        selectionTool.DeselectItem(oldComponent);
                    }
                }
            }
            // Raised for every removal so the prototype no longer shows the removed parameter.
            NotifyPropertyChanged("FunctionPrototype"); //$NON-NLS-1$
            base.ComponentRemoved(owner, oldComponent, transactionItem);
        }

        /// <inheritdoc />
        protected override void OnInitialized()
        {
            // The base initialization runs first so that ParentViewModel and EditControl, which
            // the two steps below use, are set up before they are read.
            base.OnInitialized();

            // Initialization is the first point at which the parent library view model is known,
            // so the add button's bindings are attached here.
            TrySetButtonBinding();

            // Register this viewmodel for the source model element
            EditControl.RegisterDesignerItem(this, EntryPoint);
        }
        #endregion

        #region Selection Members

        /// <inheritdoc />
        public override bool Select(
            NationalInstruments.Design.DesignerSelectionMode mode, PlatformVisual source, ElementSelection elementSelection,
            UIPosition position)
        {
            // Notify when we get the hard select
            if (mode.IsHardSelect)
            {
                // A hard select changes what the IsSelected getter reports through the selection
                // tool, so the property is raised for bindings; soft selections raise nothing.
                NotifyPropertyChanged("IsSelected"); //$NON-NLS-1$
            }
            return base.Select(mode, source, elementSelection, position);
        }

        /// <inheritdoc />
        public override void Deselect(bool wasHardSelected, bool deselectSoftSelectionOnly)
        {
            // Mirrors Select: only losing a hard selection raises IsSelected.
            if (wasHardSelected)
            {
                NotifyPropertyChanged("IsSelected"); //$NON-NLS-1$
            }
            base.Deselect(wasHardSelected, deselectSoftSelectionOnly);
        }

        /// <inheritdoc />
        public override bool Moveable => true;

        /// <inheritdoc />
        public override bool CanCopy => true;

        /// <inheritdoc />
        public override void Delete(IDeleteContext context)
        {
            // Deleting removes the entry point's owner, not the entry point itself. If there is no
            // entry point or it has no owner, nothing is deleted.
            if (EntryPoint != null && EntryPoint.Owner != null)
            {
                EntryPoint.Owner.Delete();
            }
        }

        /// <summary>
        /// This property exists solely for ElementSelectionTool to use when querying if this viewmodel has already been selected.
        /// It should not be set and has no other uses. If a client needs to query if this element view model is selected,
        /// use SelectionToolViewModel.GetSelectionTool(IViewModel).Select(IElementViewModel)
        /// </summary>
        public bool IsSelected
        {
            get
            {
                // Reports false when there is no edit control or no selection tool; otherwise it
                // reports the selection tool's own state, so there is no cached flag to fall out
                // of date.
                if (EditControl != null)
                {
                    var selectionTool = SelectionToolViewModel.GetSelectionTool(EditControl);
                    if (selectionTool != null)
                    {
                        return selectionTool.IsItemSelected(this);
                    }
                }

                return false;
            }
            internal set
            {
                // With no edit control or no selection tool, setting the value does nothing and
                // raises nothing.
                if (EditControl != null)
                {
                    var selectionTool = SelectionToolViewModel.GetSelectionTool(EditControl);
                    if (selectionTool != null)
                    {
                        var isSelected = selectionTool.IsItemSelected(this);
                        // Only set it if it is going to change somethng
                        if (value != isSelected)
                        {
                            if (value)
                            {
                                // Setting true always performs a hard select, which is what the
                                // Select override treats as a selection worth notifying.
                                selectionTool.SelectItem(this, true, DesignerSelectionMode.HardSelect);
                            }
                            else
                            {
                                selectionTool.DeselectItem(this);
                            }

                            NotifyPropertyChanged("IsSelected"); //$NON-NLS-1$
                        }
                    }
                }
            }
        }
        #endregion

        #region Project navigation service
        /// <summary>
        /// Internal so it can be run again; it is run from OnInitialized and does nothing when the
        /// button or the parent is missing or the parent is not a SharedLibraryViewModel.
        /// </summary>
        internal void TrySetButtonBinding()
        {
            if (_addParameterButton != null && ParentViewModel != null)
            {
                var sharedLibraryViewModel = ParentViewModel as SharedLibraryViewModel;
                if (sharedLibraryViewModel != null)
                {
                    // The button's IsEnabled follows the inverse of the library view model's
                    // IsReadOnly, one way: a read-only library disables the button and an editable
                    // one enables it.
                    var newBinding = new Binding("IsReadOnly") //$NON-NLS-1$
                    {
                        Source = sharedLibraryViewModel,
                        Mode = BindingMode.OneWay,
                        Converter = new BooleanToNotBooleanConverter()
                    };
                    _addParameterButton.SetBinding(UIElement.IsEnabledProperty, newBinding);

                    // Visibility follows this view model's ButtonVisibility through
                    // BooleanToVisibilityConverter, which maps false to Collapsed, so a hidden
                    // button also takes no layout space.
                    var newBinding1 = new Binding("ButtonVisibility") //$NON-NLS-1$
                    {
                        Source = this,
                        Mode = BindingMode.OneWay,
                        Converter = new BooleanToVisibilityConverter(),
                    };
                    // Because SetBinding replaces any existing binding on the same property, a
                    // repeated call rebinds rather than stacking bindings.
                    _addParameterButton.SetBinding(UIElement.VisibilityProperty, newBinding1);
                }
            }
        }
        #endregion

        /// <inheritdoc />
        public bool IsMarked
        {
            get => EntryPoint.IsMarked;
            set
            {
                // Unlike UserFacingName, the setter does not compare first, so every assignment,
                // even of the current value, opens a user transaction.
                TransactionManager.TransactUser("Set entry point IsMarked", () => { EntryPoint.IsMarked = value; }); //$NON-NLS-1$
            }
        }

        /// <summary>
        /// Create contextSensitiveHelp services
        /// </summary>
        public override void CreateContextHelpServices()
        {
            // Only the base services are created; this type adds none of its own.
            base.CreateContextHelpServices();

        }

        #region SL Type name command
        private static bool CanExecuteTypeName(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // Has no execute delegate; this only fills the header's type label with the entry
            // point type name and always enables the command.
            TextCommandParameter.SetText(parameter, SharedLibraryCommandsDescriptions.EntryPointTypeName);
            return true;
        }
        #endregion

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "CR 579")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Jira 1011816 - Remove Suppression from this class in all branches earlier than 14.1 that still exists")]
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // Header content comes first: the icon, the name text box and the type label, followed
            // by the edit-icon button drawn without a label.
            using (context.AddConfigurationPaneHeaderContent())
            {
                context.AddConfigurationCustomHeaderContent(
                    SharedLibraryEntryPointIconCommand,
                    EntryPointNameCommand,
                    SharedLibraryTypeNameCommand,
                    ConfigurationPaneCommands.HeaderCommand);
                context.Add(SharedLibraryEntryPointEditIconCommand, new ButtonFactory {CreateLabel = false});
            }

            using (context.AddConfigurationPaneContent())
            {
                // The overload group section appears only when the feature toggle is on; when it
                // is off, OverloadGroupCommand is never shown even though it is defined.
                if (MocCommonFeatureToggles.IsCreatingModesAndOverloadsEnabled)
                {
                    using(context.AddGroup(OverloadSetMembershipGroup))
                    {
                        context.Add(OverloadGroupCommand, TextBoxFactory.ForConfigurationPane);
                    }
                }

                using (context.AddGroup(ExternalLibraryCommands.FunctionPrototypeGroupCommand))
                {
                    // The prototype is shown as static text trimmed with an ellipsis, so a long
                    // prototype does not widen the pane; the text comes from
                    // CanExecuteFunctionPrototypeCommandNoop.
                    context.Add(FunctionPrototypeCommand, new StaticTextFactory{CreateLabel = false, TextTrimming = System.Windows.TextTrimming.CharacterEllipsis});
                    // The editable combo box lets the user pick a listed symbol or type one; typed
                    // names are handled in SetSymbolOnEntryPoint.
                    context.Add(SymbolCommand, ChoiceComboBoxFactory.ForConfigurationPaneEditable);
                }

                using (context.AddGroup(SharedLibraryCommands.ThreadingGroupCommand))
                {
                    // The Inherit checkbox is placed outside the radio group, so it stays enabled
                    // while the radio buttons are disabled.
                    context.Add(ThreadingOverrideCheckBoxCommand);
                    // The inner group's CanExecute, CanExecuteThreadChange, enables the radio
                    // buttons only while the selection has an override, so they are greyed out
                    // while the setting is inherited. A new group command is created on every
                    // call, but its UniqueId stays the same.
                    using (context.AddGroup(new ShellSelectionRelayCommand(null, CanExecuteThreadChange) {UniqueId =
                        _sharedLibraryEntryPointViewModelUniqueIdPrefix + "ThreadingGroup"}, //$NON-NLS-1$
                        RadioGroupLayoutFactory.ForConfigurationPane))
                    {
                        context.Add(ThreadingUIRadioButtonCommand);
                        context.Add(ThreadingAnyRadioButtonCommand);
                    }
                }

                // Reentrancy follows the same layout as threading: an Inherit checkbox plus a
                // radio group gated by CanExecuteReentrancyChange.
                using (context.AddGroup(SharedLibraryCommands.ReentrancyGroupCommand))
                {
                    context.Add(ReentrancyOverrideCheckBoxCommand);
                    using (context.AddGroup(new ShellSelectionRelayCommand(null, CanExecuteReentrancyChange)
                        {UniqueId = _sharedLibraryEntryPointViewModelUniqueIdPrefix + "ReentrancyGroup"}, //$NON-NLS-1$
                        RadioGroupLayoutFactory.ForConfigurationPane))
                    {
                        context.Add(ReentrancyNoneRadioButtonCommand);
                        context.Add(ReentrancyStatelessRadioButtonCommand);
                    }
                }

                // Error checking uses the same checkbox-plus-radio-group layout, here with three
                // levels.
                using (context.AddGroup(SharedLibraryCommands.ErrorCheckingGroupCommand))
                {
                    context.Add(ErrorCheckingOverrideCheckBoxCommand);
                    using (context.AddGroup(new ShellSelectionRelayCommand(null, CanExecuteErrorCheckingChange)
                        {UniqueId = _sharedLibraryEntryPointViewModelUniqueIdPrefix + "ErrorCheckingGroup"}, //$NON-NLS-1$
                        RadioGroupLayoutFactory.ForConfigurationPane))
                    {
                        context.Add(ErrorCheckingMaximumRadioButtonCommand);
                        context.Add(ErrorCheckingDefaultRadioButtonCommand);
                        context.Add(ErrorCheckingDisabledRadioButtonCommand);
                    }
                }

                // All three callbacks use editable combo boxes filled from the library's symbol
                // list by their CanExecute delegates.
                using (context.AddGroup(CallbackGroupCommand))
                {
                    context.Add(ReserveCallbackCommand, ChoiceComboBoxFactory.ForConfigurationPaneEditable);
                    context.Add(UnreserveCallbackCommand, ChoiceComboBoxFactory.ForConfigurationPaneEditable);
                    context.Add(AbortCallbackCommand, ChoiceComboBoxFactory.ForConfigurationPaneEditable);
                }

                // Documentation content is added last, so it appears at the end of the pane.
                context.AddUserCreatedDocumentationCommandContent(EntryPoint);
            }
        }

        /// <summary>
        /// Returns CodeString
        /// </summary>
        public string FunctionPrototype
        {
            get
            {
                //don't create functional prototype without sharedlibrary
                if (EntryPoint.SharedLibraryDefinition == null)
                    return string.Empty;
                // Generated on every read, with no caching; ModelPropertyChanged, ComponentAdded
                // and ComponentRemoved raise FunctionPrototype so bound views read it again.
                return SharedLibraryCFileGenerator.GenerateCPrototype(EntryPoint);
            }
        }

        /// <summary>
        /// Renames this entry point, and updates all of its references accordingly
        /// </summary>
        /// <param name="parameter">The command parameter</param>
        /// <param name="selection">The selection</param>
        /// <param name="host">The composition host</param>
        /// <param name="site">The document edit site</param>
        private static void ExecuteEntryPointNameChange(ICommandParameter parameter,
            IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // There should only be one item selected
            var entryPointViewModel = selection.OfType<SharedLibraryEntryPointViewModel>().FirstOrDefault();
            // Only the first selected entry point view model is renamed; when none is selected or
            // the parameter is not text, nothing happens.
            if (entryPointViewModel != null)
            {
                if (parameter is TextCommandParameter textParameter)
                {
                    // The rename runs asynchronously and its task is not awaited, so this command
                    // returns before the refactoring finishes.
                    AsyncHelpers.IgnoreAwait(entryPointViewModel.ExecuteEntryPointNameChangeCommandAsync(textParameter.Text));
                }
            }
        }

        /// <summary>
        /// Returns true if only a single entry point is selected
        /// </summary>
        /// <param name="parameter">the command paramter</param>
        /// <param name="selection">the selection</param>
        /// <param name="host">the composition host</param>
        /// <param name="site">the document edit end</param>
        /// <returns></returns>
        private static bool CanExecuteEntryPointNameChange(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var entryPointViewModels = selection.OfType<SharedLibraryEntryPointViewModel>();

            // Renaming is offered only for exactly one selected entry point; with none or several,
            // the command is disabled and its text is left as it is.
            if (entryPointViewModels.Count() != 1)
            {
                return false;
            }

            // With exactly one item, the common value is simply that entry point's user-facing
            // name, which fills the text box.
            TextCommandParameter.SetText(parameter,
                EnumerableHelper.GetCommonItem(entryPointViewModels, entryPoint => entryPoint.UserFacingName));

            return true;
        }

        /// <summary>
        /// Renames this entry point, and updates all of its references accordingly
        /// </summary>
        /// <returns>The task running the command</returns>
        public Task ExecuteEntryPointNameChangeCommandAsync(string newName)
        {
            // A null, empty or all-whitespace name is ignored and returns an already completed
            // task, so no rename or refactoring starts.
            if (string.IsNullOrWhiteSpace(newName))
            {
                return AsyncHelpers.CompletedTask;
            }

            // The rename targets the entry point's envoy, so references to it can be updated as
            // part of the refactoring.
            var renameOperation = new RenameEntryPointRefactorOperation(EntryPoint.ReferencingEnvoy, new QualifiedName(newName));
            // The progress dialog is scoped to the shared library's project, so dependencies
            // within that project are updated along with the rename.
            return new RefactorProgressDialog(SharedLibrary.ReferencingEnvoy.Project).UpdateDependenciesAndRefactorAsync(renameOperation, DocumentEditor.EditSite);
        }
        #region SharedLibrary Symbol Commands
        /// <summary>
        /// Resolves the chosen user-facing name to its symbol through the library view model's
        /// name-to-symbol pairs, then writes the name, symbol and unmangled symbol in one undoable
        /// transaction.
        /// </summary>
        private static void SetSymbolOnEntryPoint(
            SharedLibraryViewModel libraryViewModel,
            ChoiceCommandParameter selectedItem,
            SharedLibraryEntryPoint entryPoint)
        {
            // The ChoiceCommandParameter stores the userFacingName only, so we need to
            // retrieve the associated symbol before setting it
            var userFacingNameSymbolPair =
                libraryViewModel.UserFacingNameSymbolPairs
                    .FirstOrDefault(symbolPair => symbolPair.Key.Equals(selectedItem.Value));

            // Since we don't have an actual list of ALL the symbols in the
            // shared library, it is possible this user-generated symbol (doesn't exist in enunmerated list).
            // Add it to the list so there is a mapping from UserFacingName to Symbol. Also, we always
            // will make the symbol and userFacingName the same in this case.
            if (default(KeyValuePair<string, string>).Equals(userFacingNameSymbolPair))
            {
                // This branch also covers a choice that has no match because it was typed; the
                // typed text then serves as both key and value. For example, typing "myFunc" gives
                // the pair ("myFunc", "myFunc"), so symbol and unmangled symbol are both "myFunc".
                var symbol = selectedItem.Value as string;
                userFacingNameSymbolPair = new KeyValuePair<string, string>(symbol, symbol);
                
            }

            // Set the symbol. Must be undone/redone in a transaction
            entryPoint.TransactionManager.TransactUser("Set symbol", //$NON-NLS-1$
                () =>
                {
                    // If we haven't already, when setting the symbol we should change the function name to match the symbol.
                    // The symbol is only used to communicate with the library, while the UserFacingName is used in the code that is
                    // generated (so that, for example, the user can call two entry points in the same library, which would not otherwise
                    // be possible if they had the same name.
                    if (entryPoint.UserFacingName == entryPoint.UnmangledSymbol)
                    {
                        // The name only follows the symbol while it still equals the old unmangled
                        // symbol, so a name the user set by hand is kept. The check must run
                        // before UnmangledSymbol is overwritten below, or it would compare against
                        // the new value.
                        entryPoint.UserFacingName = userFacingNameSymbolPair.Key;
                    }

                    // The symbol is the name passed to the OS to call this function.
                    entryPoint.Symbol = userFacingNameSymbolPair.Value;

                    // Create the symbol name that was *actually* returned from the library.
                    entryPoint.UnmangledSymbol = userFacingNameSymbolPair.Key;
                });
        }

        private static void ExecuteSymbolChange(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // The model is taken from the first selected view model, so with several entry points
            // selected, only the first one is changed.
            var entryPoint = selection.Select(vm => vm.Model).OfType<SharedLibraryEntryPoint>().FirstOrDefault();
            // The symbol list lives on the parent library view model; without one there is nothing
            // to resolve against, so nothing is set.
            var libraryViewModel = selection.Select(vm => vm.ParentViewModel).OfType<SharedLibraryViewModel>().FirstOrDefault();
            if (libraryViewModel != null && entryPoint != null)
            {
                if (parameter is ChoiceCommandParameter selectedItem)
                {
                    SetSymbolOnEntryPoint(libraryViewModel, selectedItem, entryPoint);
                }
            }
        }

        private static bool CanExecuteSymbolChange(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // The first selected entry point view model supplies the value shown as chosen.
            var entryPointVM = selection.OfType<SharedLibraryEntryPointViewModel>().FirstOrDefault();
            var libraryViewModel = selection.Select(vm => vm.ParentViewModel).OfType<SharedLibraryViewModel>().FirstOrDefault();
            if (libraryViewModel != null && entryPointVM != null)
            {
                // The cast assumes the combo box always passes a ChoiceCommandParameter.
                var symbolParameter = (ChoiceCommandParameter) parameter;

                // It's possible there are no symbols, we want to null this out so the UI is disabled
                if (symbolParameter.Choices == null ||
                    (symbolParameter.Parameter != null && !symbolParameter.Parameter.Equals(
                        libraryViewModel.PlatformSpecificPathToLibrary)))
                {
                    // The choice list is reloaded when there is none yet, or when the path it was
                    // built from differs from the library's current path; the path is stored in
                    // Parameter to detect that change. When Parameter is null but Choices is set,
                    // the existing list is kept.
                    symbolParameter.Choices = libraryViewModel.SymbolList;
                    
                    symbolParameter.Parameter = libraryViewModel.PlatformSpecificPathToLibrary;
                }

                // This one isn't undone/redone as a edit, so we don't need this in a transaction
                ChoiceCommandParameter.SetChosen(parameter, entryPointVM.UnmangledSymbol);
            }

            // Returns true even when no entry point or library is selected, so the combo box is
            // never disabled by this check.
            return true;
        }

        #endregion

        #region Run Asynchronously Commands
        private static void ExecuteReserveCallbackChange(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // Only the first selected entry point is updated, inside a user transaction so the
            // change can be undone.
            var entryPoint = selection.Select(vm => vm.Model).OfType<SharedLibraryEntryPoint>().FirstOrDefault();
            if (entryPoint != null)
            {
                if (parameter is ChoiceCommandParameter selectedItem)
                {
                    entryPoint.TransactionManager.TransactUser("Set callback", //$NON-NLS-1$
                        () =>
                        {
                            // ToString stores whatever the combo box holds, whether picked from
                            // the symbol list or typed.
                            entryPoint.ReserveCallback = selectedItem.Value.ToString();
                        });
                }
            }
        }

        private static bool CanExecuteReserveCallbackChange(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var entryPointVM = selection.OfType<SharedLibraryEntryPointViewModel>().FirstOrDefault();
            var libraryViewModel = selection.Select(vm => vm.ParentViewModel).OfType<SharedLibraryViewModel>().FirstOrDefault();
            // Uses the same choice-list refresh as CanExecuteSymbolChange, then shows the entry
            // point's current reserve callback as chosen.
            if (libraryViewModel != null && entryPointVM != null)
            {
                var symbolParameter = (ChoiceCommandParameter)parameter;
                if (symbolParameter.Choices == null ||
                    (symbolParameter.Parameter != null && !symbolParameter.Parameter.Equals(
                        libraryViewModel.PlatformSpecificPathToLibrary)))
                {
                    symbolParameter.Choices = libraryViewModel.SymbolList;
                    symbolParameter.Parameter = libraryViewModel.PlatformSpecificPathToLibrary;
                }
                ChoiceCommandParameter.SetChosen(parameter, entryPointVM.ReserveCallback);
            }
            return true;
        }
        private static void ExecuteUnreserveCallbackChange(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // Only the first selected entry point is updated, inside a user transaction.
            var entryPoint = selection.Select(vm => vm.Model).OfType<SharedLibraryEntryPoint>().FirstOrDefault();
            if (entryPoint != null)
            {
                if (parameter is ChoiceCommandParameter selectedItem)
                {
                    entryPoint.TransactionManager.TransactUser("Set callback", () => //$NON-NLS-1$
                    {
                        entryPoint.UnreserveCallback = selectedItem.Value.ToString();
                    });
                }
            }
        }

        private static bool CanExecuteUnreserveCallbackChange(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var entryPointVM = selection.OfType<SharedLibraryEntryPointViewModel>().FirstOrDefault();
            var libraryViewModel = selection.Select(vm => vm.ParentViewModel).OfType<SharedLibraryViewModel>().FirstOrDefault();
            // Same refresh as the other callback commands; the chosen value shown is the unreserve
            // callback.
            if (libraryViewModel != null && entryPointVM != null)
            {
                var symbolParameter = (ChoiceCommandParameter)parameter;
                if (symbolParameter.Choices == null ||
                    symbolParameter.Parameter != null && !symbolParameter.Parameter.Equals(
                        libraryViewModel.PlatformSpecificPathToLibrary))
                {
                    symbolParameter.Choices = libraryViewModel.SymbolList;
                    symbolParameter.Parameter = libraryViewModel.PlatformSpecificPathToLibrary;
                }
                ChoiceCommandParameter.SetChosen(parameter, entryPointVM.UnreserveCallback);
            }
            return true;
        }

        private static void ExecuteAbortCallbackChange(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var entryPoint = selection.Select(vm => vm.Model).OfType<SharedLibraryEntryPoint>().FirstOrDefault();
            if (entryPoint != null)
            {
                if (parameter is ChoiceCommandParameter selectedItem)
                {
                    // Read once and reused by the check below and by the transaction, so both use
                    // the same text.
                    string selectedItemValue = selectedItem.Value.ToString();
                    // The prompt depends on the effective thread requirement, whether inherited or
                    // overridden, not only on an explicit override.
                    bool isUIThread = entryPoint.ThreadRequirements == ThreadingRestriction.UserInterfaceThread;
                    // Set only by the No answer below; it makes the transaction also override the
                    // threading to any thread.
                    bool makeReentrant = false;

                    // If the callback is set, then the setting is on the UI thread, and wasn't previously set, log a message telling the user 
                    // that doing so will mean the VI will not run if the calling VI's user interface is blocked.
                    if (!AutomationState.SuppressDialogs &&
                        string.IsNullOrEmpty(entryPoint.AbortCallback) &&
                        !string.IsNullOrEmpty(selectedItemValue) && isUIThread)
                    {
                        NIMessageBoxWindow notificationDialog = new NIMessageBoxWindow()
                        {
                            MessageBoxText = ExternalCode.Resources.SharedLibraryDocument.SharedLibraryEntryPointViewModel_AbortCallbackOnUIThread_MessageText,
                            Button = NIMessageBoxButton.YesNoCancel,
                            YesButtonText = ExternalCode.Resources.SharedLibraryDocument.SharedLibraryEntryPointViewModel_AbortCallbackOnUIThread_OKButton,
                            NoButtonText = ExternalCode.Resources.SharedLibraryDocument.SharedLibraryEntryPointViewModel_AbortCallbackOnUIThread_NoButton,
                            CancelButtonText = ExternalCode.Resources.SharedLibraryDocument.SharedLibraryEntryPointViewModel_AbortCallbackOnUIThread_CancelButton
                        };
                        // The dialog is modal and shown before any transaction opens, so answering
                        // Cancel leaves the model untouched.
                        notificationDialog.ShowModal();
                        var result = (NIMessageBoxResult)notificationDialog.Result;
                        if (result == NIMessageBoxResult.Cancel)
                        {
                            // Cancel abandons the whole change: the callback stays empty and
                            // threading is unchanged.
                            return;
                        }
                        else if (result == NIMessageBoxResult.No)
                        {
                            // No keeps the new callback but also overrides the threading to any
                            // thread.
                            makeReentrant = true;
                        }
                        else if (result != NIMessageBoxResult.Yes)
                        {
                            // Any result other than Yes, No or Cancel is logged and then treated
                            // like Yes: the callback is stored and threading is left unchanged.
                            Log.ReportErrorInternal(0x63F6B904, $"Unexpected result from MessageBox: {result}");
                        }
                    }

                    // Both the callback and any threading override are written in one transaction,
                    // so a single undo reverts both.
                    entryPoint.TransactionManager.TransactUser("Set callback", //$NON-NLS-1$
                        () =>
                        {
                            entryPoint.AbortCallback = selectedItemValue;

                            if (makeReentrant)
                            {
                                entryPoint.OverridingThreadRequirements = ExternalCode.SourceModel.ThreadingRestriction.AnyThread;
                            }

                        });

                    // The threading override changes what the threading commands' CanExecute
                    // delegates report, so they are asked to re-query and the radio buttons and
                    // checkbox update.
                    if (makeReentrant)
                    {
                        // Update the GUI for the Thread requirements command
                        CommandExtensions.InvalidateRequerySuggested();
                    }

                }
            }
        }

        private static bool CanExecuteAbortCallbackChange(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var entryPointVM = selection.OfType<SharedLibraryEntryPointViewModel>().FirstOrDefault();
            var libraryViewModel = selection.Select(vm => vm.ParentViewModel).OfType<SharedLibraryViewModel>().FirstOrDefault();
            // Same refresh as the other callback commands; the chosen value shown is the abort
            // callback.
            if (libraryViewModel != null && entryPointVM != null)
            {
                var symbolParameter = (ChoiceCommandParameter)parameter;
                if (symbolParameter.Choices == null ||
                    symbolParameter.Parameter != null && !symbolParameter.Parameter.Equals(
                        libraryViewModel.PlatformSpecificPathToLibrary))
                {
                    symbolParameter.Choices = libraryViewModel.SymbolList;
                    symbolParameter.Parameter = libraryViewModel.PlatformSpecificPathToLibrary;
                }
                ChoiceCommandParameter.SetChosen(parameter, entryPointVM.AbortCallback);
            }

            return true;
        }

        #endregion

        #region Branding

        /// <summary>
        /// This method handles edit icon for both SharedLibraryEntryPointViewModel and MethodCallViewModel
        /// </summary>
        public void EditIcon()
        {
            // If the icon is NULL by default, we should create one for the library default icon.
            if (EntryPoint.Icon.Model == null)
            {
                // A missing icon model is created first, in its own transaction, so the icon
                // editor always has a model to open.
                TransactionManager.TransactUser("initial icon", //$NON-NLS-1$
                    () => EntryPoint.Icon.Model = IconPanelModel.Create(ElementCreateInfo.ForNew));
            }
            // Opens the icon and connector pane editor hosted for this entry point.
            IconAndConnectorPaneDocumentEditViewModel.EditHostedIconWithConnectorPane(DocumentEditor, EntryPoint);

            // Dropping the cache makes the next IconDataSource read rebuild from the edited icon.
            _iconDataSource = null;
            //if the icon is edited and the icon editor is open, the caption data needs to update dynamically
            if (DocumentEditor.EditSite.ActiveDocumentEditor?.ViewModel is IconDocumentEditViewModel e)
                e.IconName = EntryPoint.UserFacingName;
        }

        /// <summary>
        /// Edits an entry point's icon from outside its own view model, such as from a method call:
        /// it opens the library document, brings its entry point view model into the designer and
        /// calls EditIcon on it.
        /// </summary>
        private static void EditEntryPointIcon(ICompositionHost host, SharedLibraryDefinition sharedLibrary, SharedLibraryEntryPoint entryPoint)
        {
            var manager = host.GetSharedExportedValue<IDocumentManager>();
            // The assert only reports a missing document manager; execution continues to the next
            // line.
            Log.Assert(355433635, manager != null, "DocumentManager was null"); //$NON-NLS-1$

            SharedLibraryDocument sharedLibraryDocument =
                manager.BindDocument(sharedLibrary.ReferencingEnvoy) as SharedLibraryDocument;

            // If the bound document is not a shared library document, nothing happens.
            if (sharedLibraryDocument != null)
            {
                // Picks the first editor of the document that edits this entry point; with none,
                // nothing happens.
                var editor = sharedLibraryDocument.Editors.FirstOrDefault(
                    documentEditor => documentEditor.EditorInfo.EditsModelElement(entryPoint));

                if (editor != null)
                {
                    // Expand the tree view to find and select the entry point view model that is the model
                    // for this entry point.
                    sharedLibraryDocument.FindViewModelForModelElement(
                        entryPoint, new FindViewModelOptions(true, true, true), null);

                    // Get or create the entry point view model for the editor's designer
                    var entryPointViewModel =
                        editor.Designer.ViewModel.FindOrCreateViewModelForModel(null, entryPoint) as SharedLibraryEntryPointViewModel;

                    // The null-conditional call skips editing when the designer returns something
                    // other than an entry point view model.
                    entryPointViewModel?.EditIcon();
                }
            }
        }

        private static void HandleEditMethodCallIcon(ICompositionHost host, MethodCallViewModel methodCallViewModel)
        {
            // The entry point is reached through the call target's associated envoy; a reference
            // definition of another type skips editing.
            var entryPoint
                = methodCallViewModel.Target.AssociatedEnvoy.ReferenceDefinition as
                    SharedLibraryEntryPoint;
            if (entryPoint != null)
            {
                var sharedLibrary = entryPoint.SharedLibraryDefinition;

                EditEntryPointIcon(host, sharedLibrary, entryPoint);
            }
        }

        /// <summary>
        /// Handles two kinds of selection: an entry point view model edits its own icon, and a
        /// method call view model with a target edits the icon of the entry point it calls. Any
        /// other selection does nothing.
        /// </summary>
        private static void HandleEditIcon(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            //As there is only one element allowed to be selected.
            var viewModel = selection.First();
            var libraryEntryPointviewModel = viewModel as SharedLibraryEntryPointViewModel;
            var methodCallViewModel = viewModel as MethodCallViewModel;
            if (libraryEntryPointviewModel != null)
            {
                libraryEntryPointviewModel.EditIcon();
            }
            else if (methodCallViewModel != null && methodCallViewModel.Target != null)
            {
                HandleEditMethodCallIcon(host, methodCallViewModel);
            }
        }

        private static bool CanEditIcon(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // The nine-grid parameter, if the presenting control supplies one, receives the icon
            // rendering so the header can draw it; without it, or without a selected entry point,
            // nothing is pushed.
            var nineGridCommandParameters = parameter.QueryService<NineGridCommandParameter>().FirstOrDefault();
            var entryPoint = selection.OfType<SharedLibraryEntryPointViewModel>().FirstOrDefault();
            if (nineGridCommandParameters != null && entryPoint != null)
            {
                nineGridCommandParameters.Data = entryPoint.IconDataSource;
            }

            // Always returns true, so the icon command is never disabled by this check.
            return true;
        }
        /// <summary>
        /// The image source for the icon that represents the entry point
        /// </summary>
        public virtual ImageSource ImageSource => PlatformImage.CreateFromDrawing(EntryPoint.Icon.Model.ToDrawingGroup());

        /// <summary>
        /// Get the icon data source for the palette ui
        /// </summary>
        public RenderDataCollection IconDataSource
        {
            get
            {
                // Built once and then reused until EditIcon resets the cache to null.
                if (_iconDataSource == null)
                {
                    // A stretch nine-grid lets the icon image fill whatever area the header gives
                    // it.
                    var data = NineGridData.CreateStretchNineGrid();
                    data.ImageSource = ImageSource;
                    _iconDataSource = new RenderDataCollection(data);
                }

                return _iconDataSource;
            }
        }
        #endregion

        #region FunctionPrototype Command

        /// <summary>
        /// Has no effect; the command exists only so its CanExecute can fill the static prototype
        /// text.
        /// </summary>
        private static void ExecuteFunctionPrototypeCommandNoop(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // Do Nothing
        }

        private static bool CanExecuteFunctionPrototypeCommandNoop(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var entryPoints = selection.OfType<SharedLibraryEntryPointViewModel>();
            // The text is the prototype shared by all selected entry points; GetCommonItem decides
            // what is shown when they differ.
            TextCommandParameter.SetText(parameter,
                EnumerableHelper.GetCommonItem(entryPoints, entryPoint => entryPoint.FunctionPrototype));

            return true;
        }

        #endregion

        #region ExecutionSetting Commands

        /// <summary>
        /// Gates the threading radio group: enabled only when the selected entry points' common
        /// override is not null, so while threading is inherited the radio buttons are disabled.
        /// </summary>
        private static bool CanExecuteThreadChange(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var entryPoints = selection.Select(vm => vm.Model).OfType<SharedLibraryEntryPoint>();
            // GetCommonValue over the overriding value decides what counts as common; only a null
            // result disables the group.
            ThreadingRestriction? threadingRequirements =
                entryPoints.GetCommonValue(entryPoint => entryPoint.OverridingThreadRequirements);

            return threadingRequirements != null;
        }

        private static bool CanExecuteThreadingCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // The radio buttons carry a concrete restriction; the Inherit checkbox carries null,
            // which selects the checkbox branch below.
            var overridingThreadRequirements =
                (ThreadingRestriction?) parameter.Parameter;

            var entryPoints = selection.Select(vm => vm.Model).OfType<SharedLibraryEntryPoint>();

            // Materialized once because the sequence is read up to twice below, and a plain LINQ
            // query would be re-evaluated on each pass.
            var entryPointsList = entryPoints as IList<SharedLibraryEntryPoint> ?? entryPoints.ToList();

            var commonOverridingRequirements = entryPointsList.GetCommonValue(
                entryPoint => entryPoint.OverridingThreadRequirements);

            if (overridingThreadRequirements != null)
            {
                // A radio button is checked when the effective thread requirement, inherited or
                // overridden, equals its value. For example, an entry point that inherits
                // UserInterfaceThread checks the UI-thread radio button even though the button is
                // disabled.
                CheckableCommandParameter.SetChecked(parameter,
                    entryPointsList.GetCommonValue(entryPoint => entryPoint.ThreadRequirements) == overridingThreadRequirements);

                // Radio buttons are enabled only while there is a common override, matching
                // CanExecuteThreadChange.
                return commonOverridingRequirements != null;
            }

            // The Inherit checkbox is checked when the common override is null and is always
            // enabled.
            CheckableCommandParameter.SetChecked(parameter, commonOverridingRequirements == null);

            return true;
        }

        /// <summary>
        /// Writes to the first selected entry point only. A radio button stores its restriction as
        /// the override; the Inherit checkbox either clears the override or copies the library's
        /// current value into it.
        /// </summary>
        private static void ExecuteThreadingCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var threadingRequirements =
                (ThreadingRestriction?) parameter.Parameter;

            var entryPoint = selection.Select(vm => vm.Model).OfType<SharedLibraryEntryPoint>().FirstOrDefault();
            if (entryPoint != null)
            {
                if (threadingRequirements == null)
                {
                    // IsChecked.Value throws if IsChecked has no value; the checkbox is expected
                    // to hold true or false here.
                    if (((CheckableCommandParameter) parameter).IsChecked.Value)
                    {
                        // When IsChecked is true, the override is cleared, so the entry point
                        // inherits the library's threading again.
                        entryPoint.TransactionManager.TransactUser("Set Threading Restriction", //$NON-NLS-1$
                            () => entryPoint.OverridingThreadRequirements = null);
                    }
                    else
                    {
                        // When IsChecked is false, the library's current value is copied as an
                        // explicit override, so the effective setting stays the same but the radio
                        // buttons become enabled for editing.
                        entryPoint.TransactionManager.TransactUser("Set Threading Restriction", //$NON-NLS-1$
                            () => entryPoint.OverridingThreadRequirements =
                                entryPoint.SharedLibraryDefinition.ThreadRequirements);
                    }
                }
                else
                {
                    // A radio button stores its own restriction as an explicit override.
                    entryPoint.TransactionManager.TransactUser("Set Threading Restriction", //$NON-NLS-1$
                        () => entryPoint.OverridingThreadRequirements = threadingRequirements);
                }
            }
        }

        /// <summary>
        /// Gates the reentrancy radio group the same way as threading: enabled only when the common
        /// OverridingIsReentrant is not null.
        /// </summary>
        private static bool CanExecuteReentrancyChange(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var entryPoints = selection.Select(vm => vm.Model).OfType<SharedLibraryEntryPoint>();
            bool? isReentrant =
                entryPoints.GetCommonValue(entryPoint => entryPoint.OverridingIsReentrant);

            return isReentrant != null;
        }

        private static bool CanExecuteReentrancyCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // The None radio button carries false, the Stateless one carries true, and the Inherit
            // checkbox carries null.
            var overridingIsReentrant =
                (bool?) parameter.Parameter;

            var entryPoints = selection.Select(vm => vm.Model).OfType<SharedLibraryEntryPoint>();

            // Materialized once for the two GetCommonValue passes below.
            var entryPointsList = entryPoints as IList<SharedLibraryEntryPoint> ?? entryPoints.ToList();

            var commonOverridingIsReentrant = entryPointsList.GetCommonValue(
                entryPoint => entryPoint.OverridingIsReentrant);

            if (overridingIsReentrant != null)
            {
                // Checked when the effective reentrancy equals the button's value, whether it is
                // inherited or overridden.
                CheckableCommandParameter.SetChecked(parameter,
                    entryPointsList.GetCommonValue(entryPoint => entryPoint.IsReentrant) == overridingIsReentrant);

                return commonOverridingIsReentrant != null;
            }

            // Inherit is checked while no override exists, and is always enabled.
            CheckableCommandParameter.SetChecked(parameter, commonOverridingIsReentrant == null);

            return true;
        }

        /// <summary>
        /// Same override-or-inherit logic as ExecuteThreadingCommand, applied to reentrancy on the
        /// first selected entry point.
        /// </summary>
        private static void ExecuteReentrancyCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var isReentrant =
                (bool?) parameter.Parameter;

            var entryPoint = selection.Select(vm => vm.Model).OfType<SharedLibraryEntryPoint>().FirstOrDefault();
            if (entryPoint != null)
            {
                if (isReentrant == null)
                {
                    // When IsChecked is true, the override is cleared; when false, the library's
                    // IsReentrant is copied as the override.
                    if (((CheckableCommandParameter) parameter).IsChecked.Value)
                    {
                        entryPoint.TransactionManager.TransactUser("Set Reentrancy", //$NON-NLS-1$
                            () => entryPoint.OverridingIsReentrant = null);
                    }
                    else
                    {
                        entryPoint.TransactionManager.TransactUser("Set Reentrancy", //$NON-NLS-1$
                            () =>
                                entryPoint.OverridingIsReentrant = entryPoint.SharedLibraryDefinition.IsReentrant);
                    }
                }
                else
                {
                    // A radio button stores true or false as an explicit override.
                    entryPoint.TransactionManager.TransactUser("Set Reentrancy", //$NON-NLS-1$
                        () => entryPoint.OverridingIsReentrant = isReentrant);
                }
            }
        }

        private static bool CanExecuteCallingConventionChange(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var entryPoints = selection.Select(vm => vm.Model).OfType<SharedLibraryEntryPoint>();
            CallingConvention? callingConvention =
                entryPoints.GetCommonValue(entryPoint => entryPoint.OverridingCallingConvention);

            return callingConvention != null;
        }

        /// <summary>
        /// Same checked and enabled rules as the threading and reentrancy commands, applied to
        /// calling convention; the radio buttons carry StdCall or Cdecl and the checkbox carries
        /// null.
        /// </summary>
        private static bool CanExecuteCallingConventionCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var overridingCallingConvention =
                (CallingConvention?) parameter.Parameter;

            var entryPoints = selection.Select(vm => vm.Model).OfType<SharedLibraryEntryPoint>();

            // Materialized once for the two GetCommonValue passes below.
            var entryPointsList = entryPoints as IList<SharedLibraryEntryPoint> ?? entryPoints.ToList();

            var commonOverridingCallingConvention =
                entryPointsList.GetCommonValue(entryPoint => entryPoint.OverridingCallingConvention);

            if (overridingCallingConvention != null)
            {
                // Checked when the effective calling convention equals the button's value.
                CheckableCommandParameter.SetChecked(parameter,
                    entryPointsList.GetCommonValue(entryPoint => entryPoint.CallingConvention) ==
                    overridingCallingConvention);

                return commonOverridingCallingConvention != null;
            }

            // Inherit is checked while no override exists, and is always enabled.
            CheckableCommandParameter.SetChecked(parameter, commonOverridingCallingConvention == null);

            return true;
        }

        /// <summary>
        /// Writes the calling convention override on the first selected entry point: clear it, copy
        /// the library's value, or store the chosen convention.
        /// </summary>
        private static void ExecuteCallingConventionCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var callingConvention =
                (CallingConvention?) parameter.Parameter;

            var entryPoint = selection.Select(vm => vm.Model).OfType<SharedLibraryEntryPoint>().FirstOrDefault();
            if (entryPoint != null)
            {
                if (callingConvention == null)
                {
                    // When IsChecked is true, the override is cleared; when false, the library's
                    // calling convention is copied as the override.
                    if (((CheckableCommandParameter) parameter).IsChecked.Value)
                    {
                        entryPoint.TransactionManager.TransactUser("Set Calling Convention", //$NON-NLS-1$
                            () => entryPoint.OverridingCallingConvention = null);
                    }
                    else
                    {
                        entryPoint.TransactionManager.TransactUser("Set Calling Convention", //$NON-NLS-1$
                            () => entryPoint.OverridingCallingConvention = entryPoint.SharedLibraryDefinition.CallingConvention);
                    }
                }
                else
                {
                    entryPoint.TransactionManager.TransactUser("Set Calling Convention", //$NON-NLS-1$
                        () => entryPoint.OverridingCallingConvention = callingConvention);
                }
            }
        }

        /// <summary>
        /// Gates the error-checking radio group: enabled only when the common
        /// OverridingErrorChecking is not null.
        /// </summary>
        private static bool CanExecuteErrorCheckingChange(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var entryPoints = selection.Select(vm => vm.Model).OfType<SharedLibraryEntryPoint>();
            ErrorCheckingLevel? errorChecking =
                entryPoints.GetCommonValue(entryPoint => entryPoint.OverridingErrorChecking);

            return errorChecking != null;
        }

        private static bool CanExecuteErrorCheckingCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // The radio buttons carry Maximum, Default or Disabled; the Inherit checkbox carries
            // null.
            var overridingErrorChecking =
                (ErrorCheckingLevel?) parameter.Parameter;

            var entryPoints = selection.Select(vm => vm.Model).OfType<SharedLibraryEntryPoint>();

            // Materialized once for the two GetCommonValue passes below.
            var entryPointsList = entryPoints as IList<SharedLibraryEntryPoint> ?? entryPoints.ToList();

            var commonOverridingErrorChecking = entryPointsList.GetCommonValue(
                entryPoint => entryPoint.OverridingErrorChecking);

            if (overridingErrorChecking != null)
            {
                // A level's radio button is checked when the effective level, inherited or
                // overridden, equals it.
                CheckableCommandParameter.SetChecked(parameter,
                    entryPointsList.GetCommonValue(entryPoint => entryPoint.ErrorChecking) == overridingErrorChecking);

                return commonOverridingErrorChecking != null;
            }

            // Inherit is checked while no override exists, and is always enabled.
            CheckableCommandParameter.SetChecked(parameter, commonOverridingErrorChecking == null);

            return true;
        }

        /// <summary>
        /// Same override-or-inherit logic as the other execution settings, applied to the
        /// error-checking level on the first selected entry point.
        /// </summary>
        private static void ExecuteErrorCheckingCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var errorChecking =
                (ErrorCheckingLevel?) parameter.Parameter;

            var entryPoint = selection.Select(vm => vm.Model).OfType<SharedLibraryEntryPoint>().FirstOrDefault();
            if (entryPoint != null)
            {
                if (errorChecking == null)
                {
                    // When IsChecked is true, the override is cleared; when false, the library's
                    // error-checking level is copied as the override.
                    if (((CheckableCommandParameter) parameter).IsChecked.Value)
                    {
                        entryPoint.TransactionManager.TransactUser("Set Error Checking Level", //$NON-NLS-1$
                            () => entryPoint.OverridingErrorChecking = null);
                    }
                    else
                    {
                        entryPoint.TransactionManager.TransactUser("Set Error Checking Level", //$NON-NLS-1$
                            () => entryPoint.OverridingErrorChecking = entryPoint.SharedLibraryDefinition.ErrorChecking);
                    }
                }
                else
                {
                    // A radio button stores its level as an explicit override.
                    entryPoint.TransactionManager.TransactUser("Set Error Checking Level", //$NON-NLS-1$
                        () => entryPoint.OverridingErrorChecking = errorChecking);
                }
            }
        }
        #endregion

        /// <summary>
        /// Serves as the CanExecute of OverloadGroupCommand: fills the text box with the first
        /// selected entry point's overload group, and disables the command when no entry point is
        /// selected.
        /// </summary>
        private static bool UpdateOverloadGroup(
            ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var entryPoint = selection.Select(vm => vm.Model).OfType<SharedLibraryEntryPoint>().FirstOrDefault();
            if(entryPoint != null)
            {
                ((TextCommandParameter)parameter).Value = entryPoint.OverloadGroup;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the text box value to the first selected entry point's overload group in an
        /// explicit user transaction that is committed after the assignment.
        /// </summary>
        private static void OnSetOverloadGroup(
            ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var entryPoint = selection.Select(vm => vm.Model).OfType<SharedLibraryEntryPoint>().FirstOrDefault();
            var textCommandParameter = parameter as TextCommandParameter;
            if(entryPoint != null)
            {
                using(var transaction = entryPoint.TransactionManager.BeginTransaction("Set Overload Group", TransactionPurpose.User)) //$NON-NLS-1$
                {
                    // The value is cast to string, so a non-string value in the text parameter
                    // throws an InvalidCastException instead of being stored.
                    entryPoint.OverloadGroup = (string)textCommandParameter.Value;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Extends the generic rename-and-refactor step so that, after renaming an entry point's
        /// envoy, the transaction also reports a change to UserFacingName.
        /// </summary>
        private class RenameEntryPointRefactorOperation : RenameAndRefactorOperation
        {
            public RenameEntryPointRefactorOperation(Envoy envoyToRename, QualifiedName newName) : base(envoyToRename, newName)
            {
            }

            protected override async Task RenameEnvoyAsync(RenameRequest request)
            {
                // The base rename runs first; the enlistment below then records the change against
                // the already renamed envoy.
                await base.RenameEnvoyAsync(request);

                var entryPoint = request.EnvoyToRename;
                // Listeners for UserFacingName see the rename through this enlisted change;
                // ModelPropertyChanged reacts to that property name by raising UserFacingName and
                // Symbol for the view.
                entryPoint.TransactionRecruiter.EnlistPropertyChanged(entryPoint, "UserFacingName"); //$NON-NLS-1$
            }
        }
    }
}
