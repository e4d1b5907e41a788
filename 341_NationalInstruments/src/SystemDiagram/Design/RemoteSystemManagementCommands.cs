/*
 * Defines shell commands that act on a system controller found from a command parameter or
 * selection: launching the software, format disk, feed and password dialogs, restarting the
 * system, and editing the hostname. Each command pairs a "Can" predicate that decides whether it
 * is enabled with an "On" handler that runs it. The dialog commands find the controller through
 * GetRemoteSystemController, while the restart and hostname commands work from the selected view
 * models. Handlers start their async work through AsyncHelpers.IgnoreAwait, so they return before
 * the dialog or restart finishes. Restart goes from a confirmation prompt into RestartSystemAsync,
 * and hostname edits go through EditHostname, which renames the diagram content in a transaction
 * and can push the new alias to matched hardware.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.WindowsAPICodePack.Dialogs;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.UsageDataLogging;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Commands related to managing software on, or connecting to, a remote system.
    /// </summary>
    public static class RemoteSystemManagementCommands
    {
        /// <summary>
        /// Weight of the "HostnameChangeButton" command to make it live in an easy to find place, such as the middle of the group.
        /// </summary>
        public const double HostnameChangeButtonWeight = 0.11;
        /// <summary>
        /// Weight for the <see cref="RestartSystem"/> command.
        /// </summary>
        public const double RestartSystemWeight = 0.1;
        /// <summary>
        /// Restart controller error report command.
        /// </summary>
        internal const string RestartUnauthorizedCeipCommand = "RestartController:UnauthorizedUser";
        internal const double RemoveRemoteHardwareWeight = 0.8;
        /// <summary>
        /// Weights order commands within their group; the set password, manage feeds and format
        /// disk commands get rising weights of 0.94, 0.99 and 1.0.
        /// </summary>
        private const double SetPasswordWeight = 0.94;
        private const double ManageFeedsWeight = 0.99;
        private const double FormatDiskWeight = 1.0;
        /// <summary>
        /// Blank line placed between the base restart prompt and the extra lock-reason sentence in
        /// GetRestartMessageBoxText.
        /// </summary>
        private static readonly string _messageSeparator = Environment.NewLine + Environment.NewLine;

        /// <summary>
        /// Command that launches the Software Manager dialog.
        /// </summary>
        public static readonly ICommandEx ManageSoftware = new ShellRelayCommand(OnManageSoftware, CanManageSoftware)
        {
            LabelTitle = LocalizedStrings.RightRail_ManageSoftwareButtonTitle,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("RemoteSoftwareCommands", "ManageSoftware"),
            UIType = "button",
        };

        /// <summary>
        /// Command that launches the Format Disk dialog.
        /// </summary>
        public static readonly ICommandEx FormatDisk = new ShellSelectionRelayCommand(OnFormatDisk, CanFormatDisk)
        {
            LabelTitle = LocalizedStrings.RightRail_FormatDiskButtonTitle,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("RemoteSoftwareCommands", "FormatDisk"),
            Weight = FormatDiskWeight,
            MultipleSelectionBehavior = MultipleSelectionSupport.Enabled,
        };

        /// <summary>
        /// Command that launches the Manage Feeds dialog.
        /// </summary>
        public static readonly ICommandEx ManageFeeds = new ShellRelayCommand(OnManageFeeds, CanManageFeeds)
        {
            LabelTitle = LocalizedStrings.RightRail_ManageFeedsButtonTitle,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("RemoteSoftwareCommands", "ManageFeeds"),
            Weight = ManageFeedsWeight,
        };

        /// <summary>
        /// Command that launches the Change Password dialog.
        /// </summary>
        public static readonly ICommandEx SetPassword = new ShellRelayCommand(OnSetPassword, CanSetPassword)
        {
            LabelTitle = LocalizedStrings.RightRail_SetPasswordButtonTitle,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("RemoteSoftwareCommands", "SetPassword"),
            Weight = SetPasswordWeight,
        };

        /// <summary>
        /// Restarts the system.
        /// </summary>
        public static readonly ICommandEx RestartSystem = new ShellSelectionRelayCommand(OnRestartSystem, CanRestartSystem)
        {
            LabelTitle = LocalizedStrings.SystemDiagramCommands_RestartController,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("AdvancedCommands", "RestartSystem"),
            UIType = "button",
            MultipleSelectionBehavior = MultipleSelectionSupport.Enabled,
            Weight = RestartSystemWeight,
        };

        /// <summary>
        /// Command that opens the Edit Hostname dialog.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810", Justification = "Static constructor ordering needs resolved first.")]
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Static constructor ordering needs resolved first.")]
        public static readonly ICommandEx HostnameChangeButton = new ShellSelectionRelayCommand(OnEditHostname, CanChangeHostname)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId("IdentityCommands", "HostNameChangeButton"),
            SmallImageSource = SystemDiagramCommandImages.HostnameSmall.Value,
            UIType = "button",
            MultipleSelectionBehavior = MultipleSelectionSupport.Enabled,
            Weight = HostnameChangeButtonWeight,
            RequiredKeywords = SystemDiagramCommandHelpers.LiveViewSpecificKeywords,
        };

        /// <summary>
        /// Command that opens the Update Hostname dialog.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810", Justification = "Static constructor ordering needs resolved first.")]
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Static constructor ordering needs resolved first.")]
        public static readonly ICommandEx HostnameUpdateButton = new ShellSelectionRelayCommand(OnUpdateController, CanChangeHostname)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId("IdentityCommands", "HostNameUpdateButton"),
            SmallImageSource = SystemDiagramCommandImages.HostnameSmall.Value,
            UIType = "button",
            MultipleSelectionBehavior = MultipleSelectionSupport.Enabled,
            Weight = HostnameChangeButtonWeight,
            RequiredKeywords = SystemDiagramCommandHelpers.DesignViewSpecificKeywords,
        };

        /// <summary>
        /// Same enablement rule as the other dialog commands, keyed by the ManageSoftware dialog
        /// type.
        /// </summary>
        private static bool CanManageSoftware(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return CanLaunchDialog(parameter, host, RemoteSystemDialogTypes.ManageSoftware);
        }

        /// <summary>
        /// The command is enabled when a remote controller is found and either an operation of this
        /// dialog type is already in progress for that controller's access identifier, or the
        /// controller permits system operations. So an in-progress operation keeps the command
        /// enabled even when the second test would fail.
        /// </summary>
        private static bool CanLaunchDialog(ICommandParameter parameter, ICompositionHost host, RemoteSystemDialogTypes dialogType)
        {
            // The remote system controller is not deployable if it is "locked" and, thus, this command can not be run
            var discoveryContent = GetRemoteSystemController(parameter);
            if (discoveryContent == null)
            {
                return false;
            }

            // When no state query is exported, only the CanPerformSystemOperationForContent test
            // decides.
            var stateQuery = host.GetSharedExportedValueOrDefault<IRemoteSystemOperationStateQuery>();
            // accessInformation stays null when the controller has no access information service,
            // and is passed to IsOperationInProgress as it is.
            var accessInformation = discoveryContent?.QueryService<NationalInstruments.SystemManagement.IRemoteSystemAccessInformationService>().FirstOrDefault()?.GetAccessIdentifier(discoveryContent);
            return (stateQuery != null && stateQuery.IsOperationInProgress(dialogType, accessInformation))
                || NationalInstruments.SystemManagement.DiagramDiscoveryUtilities.CanPerformSystemOperationForContent(discoveryContent);
        }

        /// <summary>
        /// The controller is resolved again from the parameter at run time. If none is found, the
        /// handler returns without showing anything.
        /// </summary>
        private static void OnManageSoftware(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var discoveryContent = GetRemoteSystemController(parameter);
            if (discoveryContent == null)
            {
                return;
            }

            // The launch task is not awaited, so the command returns as soon as the dialog launch
            // starts.
            AsyncHelpers.IgnoreAwait(
                RemoteSystemDialogLauncherWrapper
                    .Create(host, RemoteSystemDialogTypes.ManageSoftware, discoveryContent, site)
                    .LaunchDialogWithAlertAsync());
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502", Justification = "Complexity is from two valid casts of the selection.")]
        private static ISystemModelContent? GetRemoteSystemController(ICommandParameter parameter)
        {
            var message = parameter.QueryService<IMessage>().FirstOrDefault();
            var sourceContent = message is not null
                ? message.ReportingElement as ISystemModelContent
                : (parameter.QueryService<SelectionCommandParameter>().FirstOrDefault()?.SelectedItems.FirstOrDefault() as IProvideSystemDocumentContent)?.SystemModelContent;

            // Sometimes the parameter is the content that provides the information, other times it is the content of a diagram or window.
            var discoveryContent = sourceContent.GetMatchingDiscoveryContentOrSelf();
            if (discoveryContent is null)
            {
                return null;
            }

            // The content itself comes first in SelfAndDescendantContent, so selected content that
            // is itself a remote controller is returned before any descendant.
            return discoveryContent.SelfAndDescendantContent
                .FirstOrDefault(DiscoveryUtilities.IsRemoteSystemController);
        }

        /// <summary>
        /// Uses the shared dialog rule keyed by FormatDisk; the selection argument is not read.
        /// </summary>
        private static bool CanFormatDisk(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return CanLaunchDialog(parameter, host, RemoteSystemDialogTypes.FormatDisk);
        }

        /// <summary>
        /// The selection argument is ignored here too. The controller comes only from the
        /// parameter, so with several items selected only the first one found there is acted on.
        /// </summary>
        private static void OnFormatDisk(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var discoveryContent = GetRemoteSystemController(parameter);
            if (discoveryContent == null)
            {
                return;
            }

            AsyncHelpers.IgnoreAwait(
                RemoteSystemDialogLauncherWrapper
                    .Create(host, RemoteSystemDialogTypes.FormatDisk, discoveryContent, site)
                    .LaunchDialogWithAlertAsync());
        }

        /// <summary>
        /// Shared dialog rule keyed by the ManageFeeds dialog type.
        /// </summary>
        private static bool CanManageFeeds(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return CanLaunchDialog(parameter, host, RemoteSystemDialogTypes.ManageFeeds);
        }

        private static void OnManageFeeds(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var discoveryContent = GetRemoteSystemController(parameter);
            if (discoveryContent == null)
            {
                return;
            }

            // Unlike software management and format disk, this path skips
            // RemoteSystemDialogLauncherWrapper and calls the dialog launcher directly.
            AsyncHelpers.IgnoreAwait(LaunchManageFeedsDialogAsync(host, discoveryContent));
        }

        /// <summary>
        /// Uses GetAccessInformation, not the GetAccessIdentifier used in CanLaunchDialog. First()
        /// throws InvalidOperationException when the controller exposes no access information
        /// service; because the task is not awaited, that failure does not reach the command
        /// caller.
        /// </summary>
        private static Task LaunchManageFeedsDialogAsync(ICompositionHost host, ISystemModelContent controller)
        {
            var dialogLauncher = host.GetSharedExportedValue<IRemoteSystemDialogLauncher>();
            var accessInformation = controller.QueryService<NationalInstruments.SystemManagement.IRemoteSystemAccessInformationService>().First().GetAccessInformation(controller);
            return dialogLauncher.LaunchManageFeedsDialogAsync(accessInformation);
        }

        /// <summary>
        /// Shared dialog rule keyed by the SetPassword dialog type.
        /// </summary>
        private static bool CanSetPassword(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return CanLaunchDialog(parameter, host, RemoteSystemDialogTypes.SetPassword);
        }

        private static void OnSetPassword(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var discoveryContent = GetRemoteSystemController(parameter);
            if (discoveryContent == null)
            {
                return;
            }

            // Launched from a message, for example a prompt reporting a problem with the
            // controller, the dialog omits the old-password field. Launched from a selection, it
            // asks for the old password.
            var options = new SetPasswordDialogOptions()
            {
                IncludeOldPassword = !parameter.QueryService<IMessage>().Any(),
            };

            AsyncHelpers.IgnoreAwait(LaunchSetPasswordDialogAsync(host, discoveryContent, options));
        }

        /// <summary>
        /// Same launcher lookup and First() precondition as LaunchManageFeedsDialogAsync, with the
        /// options passed through.
        /// </summary>
        private static Task LaunchSetPasswordDialogAsync(ICompositionHost host, ISystemModelContent controller, SetPasswordDialogOptions options)
        {
            var dialogLauncher = host.GetSharedExportedValue<IRemoteSystemDialogLauncher>();
            var accessInformation = controller.QueryService<NationalInstruments.SystemManagement.IRemoteSystemAccessInformationService>().First().GetAccessInformation(controller);
            return dialogLauncher.LaunchSetPasswordDialogAsync(accessInformation, options);
        }

        private static bool CanRestartSystem(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Unlike the dialog commands, enablement is read from the first selected system model
            // content, not from the parameter, and there is no in-progress check.
            return DiagramDiscoveryUtilities.CanPerformSystemOperationForContent(SystemDiagramCommandHelpers.GetFirstSelectedSystemModelContent(selection));
        }

        private static void OnRestartSystem(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only the first selected discovery controller is restarted, even with several items
            // selected. A null controller makes PromptRestartSystemAsync return without prompting.
            var discoveryContent = SystemDiagramCommandHelpers.FindSelectedDiscoverySystemControllers(selection).FirstOrDefault();
            var messageFormatString = LocalizedStrings.SystemDiagramCommands_RestartPrompt;
            // The lock status is queried over every selected item that provides document content,
            // and is used only to extend the prompt text.
            var lockStatus = LockStatus.Query(selection.OfType<IProvideSystemDocumentContent>());
            AsyncHelpers.IgnoreAwait(PromptRestartSystemAsync(discoveryContent, null, messageFormatString, lockStatus, site));
        }

        /// <summary>
        /// Shows an OK/Cancel confirmation and, on OK, awaits RestartSystemAsync. An
        /// UnauthorizedAccessException from the restart is turned into a failure dialog plus a
        /// usage log entry. Other exceptions go to whoever observes the returned task.
        /// </summary>
        internal static async Task PromptRestartSystemAsync(
            ISystemModelContent? controller,
            string? caption,
            string messageFormatString,
            ILockStatus lockQueryResult,
            DocumentEditSite site)
        {
            if (controller is null)
            {
                return;
            }

            // Falls back to the symbol's provided default when the controller has no HardwareAlias
            // value. The hostname feeds the caption, the prompt and the restart progress.
            var hostname = controller.GetValueOrProvidedSymbolDefault<string>(DiscoverySymbols.HardwareAlias);
            var messageBox = new NIMessageBox()
            {
                Caption = caption ?? string.Format(CultureInfo.CurrentCulture, LocalizedStrings.SystemDiagramCommands_ConfirmRestartSystemTitle, /*lang=none,loc=en*/ hostname),
                Button = NIMessageBoxButton.OKCancel,
                MessageBoxText = GetRestartMessageBoxText(messageFormatString, hostname, lockQueryResult),
                OkayButtonText = LocalizedStrings.SystemDiagramCommands_RestartControllerOK,
            };

            try
            {
                // Any result other than OK, such as Cancel or closing the box, ends without
                // restarting.
                if ((NIMessageBoxResult)messageBox.Show() == NIMessageBoxResult.OK)
                {
                    await RestartSystemAsync(controller, hostname, site);
                }
            }
            catch (UnauthorizedAccessException)
            {
                // Reached when RestartSystemAsync's ThrowIfUnauthorized rethrows after the
                // progress display ends.
                NIMessageBox.Show(new MessageBoxShowOptions()
                {
                    Caption = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.RestartSystemFailure_DialogCaption, hostname),
                    Button = NIMessageBoxButton.OK,
                    MessageBoxText = LocalizedStrings.RestartSystemFailure_DialogText,
                });
                LogRestartFailureCeipData();
            }
        }

        private static void LogRestartFailureCeipData()
        {
            // Logged under RestartUnauthorizedCeipCommand with the default command source type and
            // "ConfigurationPane" as the source.
            UserActionUsageEvent.LogUserAction(UserActionMetadataHelper.Create(RestartUnauthorizedCeipCommand, default(CommandSourceType), "ConfigurationPane"));
        }

        /// <summary>
        /// Formats the hostname into the base prompt, then adds a sentence naming the lock source
        /// when the lock reason is Running or Debugging. For example, with Running and a lock
        /// source named X, the result is the base prompt, a blank line, and the running-software
        /// warning containing X. Any other lock reason returns only the base prompt.
        /// </summary>
        private static string GetRestartMessageBoxText(string messageFormatString, string hostname, ILockStatus lockStatus)
        {
            var messageBoxText = string.Format(CultureInfo.CurrentCulture, messageFormatString, /*lang=none,loc=en*/ hostname);
            switch (lockStatus.LockReason)
            {
                case LockReason.Running:
                    return messageBoxText + _messageSeparator +
                        string.Format(CultureInfo.CurrentCulture, LocalizedStrings.SystemDiagramCommands_RestartControllerWhileRunningSoftware, lockStatus.LockSourceName);
                case LockReason.Debugging:
                    return messageBoxText + _messageSeparator +
                        string.Format(CultureInfo.CurrentCulture, LocalizedStrings.SystemDiagramCommands_RestartControllerWhileDebuggingSoftware, lockStatus.LockSourceName);
            }

            return messageBoxText;
        }

        /// <summary>
        /// Restarts the system.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Naming",
            "CA1716:IdentifiersShouldNotMatchKeywords",
            MessageId = "site",
            Justification = "site is a 'safe' parameter name in this context lifted from the command execution signature.")]
        public static async Task<DeploymentResult?> RestartSystemAsync(ISystemModelContent discoveryContent, string hostname, DocumentEditSite site)
        {
            // The restart is started before any progress is shown. The returned updater is handed
            // to progressInfo, whose disposal at the end of the using block ends its use.
            var progressUpdater = DeploymentManagerUtilities.BeginSystemRestart(discoveryContent);

            using (var progressInfo = new RestartOperationProgressInfo(progressUpdater, hostname, site))
            {
                await OperationProgressUtilities.ShowSpinningProgressAsync(progressInfo);
                // Because this can throw, an unauthorized failure skips the requery and the
                // generic result display below.
                progressInfo.ThrowIfUnauthorized(); // unAuthorised exception needs to be managed in high level as it is a different kind of dialog

                // Asks the shell to re-evaluate command enablement now that the controller's state
                // may have changed.
                CommandExtensions.InvalidateRequerySuggested();
                // The return type is nullable, so callers must allow a null DeploymentResult.
                return OperationProgressUtilities.ShowOperationResultIfNeeded(progressInfo);
            }
        }

        private static void OnEditHostname(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Stops here, after showing the locked-target error, when the selection is locked or
            // holds no system controller.
            var controllerContent = GetSelectedControllerContentIfUnlocked(selection);
            if (controllerContent is null)
            {
                return;
            }

            // The success flag is ignored; a missing alias leaves hostname null, which becomes an
            // empty string for the dialog.
            controllerContent.TryGetValue<string>(DiscoverySymbols.HardwareAlias, out var hostname);
            var dialog = new ConfigureHostnameDialog(host, controllerContent!, hostname ?? string.Empty);
            EditHostname(controllerContent!, dialog, site);
        }

        /// <summary>
        /// Checks the aggregated lock status of the selected items before looking up the
        /// controller. When locked, the error message is shown here and null is returned, so
        /// callers only need to check for null.
        /// </summary>
        private static ISystemModelContent? GetSelectedControllerContentIfUnlocked(IEnumerable<IViewModel> selection)
        {
            var lockStatus = LockStatus.Query(selection.OfType<IProvideSystemDocumentContent>());
            if (lockStatus.IsLocked)
            {
                SystemDiagramCommandHelpers.ShowLockedTargetErrorMessage(lockStatus);
                return null;
            }

            return GetSelectedControllerContent(selection);
        }

        /// <summary>
        /// Gets the system controller within the first selected content.
        /// </summary>
        private static ISystemModelContent? GetSelectedControllerContent(IEnumerable<IViewModel> selection)
        {
            var firstSelectedContent = SystemDiagramCommandHelpers.GetFirstSelectedSystemModelContent(selection);
            if (firstSelectedContent is null)
            {
                return null;
            }

            // Matches any system controller (IsSystemController). GetRemoteSystemController
            // instead requires IsRemoteSystemController.
            return firstSelectedContent.SelfAndDescendantContent.FirstOrDefault(DiscoveryUtilities.IsSystemController);
        }

        /// <summary>
        /// Prompts user with an Edit Hostname dialog, and sets values on the controller and remote software content if necessary.
        /// </summary>
        /// <param name="diagramContent">The Controller content to modify.</param>
        /// <param name="dialog">The Hostname edit dialog to prompt the user with, and set the value upon</param>
        /// <param name="site">the context window to use as basis for opening the dialog</param>
        private static void EditHostname(ISystemModelContent diagramContent, BaseHostnameDialog dialog, DocumentEditSite site)
        {
            // Owning the dialog by the site's window keeps it modal over that window.
            dialog.Owner = site.RootVisual.Window;
            // ShowDialog returns a nullable bool, so both false and null count as cancel.
            if (dialog.ShowDialog() != true)
            {
                return;
            }
            // The comparison is case-sensitive, so "Host1" to "host1" counts as a change. An
            // identical name leaves the content untouched and deploys nothing.
            if (string.Equals(dialog.OriginalHostname, dialog.RequestedHostname, StringComparison.InvariantCulture))
            {
                return;
            }

            // Both the hardware match state and the matching discovery content are read before the
            // rename, while the diagram content still has its original alias. Software is only
            // changed when the user asked to deploy and the content is matched to some hardware.
            var shouldChangeSoftware = dialog.ShouldDeployHostnameChange && HardwareMatchmaker.GetMatchState(diagramContent).IsMatchedAny();
            var discoveryContent = diagramContent.FindMatchingDiscoveryContent();
            // If RenameWithoutRefactor throws, Commit is skipped and the transaction is disposed
            // without committing.
            using (var tx = diagramContent.FindSystemModelFacade().TransactionManager.BeginTransaction("Setting hardware alias"))
            {
                new AliasNameSetter(diagramContent)
                {
                    Symbol = DiscoverySymbols.HardwareAlias,
                }.RenameWithoutRefactor(dialog.RequestedHostname);
                tx.Commit();
            }

            if (shouldChangeSoftware)
            {
                // Pushing the alias to the hardware happens after the local commit and is not
                // awaited, so the dialog flow ends before the remote change completes.
                AsyncHelpers.IgnoreAwait(SystemDiagramCommandHelpers.SetValueOnContentAsync(discoveryContent, DiscoverySymbols.HardwareAlias, dialog.RequestedHostname, site));
            }
        }

        /// <summary>
        /// Enabled when no discovery content is selected, for example hardware that exists only in
        /// the design, or when the selected hardware permits system operations. Only the first
        /// selected discovery content is checked.
        /// </summary>
        private static bool CanChangeHostname(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var hardware = SystemDiagramCommandHelpers.FindSelectedDiscoveryContents(selection).FirstOrDefault();
            return !(hardware is object) || hardware.CanPerformSystemOperationForContent();
        }

        /// <summary>
        /// Launches the Upload Hostname dialog
        /// </summary>
        private static void OnUpdateController(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Same flow as OnEditHostname, except that UpdateControllerDialog drives EditHostname.
            // The two commands share a weight but differ in the keywords they require, live view
            // versus design view.
            var controllerContent = GetSelectedControllerContentIfUnlocked(selection);
            if (controllerContent is null)
            {
                return;
            }

            controllerContent.TryGetValue<string>(DiscoverySymbols.HardwareAlias, out var hostname);
            // A null alias is replaced by an empty string, as in OnEditHostname.
            var dialog = new UpdateControllerDialog(host, controllerContent, hostname is null ? string.Empty : hostname);
            EditHostname(controllerContent, dialog, site);
        }
    }
}
