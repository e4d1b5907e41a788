/*
 * Builds the attach-debugging pane and the commands behind it. The user chooses between debugging
 * the project or a running executable, picks this computer or a remote machine, chooses a process,
 * and attaches to it. CreateApplicationContent creates one AttachDebuggingState and sets it as the
 * parameter of every command instance it adds, so each static handler reads and writes that shared
 * object through GetAttachDebuggingState. The CanHandle predicates run on command requery and set
 * visibility, choice lists and enablement from that state; handlers store choices into it, and
 * some call CommandManager.InvalidateRequerySuggested so the predicates run again. Attaching
 * resolves the machine address, reuses or creates a debug project, attaches through that project's
 * attach service and opens the top-level documents of the matching component.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Shell;
using System.Windows.Input;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Core.Web;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.MocCommon.Components.Execution;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.RemoteNativeTarget.Design;
using NationalInstruments.RemoteNativeTarget.Execution;
using NationalInstruments.Restricted.RemoteNativeTarget.Execution;
using NationalInstruments.Restricted.RemoteNativeTarget.Resources;
using NationalInstruments.Shell;

using ChoiceCommandParameter = NationalInstruments.Core.ChoiceCommandParameter;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.FeatureToggles;


namespace NationalInstruments.Restricted.RemoteNativeTarget.Design
{
    /// <summary>
    /// Provides the set of commands and definitions for the Attach Debugging Command
    /// when attaching to an already running process with a built application.
    /// </summary>
    [ExportPushCommandContent]
    [PartMetadata("RequiredFeatureToggle", "ComponentEditor.FeatureToggle.BuiltAppAttachDebugging")]
    public class AttachDebuggingContentProvider : PushCommandContent
    {
        /// <summary>
        /// Joined with each command name to build the UniqueId values in the Command Definitions
        /// region.
        /// </summary>
        private static readonly string DebuggingCommandsUniqueIdPrefix = "NI.AttachDebuggingCommands:";

        /// <summary>
        /// Choices for DebugModeChoiceCommand. CanHandleSelectDebugMode assigns this list on every
        /// requery and falls back to its first entry, DebugProject, when nothing is selected.
        /// </summary>
        static readonly IEnumerable<ChoiceCommandParameterChoice> _debugModeChoices = new List<ChoiceCommandParameterChoice>
        {
            new ChoiceCommandParameterChoice(DebugModeOptions.DebugProject, PlatformImage.NullImage, LocalizedStrings.DebugModeChoiceCommand_DebugThisProjectChoice),
            new ChoiceCommandParameterChoice(DebugModeOptions.DebugExecutable, PlatformImage.NullImage, LocalizedStrings.DebugModeChoiceCommand_DebugRunningExecutableChoice)
        };

        /// <summary>
        /// Choices for DebugMachineChoiceCommand. The remote entry's Visible flag is read from the
        /// feature toggle once, when this static list is initialized, so it does not follow later
        /// changes to the toggle.
        /// </summary>
        static readonly IEnumerable<ChoiceCommandParameterChoice> _debugMachineChoices = new List<ChoiceCommandParameterChoice>
        {
            new ChoiceCommandParameterChoice(DebugMachine.ThisComputer, PlatformImage.NullImage, LocalizedStrings.DebugMachineChoiceCommand_DebugThisComputerChoice),
            new ChoiceCommandParameterChoice(DebugMachine.RemoteMachine, PlatformImage.NullImage, LocalizedStrings.DebugMachineChoiceCommand_DebugRemoteMachineChoice){Visible = FeatureToggles.ComponentEditorFeatureToggles.IsRemoteBuiltAppAttachDebuggingEnabled}
        };

        /// <summary>
        /// Mutable state for one pane, shared by all command instances created in a single
        /// CreateApplicationContent call. Handlers reach it by casting ICommandParameter.Parameter.
        /// </summary>
        private class AttachDebuggingState
        {
            public AttachDebuggingState(DebugModeOptions defaultDebugMode)
            {
                // The machine always starts as this computer with an empty host name, so
                // GetIPAddressAsync yields the loopback address until the user switches to a
                // remote machine.
                ActiveDebugMode = defaultDebugMode;
                ActiveDebugMachine = DebugMachine.ThisComputer;
                ActiveDebugMachineHostName = string.Empty;
            }

            public DebugModeOptions ActiveDebugMode { get; set; }

            /// <summary>
            /// Set by HandleSelectRunningApplications when a running application is picked. While
            /// this is null, HandleCanAttachToRunningApplicationCommand keeps the attach button
            /// disabled.
            /// </summary>
            public RunningApplication? ActiveRunningApplicationChoice { get; set; }

            /// <summary>
            /// One-shot handoff from the process picker. SynchronizeRunningApplicationSelection
            /// writes it, and CanHandleSelectRunningApplication consumes it and clears it on the
            /// next requery.
            /// </summary>
            public RunningApplication? ProcessPickerRunningApplication { get; set; }

            public DebugMachine ActiveDebugMachine { get; set; }

            /// <summary>
            /// Text typed into the remote address box. While it is empty, GetIPAddressAsync returns
            /// null for a remote machine.
            /// </summary>
            public string ActiveDebugMachineHostName { get; set; }

        }

        private enum DebugModeOptions
        {
            DebugProject,
            DebugExecutable
        }

        private enum DebugMachine
        {
            ThisComputer,
            RemoteMachine
        }

        /// <inheritdoc/>
        public override void CreateApplicationContent(ICommandPresentationContext context)
        {
            base.CreateApplicationContent(context);

            // must be added around window content
            using (DebuggingToolContentHelper.AddDebuggingWindowContent(context))
            {
                // Vertical, expanded-by-default layout for the DebugTargetGroup group, which holds
                // every control except the debug mode combo.
                var layout = new CategoryLayoutFactory()
                 {
                     StackPanelOrientation = Orientation.Vertical,
                     IsExpandedByDefault = true,
                     MarginForChildren = new SMThickness(10, 5, 10, 5),
                     StackPanelMargin = new SMThickness(0, 0, 0, 10),
                     ExpanderMargin = new SMThickness()
                 };

                // The single state instance for this pane. Every ShellCommandInstance below
                // receives it through SetParameter, so a value stored by one handler is what the
                // other commands' predicates read.
                var buildSpec = new AttachDebuggingState(DebugModeOptions.DebugProject);

                // Make the root commands parameters be our context
                using (context.AddGroup(new ShellCommandInstance(DebugTargetGroupCommand).SetParameter(buildSpec), layout))
                {
                    var topLevelLabelFactory = new ChoiceComboBoxFactory
                    {
                        LabelOrientation = Orientation.Vertical,
                        LabelMargin = new SMThickness(0, 0, 0, 5)
                    };
                    // Machine choice comes first so that it sits above the address box and the
                    // process picker, whose visibility depends on it.
                    context.Add(new ShellCommandInstance(DebugMachineChoiceCommand).SetParameter(buildSpec), topLevelLabelFactory);

                    var appPickerDetailsLabelFactory = new BuiltApplicationProcessSelectorVisualFactory
                    {
                        LabelOrientation = Orientation.Vertical,
                        LabelMargin = new SMThickness(0, 0, 0, 5),
                        CreateLabel = false
                    };
                    // CanHandleRemoteMachineAddress shows this box only for a remote machine, and
                    // CanHandleProcessPicker shows the picker only for this computer, so at most
                    // one of the two is visible.
                    context.Add(new ShellCommandInstance(RemoteMachineAddressCommand).SetParameter(buildSpec), TextBoxFactory.ForConfigurationPane);
                    
                    // Two columns for the application selector group: an auto-width label column
                    // and a field column that takes the remaining width.
                    var appPickerColumnLayout = new NColumnLayoutFactory
                    {
                        ColumnDefinitions = new[]
                        {
                            new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) }, // Label
                            new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }, // Field
                        },
                    };
                    // ApplicationSelectorPartCommand has no handler. It is added once as static
                    // label text and then used as the header of the group that holds the picker
                    // and the running applications selector.
                    context.Add(ApplicationSelectorPartCommand, StaticTextFactory.ForConfigurationPane);
                    using (context.AddGroup(ApplicationSelectorPartCommand, appPickerColumnLayout))
                    {
                        // The process picker. Its handler checks the chosen process and feeds it
                        // into the running applications selector added next.
                        context.Add(new ShellCommandInstance(ProcessPickerCommand).SetParameter(buildSpec), ProcessPickerControlFactory.ForConfigurationPane);

                        // Note: this will force application selector buttons to show up over the grid description
                        context.Add(new ShellCommandInstance(RunningApplicationsCommand).SetParameter(buildSpec), appPickerDetailsLabelFactory);
                    }

                    // The attach button. Its predicate enables it only after a running application
                    // has been chosen.
                    context.Add(new ShellCommandInstance(AttachToRunningApplications).SetParameter(buildSpec), ButtonFactory.ForConfigurationPane);
                }

                // The debug mode combo is built without a label and placed next to
                // DebugTargetGroupCommand rather than inside it. In project mode the group hides,
                // but the combo stays visible so the user can switch back.
                var bottomLevelLabelFactory = new ChoiceComboBoxFactory()
                {
                    CreateLabel = false,
                    Margin = new SMThickness(10)
                };

                // Place it *before* the group so that it focus isn't cleared when the group
                // collapses.
                context.Add(CommandHelpers.CreateAdjacentCommand(new ShellCommandInstance(DebugModeChoiceCommand).SetParameter(buildSpec), DebugTargetGroupCommand, false),
                    bottomLevelLabelFactory);
            }
        }

        /// <summary>
        /// Hides and disables the picker unless the machine is this computer; the service check
        /// that follows a pick always queries the loopback address.
        /// </summary>
        private static bool CanHandleProcessPicker(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (GetAttachDebuggingState(parameter).ActiveDebugMachine != DebugMachine.ThisComputer)
            {
                parameter.Visible = false;
                return false;
            }

            parameter.Visible = true;
            return true;
        }

        /// <summary>
        /// Handles handling the process chosen from the ProcessPicker activating the application set and selecting
        /// a running application for attaching.
        /// </summary>
        private static void HandleProcessPicker(
            ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The cast requires a ProcessPickerCommandParameter. A null SelectedWindowInfo means
            // nothing was picked, so no check is started and nothing is disposed here.
            WindowProcessInfo? windowInfo = ((ProcessPickerCommandParameter)parameter).SelectedWindowInfo;

            if (windowInfo is null)
            {
                return;
            }

            // ignore until we can get this into async commands.
            AsyncHelpers.IgnoreAwait(TryVerifyProcessAndSynchronizeSelectionAsync(host, parameter, windowInfo, site),
                nameof(HandleProcessPicker));
        }

        /// <summary>
        /// Asks the HTTP service locator on the loopback address whether the picked process,
        /// identified by name and ID, offers the remote debug service. If it does, the process
        /// becomes the pending selection; if not, an error box is shown. InvalidOperationException
        /// is swallowed without a message, while HttpServiceLocatorException shows the
        /// unreachable-service error. The finally block disposes windowInfo on every path,
        /// including the early return.
        /// </summary>
        private static async Task TryVerifyProcessAndSynchronizeSelectionAsync(
            ICompositionHost compositionHost,
            ICommandParameter parameter,
            WindowProcessInfo windowInfo,
            DocumentEditSite site)
        {
            try
            {
                // The non-cancellable token means this check cannot be cancelled once started.
                bool isSupported = await IHttpServiceLocatorExtensions.GetHttpServiceLocator(compositionHost, IPAddress.Loopback)
                    .HasRemoteDebugServiceAsync(windowInfo.ProcessName, windowInfo.ProcessId, CompileCancellationToken.NonCancellableToken);

                if (!isSupported)
                {
                    NIMessageBox.Show(site.RootVisual.Window,
                        LocalizedStrings.SelectApplicationToAttach_IncompatibleWindow_ErrorMessage,
                        LocalizedStrings.SelectApplicatonToAttachCaption, NIMessageBoxButton.OK,
                        null, null, null, null, NIMessageBoxImage.Error);

                    return;
                }

                RunningApplication runningApplication = new RunningApplication(windowInfo.ProcessName, windowInfo.ProcessId);

                SynchronizeRunningApplicationSelection(parameter, runningApplication);
            }
            catch (InvalidOperationException) // Include application not found in a range of things we can catch
            { }
            catch (HttpServiceLocatorException)
            {
                NIMessageBox.Show(site.RootVisual.Window,
                    LocalizedStrings.ServiceLocatorUnreachable_ErrorMessage,
                    LocalizedStrings.SelectApplicatonToAttachCaption, NIMessageBoxButton.OK,
                    null, null, null, null, NIMessageBoxImage.Error);
            }
            finally
            {
                windowInfo.Dispose();
            }
        }

        /// <summary>
        /// Does not set ActiveRunningApplicationChoice directly. It parks the application in
        /// ProcessPickerRunningApplication and forces a requery, so that
        /// CanHandleSelectRunningApplication rebuilds the choice list and selects the new entry.
        /// </summary>
        private static void SynchronizeRunningApplicationSelection(ICommandParameter parameter,
            RunningApplication selectedRunningApplication)
        {
            var buildSpec = GetAttachDebuggingState(parameter);

            // Mark that we want to synchronize the information for the Running Applications part
            buildSpec.ProcessPickerRunningApplication = selectedRunningApplication;

            // Force the part predicate to run, which will cause us to show and update our active choice
            CommandManager.InvalidateRequerySuggested();
        }

        #region Handling RunningApplication Selection

        /// <summary>
        /// Stores a RunningApplication choice and requeries so the attach button can enable. Any
        /// other Chosen value, including null, clears the stored choice, and the attach button then
        /// reads as disabled.
        /// </summary>
        private static void HandleSelectRunningApplications(ICommandParameter parameter, ICompositionHost host,
            DocumentEditSite site)
        {
            var choiceParameter = parameter as ChoiceCommandParameter;
            var buildSpec = GetAttachDebuggingState(parameter);

            // Consume the choice
            if (choiceParameter.Chosen is RunningApplication choice)
            {
                buildSpec.ActiveRunningApplicationChoice = choice;

                // Reenable Attach to Selection
                CommandManager.InvalidateRequerySuggested();
            }
            else
            {
                buildSpec.ActiveRunningApplicationChoice = null;
            }
        }

        /// <summary>
        /// Always returns true. When a picker result is pending, it clears the pending value first
        /// so it is used only once. It then replaces the choices with a single entry labelled with
        /// the name and the ID in parentheses, so process App with ID 1234 shows as "App (1234)",
        /// and selects that entry on the control.
        /// </summary>
        private static bool CanHandleSelectRunningApplication(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var attachState = GetAttachDebuggingState(parameter);
            RunningApplication? runningApplication = attachState.ProcessPickerRunningApplication;
            if (runningApplication.HasValue)
            {
                // This was a one time trigger, so clear it out
                GetAttachDebuggingState(parameter).ProcessPickerRunningApplication = null;

                // Refresh the Running Applications with the new chosen value
                var choiceParameter = parameter as ChoiceCommandParameter;
                choiceParameter.Choices = new List<ChoiceCommandParameterChoice>
                {
                    new ChoiceCommandParameterChoice(runningApplication,
                        PlatformImage.NullImage,
                        $"{runningApplication.Value.ProcessName} ({runningApplication.Value.ProcessId})")
                };

                // Auto select that choice
                // Intentionally directly set the control so that we don't cause a Choice Consumption again immediately
                var control = choiceParameter.AssociatedVisual as BuiltApplicationProcessSelectorControl;
                // The cast with as gives null if the associated visual is not a
                // BuiltApplicationProcessSelectorControl, and this line then throws a
                // NullReferenceException.
                control.SelectedItem = choiceParameter.Choices.First();
            } 

            return true;
        }

        #endregion

        #region Handling Debug Machine (Local or Remote) Selection

        /// <summary>
        /// Stores the chosen machine. The address box, the picker and address resolution follow
        /// this value on the next requery or attach.
        /// </summary>
        private static void HandleSelectDebugMachine(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The explicit casts require a ChoiceCommandParameter whose Chosen value is a
            // DebugMachine; anything else throws InvalidCastException.
            var choiceParameter = (ChoiceCommandParameter)parameter;
            var buildSpec = GetAttachDebuggingState(parameter);

            // Consume the choice
            var choice = (DebugMachine)choiceParameter.Chosen;
            buildSpec.ActiveDebugMachine = choice;
        }

        /// <summary>
        /// Reassigns the fixed machine list on every requery and selects ThisComputer when nothing
        /// is selected yet. It always returns true.
        /// </summary>
        private static bool CanHandleSelectDebugMachine(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = (ChoiceCommandParameter)parameter;
            choiceParameter.Choices = _debugMachineChoices;

            if (choiceParameter.SelectedChoice is null)
            {
                choiceParameter.SelectedChoice = _debugMachineChoices.First();
            }
            return true;
        }
        #endregion

        #region Handling Remote Machine Address and  Selection

        /// <summary>
        /// Copies the text box contents into the shared state. This is the only place that changes
        /// the host name after the state is constructed.
        /// </summary>
        private static void HandleSelectRemoteMachineAddress(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = (TextCommandParameter)parameter;
            string hostName = choiceParameter.Text;
            var buildSpec = GetAttachDebuggingState(parameter);

            // Consume the host name so it's saveable and persists beyond the lifetime of the Attach Debugging Window
            buildSpec.ActiveDebugMachineHostName = hostName;
        }

        /// <summary>
        /// The mirror of CanHandleProcessPicker: the address box is visible and enabled only for a
        /// remote machine.
        /// </summary>
        private static bool CanHandleRemoteMachineAddress(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (GetAttachDebuggingState(parameter).ActiveDebugMachine != DebugMachine.RemoteMachine)
            {
                parameter.Visible = false;
                return false;
            }

            parameter.Visible = true;
            return true;
        }

        /// <summary>
        /// Entry point for code that holds one of these command parameters; it resolves the address
        /// from the pane's shared state.
        /// </summary>
        internal static Task<IPAddress> GetIPAddressAsync(ICommandParameter parameter)
        {
            return GetIPAddressAsync(GetAttachDebuggingState(parameter));
        }

        /// <summary>
        /// ThisComputer returns the loopback address without any lookup, and RemoteMachine resolves
        /// the stored host name. Any other enum value logs an error and returns null.
        /// </summary>
        private static async Task<IPAddress?> GetIPAddressAsync(AttachDebuggingState debuggingState)
        {
            switch (debuggingState.ActiveDebugMachine)
            {
                case DebugMachine.ThisComputer:
                    return IPAddress.Loopback;

                case DebugMachine.RemoteMachine:
                    string remoteMachineHostName = debuggingState.ActiveDebugMachineHostName;
                    return await GetIPAddressAsync(remoteMachineHostName);

                default:
                    Log.ReportError(1302043220,
                        $"Unexpected enum value of {nameof(debuggingState.ActiveDebugMachine)}:  {debuggingState.ActiveDebugMachine.ToString()}");
                    return null;
            }
        }

        private static async Task<IPAddress?> GetIPAddressAsync(
            string hostNameValue)
        {
            if (string.IsNullOrEmpty(hostNameValue))
            {
                return null;
            }

            // Determine if the host name provided is an IP Address we can parse locally
            if (IPAddress.TryParse(hostNameValue, out IPAddress? ip)
                && ip.AddressFamily == AddressFamily.InterNetwork)
            {
                return ip;
            }

            // Try to resolve the host name
            return (await hostNameValue.TryResolveToIPv4AddressesAsync(CancellationToken.None)).FirstOrDefault();
        }

        #endregion

        #region Handling DebugMode (Project or Executable) Selection

        /// <summary>
        /// Same pattern as the machine choice: reassigns the fixed mode list and defaults to
        /// DebugProject when nothing is selected.
        /// </summary>
        private static bool CanHandleSelectDebugMode(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = (ChoiceCommandParameter)parameter;
            choiceParameter.Choices = _debugModeChoices;

            if (choiceParameter.SelectedChoice is null)
            {
                choiceParameter.SelectedChoice = _debugModeChoices.First();
            }
            return true;
        }

        /// <summary>
        /// Stores the chosen mode. CanHandleDebugTargetGroup reads it to show or hide the whole
        /// target group.
        /// </summary>
        private static void HandleSelectDebugMode(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = parameter as ChoiceCommandParameter;
            var buildSpec = GetAttachDebuggingState(parameter);

            // Consume the choice
            var choice = (DebugModeOptions)choiceParameter.Chosen;
            buildSpec.ActiveDebugMode = choice;
        }

        /// <summary>
        /// Helper to visibility-harmonize the target parameter.
        /// </summary>
        private static bool CanHandleDebugTargetGroup(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The group, with the machine choice, address box, picker and attach button, is shown
            // only in DebugExecutable mode. The predicate always returns true, so the group itself
            // is never disabled.
            parameter.Visible = GetAttachDebuggingState(parameter).ActiveDebugMode == DebugModeOptions.DebugExecutable;
            return true;
        }
        /// <summary>
        /// Intentionally empty: the group command exists only for its visibility predicate and as
        /// the parent of the grouped controls.
        /// </summary>
        private static void HandleDebugTargetGroup(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
        }

        #endregion

        #region Handling AttachToRunningApplications

        /// <summary>
        /// Starts the attach without awaiting it. Exceptions that escape the async method go to
        /// AsyncHelpers.IgnoreAwait, not to the command system.
        /// </summary>
        private static void HandleAttachToRunningApplicationCommand(
            ICommandParameter parameter, ICompositionHost compositionHost, DocumentEditSite site)
        {
            AsyncHelpers.IgnoreAwait(HandleAttachToRunningApplicationCommandAsync(parameter, compositionHost, site),
                nameof(HandleAttachToRunningApplicationCommand));
        }

        /// <summary>
        /// Reading .Value requires a chosen application, which the attach button's predicate
        /// ensures before this handler can run. The address may be null, for example with an empty
        /// remote host name, and is passed on unchanged.
        /// </summary>
        private static async Task HandleAttachToRunningApplicationCommandAsync(
            ICommandParameter parameter, ICompositionHost compositionHost, DocumentEditSite site)
        {
            var buildSpec = GetAttachDebuggingState(parameter);
            var activeRunningApplicationChoice = buildSpec.ActiveRunningApplicationChoice.Value;

            var debugMachineAddress = await GetIPAddressAsync(buildSpec);

            await AttachToRunningApplicationAsync(compositionHost, debugMachineAddress, activeRunningApplicationChoice);
        }

        /// <summary>
        /// Picks or creates the project and guesses its edit site, then shows an indeterminate
        /// taskbar state and a cancellable progress dialog while it attaches. It attaches through
        /// the first IBuiltApplicationAttachService found on the active project's root envoy, then
        /// opens the top-level documents of the component resolved from the process name.
        /// Cancellation ends silently; FailedToDebugApplicationException reports its inner
        /// exception; other exceptions are reported only if ExceptionHelper allows them to be
        /// caught.
        /// </summary>
        internal static async Task AttachToRunningApplicationAsync(
            ICompositionHost compositionHost,
            IPAddress? debugMachineAddress,
            RunningApplication activeRunningApplicationChoice)
        {
            // This runs outside the try block, so a failure while finding or creating the project
            // is not shown in an error dialog and escapes to the caller.
            var debugProject = await GetProjectForAttachingAsync(compositionHost, activeRunningApplicationChoice);

            var newDocumentEditSite = DocumentEditSite.GuessEditSite(debugProject);

            try
            {
                // The source's Cancel method is wired to the progress dialog's cancel action, and
                // its token is passed to AttachAsync, so cancelling in the dialog can end the
                // attach with the silently handled OperationCanceledException.
                var compileCancellationTokenSource = CompileCancellationToken.CreateNewSource();

                var processName = activeRunningApplicationChoice.ProcessName;

                using (newDocumentEditSite.SetTaskbarProgressState(TaskbarItemProgressState.Indeterminate))
                using (StartAttachDebuggingProgressReporter(compositionHost, newDocumentEditSite, processName, compileCancellationTokenSource))
                {
                    ITargetScopeService targetScope = await
                        debugProject.GetSharedExportedValue<IDocumentManager>().ActiveProject.EnvoyManagerRootEnvoy
                            .QueryService<IBuiltApplicationAttachService>().First()
                            .AttachAsync(
                                new ExistingProcessIdentifier(
                                    debugMachineAddress,
                                    new NativeDebugServiceName(activeRunningApplicationChoice.ProcessName, activeRunningApplicationChoice.ProcessId)),
                                compileCancellationTokenSource.Token);

                    // Open the top level instrument
                    var targetComponentName = LongPath.ChangeExtension(processName, ".gcomp");

                    // Resolves the component by the derived .gcomp name in the target's default
                    // build spec scope and takes the first match, or null when none exists.
                    var componentSymbol = NationalInstruments.ComponentEditor.SourceModel.DefaultComponentHelpers.GetDefaultBuildSpecScope(targetScope).Scope.LocalResolve(new QualifiedName(targetComponentName)).FirstOrDefault();

                    // With no matching component, the attach still stands, but no documents are
                    // opened.
                    if (componentSymbol is object)
                    {
                        await EditEnvoyDocumentsAsync(await GetTopLevelVIsAsync(componentSymbol));
                    }
                }
            }
            catch (OperationCanceledException)
            {
                // do nothing.
            }
            catch (FailedToDebugApplicationException exc)
            {
                // The inner exception is reported because the wrapper itself carries no
                // user-facing detail beyond the attach failure.
                ShowErrorDialog(LocalizedStrings.AttachCommandExceptionDialog, exc.InnerException, newDocumentEditSite);
            }
            catch (Exception exc) when (ExceptionHelper.ShouldExceptionBeCaught(exc))
            {
                ShowErrorDialog(LocalizedStrings.AttachCommandExceptionDialog, exc, newDocumentEditSite);
            }
        }

        /// <summary>
        /// The load is held only while the top-level envoys are read; ToList materializes the
        /// result before the using block releases the load.
        /// </summary>
        private static async Task<IEnumerable<Envoy>> GetTopLevelVIsAsync(Envoy envoy)
        {
            using (await envoy.LoadAsync())
            {
                return (await envoy.GetActiveComponentConfiguration().GetTopLevelEnvoysAsync()).ToList();
            }
        }

        /// <summary>
        /// Each envoy is loaded and opened in the diagram editor as a user-requested edit, one at a
        /// time and in the order returned.
        /// </summary>
        private static async Task EditEnvoyDocumentsAsync(IEnumerable<Envoy> topLevelVIEnvoys)
        {
            foreach (var viEnvoy in topLevelVIEnvoys)
            {
                using (await viEnvoy.LoadAsync())
                {
                    viEnvoy.Edit(new EditDocumentInfo(NationalInstruments.ProjectExplorer.EditReason.UserRequested) { EditorType = typeof(DiagramDocumentEditControl) });
                }
            }
        }

        /// <summary>
        /// Reuses the current host when its active project is already marked as a debug project;
        /// otherwise it creates a new one, so repeated attaches from a debug project do not create
        /// more projects.
        /// </summary>
        private static async Task<ICompositionHost> GetProjectForAttachingAsync(
            ICompositionHost compositionHost,
            RunningApplication activeRunningApplicationChoice)
        {
            return IsDebugProject(compositionHost) ? compositionHost
                : await CreateDebugProjectAsync(compositionHost, activeRunningApplicationChoice.ProcessName);
        }

        private static string GenerateDebugProjectName(string processName)
        {
            return String.Format(
                CultureInfo.CurrentCulture,
                LocalizedStrings.BuiltApplicationAttachDebuggingNewProjectName,
                processName);
        }

        /// <summary>
        /// Creates the project, then sets IsDebugProjectAttached to true on it. IsDebugProject
        /// reads that flag to recognize the project on later attaches.
        /// </summary>
        private static async Task<ICompositionHost> CreateDebugProjectAsync(ICompositionHost originalCompositionHost, string processName)
        {
            var documentManager = originalCompositionHost.GetSharedExportedValue<IDocumentManager>();

            var name = GenerateDebugProjectName(processName);

            var createInfo = new ProjectCreateInfo(false, name, null);

            var debugProject = await documentManager.NewProjectAsync(createInfo);
            debugProject.GetSharedExportedValue<IDocumentManager>().ActiveProject.SetPropertyValue(BuiltApplicationDebugProjectProperties.IsDebugProjectAttachedPropertySymbol, true);
            return debugProject;
        }

        /// <summary>
        /// The unboxing cast requires the property to hold a bool; any other value, including null,
        /// throws.
        /// </summary>
        private static bool IsDebugProject(ICompositionHost compositionHost)
        {
            var documentManager = compositionHost.GetSharedExportedValue<IDocumentManager>();

            return (bool)documentManager.ActiveProject.GetPropertyValue(
                BuiltApplicationDebugProjectProperties.IsDebugProjectAttachedPropertySymbol);
        }

        /// <summary>
        /// The caption's format string takes no arguments, while the message includes the process
        /// name. The returned IDisposable ends the progress display when the caller's using block
        /// exits.
        /// </summary>
        private static IDisposable StartAttachDebuggingProgressReporter(
            ICompositionHost host,
            DocumentEditSite site,
            string processName,
            CancellationTokenSource<CompileCancellationToken> cancellationTokenSource)
        {
            string caption = String.Format(
                CultureInfo.CurrentCulture,
                LocalizedStrings.LaunchingAttachDebuggingDialogCaption);

            string message = String.Format(
                CultureInfo.CurrentCulture,
                LocalizedStrings.LaunchingAttachDebuggingDialogMessage,
                processName);

            return IndeterminateProgressReporter.StartProgress(
                site.RootVisual,
                message,
                caption,
                cancellationTokenSource.Cancel,
                host);
        }

        /// <summary>
        /// Wraps the exception's user-visible message in the localized failed-to-attach text and
        /// shows it as an error box over the edit site's window.
        /// </summary>
        private static void ShowErrorDialog(string caption, Exception exception, DocumentEditSite activeEditSite)
        {
            string errorMessage = String.Format(
                CultureInfo.CurrentCulture,
                LocalizedStrings.Error_FailedToAttach,
                ExceptionLocalizer.GetUserVisibleMessage(exception));

            NIMessageBox.Show(activeEditSite.RootVisual.Window, errorMessage, caption,
                NIMessageBoxButton.OK, null, null, null, null, NIMessageBoxImage.Error);
        }

        #endregion AttachToProcess

        #region Command Definitions

        /// <summary>
        /// Each ShellRelayCommand pairs a handler with its CanHandle predicate; the predicate
        /// decides enablement and, for several commands, visibility as well.
        /// </summary>
        public static readonly ICommandEx ProcessPickerCommand = new ShellRelayCommand(HandleProcessPicker, CanHandleProcessPicker)
        {
            UniqueId = $"{DebuggingCommandsUniqueIdPrefix}ProcessPickerCommand",
            SmallImageSource = ResourceHelpers.LoadImage(typeof(AttachDebuggingContentProvider), @"Design/Image/AttachDebugging_16x16.png"),
            LargeImageSource = ResourceHelpers.LoadImage(typeof(AttachDebuggingContentProvider), @"Design/Image/AttachDebugging_32x32.png"),
        };

        /// <summary>
        /// Handler and predicate cooperate through the one-shot ProcessPickerRunningApplication
        /// field.
        /// </summary>
        public static readonly ICommandEx RunningApplicationsCommand = new ShellRelayCommand(HandleSelectRunningApplications, CanHandleSelectRunningApplication)
        {
            UniqueId = $"{DebuggingCommandsUniqueIdPrefix}RunningApplicationsCommand",
        };

        /// <summary>
        /// No handler or predicate: used only for its label title and as a group header.
        /// </summary>
        internal static readonly ICommandEx ApplicationSelectorPartCommand = new ShellRelayCommand
        {
            UniqueId = $"{DebuggingCommandsUniqueIdPrefix}ApplicationSelectorPartCommand",
            LabelTitle = LocalizedStrings.ApplicationSelectorPart_LabelTitle,
        };

        public static readonly ICommandEx DebugMachineChoiceCommand = new ShellRelayCommand(HandleSelectDebugMachine, CanHandleSelectDebugMachine)
        {
            UniqueId = $"{DebuggingCommandsUniqueIdPrefix}DebugMachineChoiceCommand",
            LabelTitle = LocalizedStrings.DebugMachineChoiceCommand_LabelTitle,
        };

        public static readonly ICommandEx RemoteMachineAddressCommand = new ShellRelayCommand(HandleSelectRemoteMachineAddress, CanHandleRemoteMachineAddress)
        {
            UniqueId = $"{DebuggingCommandsUniqueIdPrefix}RemoteMachineAddressCommand",
            LabelTitle = LocalizedStrings.RemoteMachineAddressCommand_LabelTitle
        };

        public static readonly ICommandEx DebugModeChoiceCommand = new ShellRelayCommand(HandleSelectDebugMode, CanHandleSelectDebugMode)
        {
            UniqueId = $"{DebuggingCommandsUniqueIdPrefix}DebugModeChoiceCommand",
        };

        /// <summary>
        /// Owns the visibility of the whole target group through CanHandleDebugTargetGroup.
        /// </summary>
        public static readonly ICommandEx DebugTargetGroupCommand =
            new ShellRelayCommand(HandleDebugTargetGroup, CanHandleDebugTargetGroup)
            {
                LabelTitle = LocalizedStrings.DebugTargetGroupCommand_LabelTitle,
                UniqueId = $"{DebuggingCommandsUniqueIdPrefix}DebugTargetGroupCommand",
                Weight = 1,
            };

        /// <summary>
        /// The attach button. The handler runs the attach asynchronously and returns without
        /// waiting for it.
        /// </summary>
        public static readonly ShellRelayCommand AttachToRunningApplications =
            new ShellRelayCommand(HandleAttachToRunningApplicationCommand, HandleCanAttachToRunningApplicationCommand)
            {
                UniqueId = $"{DebuggingCommandsUniqueIdPrefix}AttachToRunningApplications",
                LabelTitle = LocalizedStrings.AttachToRunningApplicationsCommand
            };

        /// <summary>
        /// Enables attaching only after a running application has been chosen.
        /// </summary>
        private static bool HandleCanAttachToRunningApplicationCommand(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return GetAttachDebuggingState(parameter).ActiveRunningApplicationChoice.HasValue;
        }

        /// <summary>
        /// Every command instance must carry the pane's AttachDebuggingState as its parameter;
        /// otherwise this explicit cast throws InvalidCastException.
        /// </summary>
        private static AttachDebuggingState GetAttachDebuggingState(ICommandParameter parameter)
        {
            return (AttachDebuggingState)parameter.Parameter;
        }
        #endregion
    }
}
