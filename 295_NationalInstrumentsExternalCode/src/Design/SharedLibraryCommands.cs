/*
 * Defines the ribbon and menu commands that edit a shared library document's settings, plus
 * commands that open its editor and write its marked entry points out to a C file. Each setting
 * command pairs a CanExecute predicate with an Execute handler. The predicate reads the
 * SharedLibraryViewModel from the edit control's DataContext, sets the check or text state of the
 * command parameter to match the library, and enables the command only when the view model is not
 * read-only. The Execute handler applies the change inside a named user transaction on the
 * library's TransactionManager. Radio-button commands share one handler pair per setting and tell
 * their options apart by the value given to SetParameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NationalInstruments.Shell;
using NationalInstruments.Core;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.ExternalCode.SourceModel;
using System.IO;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Composition;
using NationalInstruments.ExternalCode.SharedLibrary.Resources;
using NationalInstruments.Design;
using System.Windows;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// Contains commands for SharedLibrary and SharedLibraryEntryPoint.
    /// </summary>
    public static class SharedLibraryCommands
    {
        /// <summary>
        /// Root of every UniqueId in this class, and internal so other shared library interface
        /// code can build ids under the same namespace.
        /// </summary>
        internal static readonly string SharedLibraryInterfaceUniqueIdPrefix = "NI.SharedLibraryInterface:";

        /// <summary>
        /// Prefix for each command's UniqueId; for example ThreadingGroupCommand becomes
        /// "NI.SharedLibraryInterface:SharedLibraryCommands.ThreadingGroupCommand", so ids stay
        /// distinct from commands defined elsewhere.
        /// </summary>
        private static readonly string _sharedLibraryCommandsUniqueIdPrefix =
            SharedLibraryInterfaceUniqueIdPrefix + "SharedLibraryCommands.";

        /// <summary>
        /// A top level command to display SharedLibrary threading options
        /// </summary>
        public static readonly ICommandEx ThreadingGroupCommand = new ShellRelayCommand()
        {
            LabelTitle = SharedLibraryCommandsDescriptions.ThreadGroupTitle,
            UniqueId = _sharedLibraryCommandsUniqueIdPrefix + "ThreadingGroupCommand",
            Weight = 0.3f
        };

        /// <summary>
        /// A top level command to display SharedLibrary reentrancy options
        /// </summary>
        public static readonly ICommandEx ReentrancyGroupCommand = new ShellRelayCommand()
        {
            LabelTitle = SharedLibraryCommandsDescriptions.Reentrancy,
            UniqueId = _sharedLibraryCommandsUniqueIdPrefix + "ReentrancyGroupCommand",
            Weight = 0.3f
        };

        /// <summary>
        /// A top level command to display SharedLibrary calling convention options
        /// </summary>
        public static readonly ICommandEx CallingConventionGroupCommand = new ShellRelayCommand()
        {
            LabelTitle = SharedLibraryCommandsDescriptions.CallingConventionGroupTitle,
            UniqueId = _sharedLibraryCommandsUniqueIdPrefix + "CallingConventionGroupCommand",
            Weight = 0.3f
        };

        /// <summary>
        /// A top level command to display SharedLibrary entry point default options
        /// </summary>
        public static readonly ICommandEx EntryPointDefaultsGroupCommand = new ShellRelayCommand()
        {
            LabelTitle = SharedLibraryCommandsDescriptions.EntryPointDefaults,
            UniqueId = _sharedLibraryCommandsUniqueIdPrefix + "EntryPointDefaultsGroupCommand",
            Weight = 0.3f
        };

        /// <summary>
        /// A top level command to display SharedLibrary Callback options
        /// </summary>
        public static readonly ICommandEx CallbacksGroupCommand = new ShellRelayCommand()
        {
            LabelTitle = SharedLibraryCommandsDescriptions.CallbacksGroupTitle,
            UniqueId = _sharedLibraryCommandsUniqueIdPrefix + "CallbacksGroupCommand",
            Weight = 0.3f
        };

        /// <summary>
        /// A top level command to display SharedLibrary error checking options
        /// </summary>
        public static readonly ICommandEx ErrorCheckingGroupCommand = new ShellRelayCommand()
        {
            LabelTitle = SharedLibraryCommandsDescriptions.ErrorCheckingGroupTitle,
            UniqueId = _sharedLibraryCommandsUniqueIdPrefix + "ErrorCheckingGroupCommand",
            Weight = 0.3f
        };

        /// <summary>
        /// A top level command to display SharedLibrary string encoding options
        /// </summary>
        public static readonly ICommandEx StringEncodingGroupCommand = new ShellRelayCommand()
        {
            LabelTitle = SharedLibraryCommandsDescriptions.StringEncodingGroupTitle,
            UniqueId = _sharedLibraryCommandsUniqueIdPrefix + "StringEncodingGroupCommand",
            Weight = 0.3f
        };

        /// <summary>
        /// A top level command to display SharedLibrary C File options
        /// </summary>
        public static readonly ICommandEx CreateCFileGroupCommand = new ShellRelayCommand()
        {
            LabelTitle = SharedLibraryCommandsDescriptions.CreateCFileGroupTitle,
            UniqueId = _sharedLibraryCommandsUniqueIdPrefix + "CreateCFileGroupCommand",
            Weight = 0.3f
        };

        /// <summary>
        /// A top level command to display Call Library Node convertion options
        /// </summary>
        public static readonly ICommandEx ReplaceCallLibraryNodesGroupCommand = new ShellRelayCommand()
        {
            LabelTitle = "Replace Call Library Nodes",
            UniqueId = _sharedLibraryCommandsUniqueIdPrefix + "ReplaceCallLibraryNodesGroupCommand",
            Weight = 0.3f
        };

        /// <summary>
        /// Shared Library Name Command value for the Text Command Paramater
        /// </summary>
        public static readonly ICommandEx LibraryNameCommand = new ShellRelayCommand(
            ExecuteLibraryNameChange,
            CanExecuteLibraryNameChange)
        {
            UniqueId = _sharedLibraryCommandsUniqueIdPrefix + "LibraryNameCommand",
            LabelTitle = SharedLibraryCommandsDescriptions.LibraryPathCommand
        };

        /// <summary>
        /// Specify Path on Diagram Command
        /// </summary>
        public static readonly ICommandEx SpecifyPathOnDiagramCommand = new ShellRelayCommand(
            ExecuteSpecifyPathOnDiagramChange,
            CanSpecifyPathOnDiagramChange)
        {
            UniqueId = _sharedLibraryCommandsUniqueIdPrefix + "LibrarySpecifyPathOnDiagramCommand",
            LabelTitle = SharedLibraryCommandsDescriptions.SpecifyPathOnDiagramCommand,
            UIType = "checkBox"
        };

        /// <summary>
        /// Set Threading to UI Thread
        /// </summary>
        public static readonly ICommandEx LibraryThreadingUIRadioButtonCommand = new ShellRelayCommand(
            ExecuteLibraryThreadingCommand,
            CanExecuteLibraryThreadingCommand)
        {
            UIType = "radioButton",
            LabelTitle = SharedLibraryCommandsDescriptions.RunInUIThreadRadioButtonCommand,
            UniqueId = _sharedLibraryCommandsUniqueIdPrefix + "LibraryThreadingUIRadioButtonCommand",
            Weight = 0.85
        }.SetParameter(ThreadingRestriction.UserInterfaceThread);

        /// <summary>
        /// Set Threading to Any Thread
        /// </summary>
        public static readonly ICommandEx LibraryThreadingAnyRadioButtonCommand = new ShellRelayCommand(
            ExecuteLibraryThreadingCommand,
            CanExecuteLibraryThreadingCommand)
        {
            UIType = "radioButton",
            LabelTitle = SharedLibraryCommandsDescriptions.RunInAnyThreadRadioButtonCommand,
            UniqueId = _sharedLibraryCommandsUniqueIdPrefix + "LibraryThreadingAnyRadioButtonCommand",
            Weight = 0.86
        }.SetParameter(ThreadingRestriction.AnyThread);

        /// <summary>
        /// Set Reentrancy None Command
        /// </summary>
        public static readonly ICommandEx LibraryReentrancyNoneRadioButtonCommand = new ShellRelayCommand(
            ExecuteLibraryReentrancyChange,
            CanExecuteLibraryReentrancyChange)
        {
            UIType = "radioButton",
            LabelTitle = SharedLibraryCommandsDescriptions.ReentrancyNone,
            UniqueId = _sharedLibraryCommandsUniqueIdPrefix + "LibraryReentrancyNoneRadioButtonCommand",
            Weight = 0.85
        }.SetParameter(false);

        /// <summary>
        /// Set Reentrancy Stateless Command
        /// </summary>
        public static readonly ICommandEx LibraryReentrancyStatelessRadioButtonCommand = new ShellRelayCommand(
            ExecuteLibraryReentrancyChange,
            CanExecuteLibraryReentrancyChange)
        {
            UIType = "radioButton",
            LabelTitle = SharedLibraryCommandsDescriptions.ReentrancyStateless,
            UniqueId = _sharedLibraryCommandsUniqueIdPrefix + "LibraryReentrancyStatelessRadioButtonCommand",
            Weight = 0.86
        }.SetParameter(true);

        /// <summary>
        /// Set Calling Convention to Standard Call
        /// </summary>
        public static readonly ICommandEx LibraryCallingConventionStandardCallRadioButtonCommand = new ShellRelayCommand(
            ExecuteLibraryCallingConventionCommand,
            CanExecuteLibraryCallingConventionCommand)
        {
            UIType = "radioButton",
            LabelTitle = SharedLibraryCommandsDescriptions.StdCallCallingConventionRadioButtonCommand,
            UniqueId = _sharedLibraryCommandsUniqueIdPrefix + "LibraryCallingConventionStandardCallRadioButtonCommand",
            Weight = 0.85
        }.SetParameter(CallingConvention.StdCall);

        /// <summary>
        /// Set Calling Convention to C
        /// </summary>
        public static readonly ICommandEx LibraryCallingConventionCRadioButtonCommand = new ShellRelayCommand(
            ExecuteLibraryCallingConventionCommand,
            CanExecuteLibraryCallingConventionCommand)
        {
            UIType = "radioButton",
            LabelTitle = SharedLibraryCommandsDescriptions.CCallingConventionRadioButtonCommand,
            UniqueId = _sharedLibraryCommandsUniqueIdPrefix + "LibraryCallingConventionCRadioButtonCommand",
            Weight = 0.86
        }.SetParameter(CallingConvention.Cdecl);

        /// <summary>
        /// Set Error Checking to Maximum
        /// </summary>
        public static readonly ICommandEx LibraryErrorCheckingMaximumRadioButtonCommand = new ShellRelayCommand(
            ExecuteLibraryErrorCheckingCommand,
            CanExecuteLibraryErrorCheckingCommand)
        {
            UIType = "radioButton",
            LabelTitle = SharedLibraryCommandsDescriptions.MaximumErrorCheckingRadioButtonCommand,
            UniqueId = _sharedLibraryCommandsUniqueIdPrefix + "LibraryErrorCheckingMaximumRadioButtonCommand",
            Weight = 0.85
        }.SetParameter(ErrorCheckingLevel.Maximum);

        /// <summary>
        /// Set Error Checking to Default
        /// </summary>
        public static readonly ICommandEx LibraryErrorCheckingDefaultRadioButtonCommand = new ShellRelayCommand(
            ExecuteLibraryErrorCheckingCommand,
            CanExecuteLibraryErrorCheckingCommand)
        {
            UIType = "radioButton",
            LabelTitle = SharedLibraryCommandsDescriptions.DefaultErrorCheckingRadioButtonCommand,
            UniqueId = _sharedLibraryCommandsUniqueIdPrefix + "LibraryErrorCheckingDefaultRadioButtonCommand",
            Weight = 0.85
        }.SetParameter(ErrorCheckingLevel.Default);

        /// <summary>
        /// Set Error Checking to Disabled
        /// </summary>
        public static readonly ICommandEx LibraryErrorCheckingDisabledRadioButtonCommand = new ShellRelayCommand(
            ExecuteLibraryErrorCheckingCommand,
            CanExecuteLibraryErrorCheckingCommand)
        {
            UIType = "radioButton",
            LabelTitle = SharedLibraryCommandsDescriptions.DisabledErrorCheckingRadioButtonCommand,
            UniqueId = _sharedLibraryCommandsUniqueIdPrefix + "LibraryErrorCheckingDisabledRadioButtonCommand",
            Weight = 0.86
        }.SetParameter(ErrorCheckingLevel.Disabled);

        /// <summary>
        /// Take generated SLI intrefaces and write them into a c file. 
        /// </summary>
        public static readonly ICommandEx CreateCFileCommand = new ShellRelayCommand(
            ExecuteCreateCFileCommand,
            CanExecuteCreateCFileCommand)
        {
            UIType = "button",
            UniqueId = _sharedLibraryCommandsUniqueIdPrefix + "CreateCFileCommand",
            LabelTitle = SharedLibraryCommandsDescriptions.CreateCFileCommand,
            Weight = 0.86
        };

        /// <summary>
        /// Open Shared Library Editor Panel Command
        /// </summary>
        public static readonly ICommandEx OpenEditorToSharedLibraryCommand = new OpenEditorCommand()
        {
            UniqueId = _sharedLibraryCommandsUniqueIdPrefix + "OpenEditorToSli",
            EditorType = typeof(SharedLibraryDocumentEditorView),
            LargeImageSource = ResourceHelpers.LoadImage(typeof(SharedLibraryEntryPointViewModel), "SharedLibrary/Resources/NewSharedLibrary_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(SharedLibraryEntryPointViewModel), "SharedLibrary/Resources/NewSharedLibrary_16x16.png"),
            PopupMenuParent = NodeViewModel.OpenPopupMenuCommand,
            LabelTitle = SharedLibraryCommandsDescriptions.OpenEditorToSharedLibrary
        };

        /// <summary>
        /// Set String Encoding to UTF-8
        /// </summary>
        public static readonly ICommandEx LibraryStringEncodingUtf8RadioButtonCommand = new ShellRelayCommand(ExecuteLibraryStringEncodingCommand, CanExecuteLibraryStringEncodingCommand)
        {
            UIType = "radioButton",
            UniqueId = _sharedLibraryCommandsUniqueIdPrefix + "LibraryStringEncodingUtf8RadioButtonCommand",
            LabelTitle = SharedLibraryCommandsDescriptions.Utf8StringEncodingRadioButtonCommand,
            Weight = 0.85
        }.SetParameter(StringEncoding.Utf8);

        /// <summary>
        /// Set String Encoding to the System Code Page
        /// </summary>
        public static readonly ICommandEx LibraryStringEncodingSystemCodePageRadioButtonCommand =
            new ShellRelayCommand(ExecuteLibraryStringEncodingCommand, CanExecuteLibraryStringEncodingCommand)
            {
                UIType = "radioButton",
                UniqueId = _sharedLibraryCommandsUniqueIdPrefix + "LibraryStringEncodingSystemCodePageRadioButtonCommand",
                LabelTitle = SharedLibraryCommandsDescriptions.ExtendedASCIIStringEncodingRadioButtonCommand,
                Weight = 0.85
            }.SetParameter(StringEncoding.CodePage);

        /// <summary>
        /// Allow Inlining command value for the Text command parameter
        /// </summary>
        public static readonly ICommandEx AllowInliningCommand = new ShellRelayCommand(
            ExecuteAllowInliningChange,
            CanAllowInliningChange)
                    {
                UniqueId = _sharedLibraryCommandsUniqueIdPrefix + "LibraryAllowInliningCommand",
                LabelTitle = SharedLibraryCommandsDescriptions.AllowInliningCommand,
                UIType = "checkBox"
            }.SetParameter(null);

        /// <summary>
        /// Applies the path typed or chosen in the library path field; CanExecuteLibraryNameChange
        /// has already loaded the current path into the same TextCommandParameter, so the value
        /// read here is the user's edit.
        /// </summary>
        private static void ExecuteLibraryNameChange(
            ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Each handler finds its target through the editor's DataContext and does nothing when
            // the active editor is not bound to a SharedLibraryViewModel.
            var viewModel = site.EditControl.DataContext as SharedLibraryViewModel;
            // A view model with no Library has nothing to write to, so the change is dropped
            // without error.
            if (viewModel != null && viewModel.Library != null)
            {
                // Setting the path inside TransactUser records the edit as one named user
                // transaction on the library rather than as a loose property change.
                viewModel.Library.TransactionManager.TransactUser("Set library name", () =>
                {
                    // The text goes through the view model's PlatformSpecificPathToLibrary, not
                    // straight to the library, so the view model converts between the displayed
                    // platform path and the stored form.
                    viewModel.PlatformSpecificPathToLibrary =
                        (parameter as TextCommandParameter).Text;
                });
            }
        }

        /// <summary>
        /// Enables the path field and refreshes its contents; as a CanExecute predicate it also
        /// pushes the current path and path parser into the UI whenever the shell queries it.
        /// </summary>
        private static bool CanExecuteLibraryNameChange(
            ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var viewModel = site.EditControl.DataContext as SharedLibraryViewModel;
            // The field is disabled while IsPathOnDiagram is true, because the path then comes
            // from the diagram and not from this setting.
            if (viewModel != null && viewModel.Library != null && viewModel.Library.IsPathOnDiagram == false)
            {
                // AssociatedVisual is only a ShellPathSelector when the command is shown as a path
                // browser; for other visuals the selector setup is skipped and only the text is
                // updated.
                var pathSelector = parameter.AssociatedVisual as NationalInstruments.Controls.Shell.ShellPathSelector;
                if (pathSelector != null)
                {
                    // The parser comes from the library's current target, so path parsing and the
                    // browse dialog's starting directory follow the target's path rules.
                    pathSelector.PathParser = viewModel.Library.GetPathParserForCurrentTarget();
                    pathSelector.InitialDirectory = viewModel.PlatformSpecificPathToLibrary;
                }
                // Writes the library's current path into the parameter so the field shows the
                // model value, and so the Execute handler later gets either this value or the
                // user's edit.
                TextCommandParameter.SetText(parameter, viewModel.PlatformSpecificPathToLibrary);
                // Returns true only when the document can be edited; a read-only view model keeps
                // the field visible but disabled.
                return viewModel.IsReadOnly == false;
            }
            return false;
        }

        /// <summary>
        /// Check-box handler for the path-on-diagram option; it ignores the parameter's checked
        /// state and inverts the library's current value.
        /// </summary>
        private static void ExecuteSpecifyPathOnDiagramChange(
            ICommandParameter parameter, ICompositionHost host,
            DocumentEditSite site)
        {
            var viewModel = site.EditControl.DataContext as SharedLibraryViewModel;
            if (viewModel != null && viewModel.Library != null)
            {
                viewModel.Library.TransactionManager.TransactUser("Set path on diagram",
                    () =>
                    {
                        // Flipping the stored flag, not reading the check box, keeps a click
                        // correct even if the box state lags behind the model; each click inverts
                        // it, so false becomes true and a second click makes it false again.
                        viewModel.Library.IsPathOnDiagram = !viewModel.Library.IsPathOnDiagram;
                    });
            }
        }

        /// <summary>
        /// Keeps the check box in step with IsPathOnDiagram on each query. Because
        /// CanExecuteLibraryNameChange checks the same flag, toggling it also switches the path
        /// field on or off.
        /// </summary>
        private static bool CanSpecifyPathOnDiagramChange(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var viewModel = site.EditControl.DataContext as SharedLibraryViewModel;
            if (viewModel != null && viewModel.Library != null)
            {
                // The check mark is taken from the model on every evaluation, so undoing the
                // transaction or editing elsewhere shows up in the box.
                CheckableCommandParameter.SetChecked(parameter, viewModel.Library.IsPathOnDiagram);
                return viewModel.IsReadOnly == false;
            }
            return false;
        }

        /// <summary>
        /// Shared by the UI-thread and any-thread radio buttons, which pass
        /// ThreadingRestriction.UserInterfaceThread or ThreadingRestriction.AnyThread as their
        /// parameter.
        /// </summary>
        private static bool CanExecuteLibraryThreadingCommand(
            ICommandParameter parameter, ICompositionHost host,
            DocumentEditSite site)
        {
            // Unboxes the radio button's own value; the cast assumes the command was built with a
            // ThreadingRestriction parameter, as both threading commands are.
            var threadingId = (ThreadingRestriction)parameter.Parameter;
            var viewModel = site.EditControl.DataContext as SharedLibraryViewModel;
            if (viewModel != null && viewModel.Library != null)
            {
                // Only the button whose value equals the library's ThreadRequirements is checked;
                // with the library set to AnyThread, the any-thread button shows checked and the
                // UI-thread button unchecked.
                CheckableCommandParameter.SetChecked(parameter, viewModel.Library.ThreadRequirements == threadingId);
                return viewModel.IsReadOnly == false;
            }
            return false;
        }

        /// <summary>
        /// Sets the library's thread requirement to the value carried by the clicked radio button;
        /// clicking the already selected button writes the same value again.
        /// </summary>
        private static void ExecuteLibraryThreadingCommand(ICommandParameter parameter,
            ICompositionHost host, DocumentEditSite site)
        {
            var threadingRequirements = (ThreadingRestriction)parameter.Parameter;
            var viewModel = site.EditControl.DataContext as SharedLibraryViewModel;
            if (viewModel != null && viewModel.Library != null)
            {
                // The assignment runs inside TransactUser so the threading change is one named
                // user transaction on the library.
                viewModel.Library.TransactionManager.TransactUser("Set Library Threading Restriction",
                    () =>
                    {
                        viewModel.Library.ThreadRequirements = threadingRequirements;
                    });
            }
        }

        /// <summary>
        /// Shared by both reentrancy radio buttons: the None button carries false and the Stateless
        /// button carries true.
        /// </summary>
        private static bool CanExecuteLibraryReentrancyChange(
            ICommandParameter parameter, ICompositionHost host,
            DocumentEditSite site)
        {
            // The boolean parameter is the IsReentrant value the button stands for, not a check
            // state.
            bool isReentrant = (bool)parameter.Parameter;
            var viewModel = site.EditControl.DataContext as SharedLibraryViewModel;
            if (viewModel != null && viewModel.Library != null)
            {
                // When IsReentrant is true the Stateless button (parameter true) is checked and
                // the None button (parameter false) is not, so exactly one of the pair is checked.
                CheckableCommandParameter.SetChecked(parameter, viewModel.Library.IsReentrant == isReentrant);
                return viewModel.IsReadOnly == false;
            }
            return false;
        }

        /// <summary>
        /// Writes the clicked button's boolean to IsReentrant: None stores false, Stateless stores
        /// true.
        /// </summary>
        private static void ExecuteLibraryReentrancyChange(ICommandParameter parameter,
            ICompositionHost host, DocumentEditSite site)
        {
            bool isReentrant = (bool)parameter.Parameter;
            var viewModel = site.EditControl.DataContext as SharedLibraryViewModel;
            if (viewModel != null && viewModel.Library != null)
            {
                viewModel.Library.TransactionManager.TransactUser("Set Library Reentrancy",
                    () =>
                    {
                        viewModel.Library.IsReentrant = isReentrant;
                    });
            }
        }

        /// <summary>
        /// Shared by the StdCall and Cdecl radio buttons, each built with its CallingConvention
        /// value as the parameter.
        /// </summary>
        private static bool CanExecuteLibraryCallingConventionCommand(
            ICommandParameter parameter, ICompositionHost host,
            DocumentEditSite site)
        {
            var callingConventionToCheck = (CallingConvention)parameter.Parameter;
            var viewModel = site.EditControl.DataContext as SharedLibraryViewModel;
            if (viewModel != null && viewModel.Library != null)
            {
                // The button is checked only when its convention equals the library's current
                // CallingConvention.
                CheckableCommandParameter.SetChecked(parameter, viewModel.Library.CallingConvention == callingConventionToCheck);
                return viewModel.IsReadOnly == false;
            }
            return false;
        }

        /// <summary>
        /// Stores the clicked button's calling convention on the library inside a named user
        /// transaction.
        /// </summary>
        private static void ExecuteLibraryCallingConventionCommand(ICommandParameter parameter,
            ICompositionHost host, DocumentEditSite site)
        {
            var callingConvention = (CallingConvention)parameter.Parameter;
            var viewModel = site.EditControl.DataContext as SharedLibraryViewModel;
            if (viewModel != null && viewModel.Library != null)
            {
                viewModel.Library.TransactionManager.TransactUser("Set Library Calling Convention",
                    () =>
                    {
                        viewModel.Library.CallingConvention = callingConvention;
                    });
            }
        }

        /// <summary>
        /// Shared by the Maximum, Default and Disabled error-checking buttons; each compares its
        /// own ErrorCheckingLevel with the library's value.
        /// </summary>
        private static bool CanExecuteLibraryErrorCheckingCommand(
            ICommandParameter parameter, ICompositionHost host,
            DocumentEditSite site)
        {
            var errorCheckingToCheck = (ErrorCheckingLevel)parameter.Parameter;
            var viewModel = site.EditControl.DataContext as SharedLibraryViewModel;
            if (viewModel != null && viewModel.Library != null)
            {
                // With ErrorChecking set to Default, only the Default button is checked and the
                // Maximum and Disabled buttons are cleared.
                CheckableCommandParameter.SetChecked(parameter, viewModel.Library.ErrorChecking == errorCheckingToCheck);
                return viewModel.IsReadOnly == false;
            }
            return false;
        }

        /// <summary>
        /// Stores the clicked button's ErrorCheckingLevel on the library; all three buttons use
        /// this one handler.
        /// </summary>
        private static void ExecuteLibraryErrorCheckingCommand(ICommandParameter parameter,
            ICompositionHost host, DocumentEditSite site)
        {
            var errorChecking = (ErrorCheckingLevel)parameter.Parameter;
            var viewModel = site.EditControl.DataContext as SharedLibraryViewModel;
            if (viewModel != null && viewModel.Library != null)
            {
                viewModel.Library.TransactionManager.TransactUser("Set Library Error Checking",
                      () =>
                      {
                          viewModel.Library.ErrorChecking = errorChecking;
                      });
            }
        }

        /// <summary>
        /// Enables C file generation only when at least one loaded entry point is marked and the
        /// editor is not read-only.
        /// </summary>
        private static bool CanExecuteCreateCFileCommand(
            ICommandParameter parameter, ICompositionHost host,
            DocumentEditSite site)
        {
            // Unlike the setting predicates, this reads the library from the active document,
            // which the cast requires to be a SharedLibraryDocument.
            var sharedLibrary = ((SharedLibraryDocument)site.ActiveDocument).SharedLibrary;
            var viewModel = site.EditControl.DataContext as SharedLibraryViewModel;
            if (sharedLibrary != null && viewModel != null)
            {
                // Any stops at the first marked entry point; with no loaded entry points, or none
                // marked, the button is disabled.
                return sharedLibrary.LoadedEntryPoints.Any(x => x.IsMarked)
                    && !viewModel.IsReadOnly;
            }
            return false;
        }

        /// <summary>
        /// Asks the user for a .c file path and, once a path is chosen, generates C text for the
        /// marked entry points and writes it there.
        /// </summary>
        private static void ExecuteCreateCFileCommand(
            ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var sharedLibrary = ((SharedLibraryDocument)site.ActiveDocument).SharedLibrary;
            // Where is deferred, so IsMarked is checked when the callback writes the file, not
            // when this line runs; entry points marked or unmarked while the prompt is open are
            // reflected in the output.
            var selectedEntryPoints = sharedLibrary.LoadedEntryPoints.Where(x => x.IsMarked);

            // The save prompt is routed through the active project's storage manager rather than a
            // direct file dialog.
            var activeProject = host.GetSharedExportedValue<IDocumentManager>().ActiveProject;
            // BackingStorageManagerOrSelf yields the underlying storage manager when the project's
            // one wraps another, otherwise the project's own.
            var storageManager = activeProject.StorageManager.BackingStorageManagerOrSelf;
            // The options ask for one file to write, not open, outside the project and without
            // import. The pattern follows the "description (*.c)|*.c" filter form, so only .c
            // files are offered.
            var options = new PromptForStorageNameOptions(null)
            {
                OpenStream = PromptForStorageNameOptions.OpenStreamOption.Write,
                MultiSelect = false,
                Title = SharedLibraryCommandsDescriptions.CreateCFileFilePrompt,
                PromptForOpen = false,
                Pattern = SharedLibraryCommandsDescriptions.CreateCFileFilePromptPattern + " (*.c)|*.c",
                AllowImport = false,
                ForProject = false
            };

            // PromptForStorageName reports its result through the callback on the editor's
            // dispatcher, so the file is written only after the user answers, not before this
            // method returns.
            storageManager.PromptForStorageName(
                options, site.ActiveDocumentEditor.Dispatcher,
                (fileInfo, errorInfo) =>
                {
                    // Both checks must pass: an error or a cancelled prompt gives no file list,
                    // and nothing is written.
                    if (errorInfo == null && fileInfo != null)
                    {
                        // MultiSelect is false, so only the first returned entry is used; an empty
                        // list writes nothing.
                        var singleFileInfo = fileInfo.FirstOrDefault();
                        if (singleFileInfo != null)
                        {
                            CreateCFileCommandWriteFile(selectedEntryPoints, singleFileInfo.StorageName);
                        }
                    }
                });
        }


        /// <summary>
        /// Generates the C source and writes it to filePath. The three expected failure types are
        /// caught and reported in a message box, so the callback does not throw back into the
        /// dispatcher.
        /// </summary>
        static void CreateCFileCommandWriteFile(IEnumerable<SharedLibraryEntryPoint> entryPoints, string filePath)
        {
            try
            {
                // The whole text is built before the file is touched, so a generator failure that
                // surfaces as InvalidOperationException leaves the target file unchanged.
                string text = SharedLibraryCFileGenerator.GenerateCFile(entryPoints);
                // LongPathFile handles paths beyond the usual Windows length limit; WriteAllText
                // replaces any existing file of the same name.
                NationalInstruments.Core.IO.LongPathFile.WriteAllText(filePath, text);
            }
            catch (InvalidOperationException)
            {
                // Each caught exception type maps to its own localized message; other exception
                // types are not caught here.
                NIMessageBox.Show(SharedLibraryCommandsDescriptions.ErrorWritingCFile_InvalidOperation);
            }
            catch (IOException)
            {
                NIMessageBox.Show(SharedLibraryCommandsDescriptions.ErrorWritingCFile_IOException);
            }
            catch (UnauthorizedAccessException)
            {
                NIMessageBox.Show(SharedLibraryCommandsDescriptions.ErrorWritingCFile_Unauthorized);
            }
        }

        /// <summary>
        /// Shared by the UTF-8 and system code page radio buttons, which carry StringEncoding.Utf8
        /// and StringEncoding.CodePage.
        /// </summary>
        private static bool CanExecuteLibraryStringEncodingCommand(
            ICommandParameter parameter, ICompositionHost host,
            DocumentEditSite site)
        {
            var viewModel = site.EditControl.DataContext as SharedLibraryViewModel;
            // The parameter is unboxed before the view model check, so the cast runs even when the
            // editor has no SharedLibraryViewModel.
            var stringEncodingToCheck = (StringEncoding)parameter.Parameter;
            if (viewModel != null && viewModel.Library != null)
            {
                // The button is checked only when its encoding equals the library's
                // StringEncoding; a library set to Utf8 checks the UTF-8 button and clears the
                // code page one.
                CheckableCommandParameter.SetChecked(parameter, viewModel.Library.StringEncoding == stringEncodingToCheck);
                return viewModel.IsReadOnly == false;
            }
            return false;
        }

        /// <summary>
        /// Sets the library's string encoding from the clicked radio button's parameter.
        /// </summary>
        private static void ExecuteLibraryStringEncodingCommand(ICommandParameter parameter,
                ICompositionHost host, DocumentEditSite site)
        {
            var stringEncoding = (StringEncoding)parameter.Parameter;
            // This handler gets the library from the active SharedLibraryDocument rather than
            // through the view model, so it does not depend on the editor's DataContext.
            var library = ((SharedLibraryDocument)site.ActiveDocument).SharedLibrary;
            if (library != null)
            {
                library.TransactionManager.TransactUser("Set Library String Encoding",
                    () =>
                    {
                        library.StringEncoding = stringEncoding;
                    });
            }
        }

        /// <summary>
        /// Check-box handler for Allow Inlining; like the path-on-diagram toggle, it inverts the
        /// stored value and ignores the parameter, which was set to null.
        /// </summary>
        private static void ExecuteAllowInliningChange(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var viewModel = site.EditControl.DataContext as SharedLibraryViewModel;
            if (viewModel != null && viewModel.Library != null)
            {
                // The inversion runs inside the transaction, so a click changes AllowInlining from
                // false to true, or back, as one named user edit.
                viewModel.Library.TransactionManager.TransactUser("Set allow inlining",
                    () => viewModel.Library.AllowInlining = !viewModel.Library.AllowInlining);
            }
        }

        /// <summary>
        /// Mirrors the library's AllowInlining into the check box on each query and enables it only
        /// for editable documents.
        /// </summary>
        private static bool CanAllowInliningChange(ICommandParameter parameter,
            ICompositionHost host, DocumentEditSite site)
        {
            var viewModel = site.EditControl.DataContext as SharedLibraryViewModel;
            if (viewModel != null && viewModel.Library != null)
            {
                // Reading the model on each evaluation keeps the box correct after undo or changes
                // made elsewhere, since the execute handler flips the value without reading the
                // box.
                CheckableCommandParameter.SetChecked(parameter, viewModel.Library.AllowInlining);
                return viewModel.IsReadOnly == false;
            }
            return false;
        }
    }
}
