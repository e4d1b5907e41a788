/*
 * Adds real-time target behaviour around the base run, debug and deploy commands. Run, Debug and
 * Deploy are all hidden unless the attached envoy is an Application component that passes the base
 * deploy check; Deploy is additionally enabled only for a registered target. Prerequisite checks
 * run in a fixed order: the base check, then a lock check on the owning target, then either a
 * startup-conflict check (deploy) or a set-as-startup/reboot prompt (run). Run and debug tasks are
 * tracked by a spinning restart dialog, and deploy is wrapped in an indeterminate progress
 * reporter. All prompts go through RealTimeMessage, so tests can prime the answers.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Restricted.RealTime.Resources;
using NationalInstruments.Restricted.RealTime.SourceModel;
using NationalInstruments.Restricted.RealTime.SystemDiagram.Design;
using NationalInstruments.RemoteNativeTarget.Compiler;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel.Envoys;
using System.Globalization;
using System.Windows.Threading;

namespace NationalInstruments.Restricted.RealTime.Design
{
    /// <summary>
    /// An implementation of ComponentOperationCommandService for RealTime ComponentOperationCommandService.
    /// </summary>
    internal class RealTimeComponentOperationCommandService : ComponentOperationCommandService
    {
        #region Overrides

        /// <inheritdoc/>
        public override bool ShouldHideDeploy(DocumentEditSite site)
        {
            // Deploy visibility follows Run visibility, so both depend on CanRunRealTimeComponent.
            return ShouldHideRun(site);
        }

        /// <inheritdoc/>
        public override bool ShouldHideDebug(DocumentEditSite site)
        {
            // Debug is hidden under exactly the same condition as Run and Deploy.
            return ShouldHideRun(site);
        }

        ///<inheritdoc/>
        public override bool CanDeploy(DocumentEditSite site)
        {
            // The registration check applies only to enabling Deploy. ShouldHideDeploy does not
            // use it, so Deploy stays visible for an unregistered target.
            return base.CanDeploy(site) && RealTimeCommands.IsTargetRegistered(AssociatedEnvoy);
        }

        /// <inheritdoc/>
        protected override Task RunApplicationCoreAsync(DocumentEditSite site, CompileCancellationToken cancellationToken)
        {
            // The base run task is created before the dialog is shown, so the run is already under
            // way when the spinner starts tracking it.
            return ShowRebootTargetDialogAsync(site, cancellationToken, base.RunApplicationCoreAsync(site, cancellationToken));
        }

        /// <inheritdoc/>
        protected override Task DebugApplicationCoreAsync(DocumentEditSite site, CompileCancellationToken cancellationToken)
        {
            // Same pattern as run: the base debug task starts first and the restart dialog tracks
            // it.
            return ShowRebootTargetDialogAsync(site, cancellationToken, base.DebugApplicationCoreAsync(site, cancellationToken));
        }

        /// <inheritdoc/>
        protected override async Task<bool> VerifyDeployPrerequisitesAsync(DocumentEditSite site, CompileCancellationToken cancellationToken)
        {
            // Each step runs only if the previous one passed, and the first failure returns false.
            // A locked target therefore never reaches the startup-conflict prompt.
            if (await base.VerifyDeployPrerequisitesAsync(site, cancellationToken))
            {
                if (ShowErrorMessageIfOwningTargetLocked())
                {
                    return false;
                }

                // True when the component is not the startup application, when no startup
                // application exists yet, or when the user agrees to replace the existing one.
                return await ResolveConflictsAsync(site);
            }
            return false;
        }

        /// <inheritdoc/>
        protected override async Task<bool> DeployComponentCoreAsync(DocumentEditSite site, CompileCancellationToken cancellationToken)
        {
            // The using block disposes the progress reporter whether the base deploy returns or
            // throws, so the indicator never outlives the operation.
            using (StartRunProgressReporter(site, cancellationToken))
            {
                return await base.DeployComponentCoreAsync(site, cancellationToken);
            }
        }

        /// <summary>
        /// Asynchronously determines if the associated component is able to be run.
        /// </summary>
        /// <param name="site">The site the command is called from.</param>
        /// <param name="cancellationToken">
        /// The token used to cancel compilation (especially useful when auto-saving).
        /// </param>
        /// <returns>True if the user confirmed running the associated component envoy as the startup application.</returns>
        protected override async Task<bool> VerifyRunPrerequisiteAsync(DocumentEditSite site, CompileCancellationToken cancellationToken)
        {
            // Same order as the deploy check, but the last step asks to set the component as
            // startup and reboot instead of resolving conflicts.
            if(await base.VerifyRunPrerequisiteAsync(site, cancellationToken))
            {
                if (ShowErrorMessageIfOwningTargetLocked())
                {
                    return false;
                }
                return PromptToSetAsStartupAndRebootTarget(site);
            }
            return false;
        }

        #endregion Overrides

        #region Private Methods

        /// <summary>
        /// The host name and the root of the associated content identify the target in the restart
        /// dialog. This method's task completes when ShowSpinningProgressAsync's task completes.
        /// </summary>
        private async Task ShowRebootTargetDialogAsync(DocumentEditSite site, CompileCancellationToken cancellationToken, Task rebootTargetTask)
        {
            var hostName = RealTimeComponentUtilities.GetOwningTargetHostname(GetAssociatedEnvoyIfAttached());
            await OperationProgressUtilities.ShowSpinningProgressAsync(new RestartOperationProgressInfo(new OperationTrackingInfo(GetAssociatedEnvoyIfAttached().GetAssociatedContent().GetRootAncestorOrSelf(), rebootTargetTask, null), hostName, site));
        }

        private IDisposable StartRunProgressReporter(DocumentEditSite site, CompileCancellationToken cancellationToken)
        {
            // This source's Cancel is handed to the progress reporter as its cancel action, so
            // cancelling from the UI goes through a source built from the compile token.
            var runCancelTokenSource = new CancellationTokenSource<CompileCancellationToken>(cancellationToken);
            // Set up the data to be presented to the user that shows a deploy is occuring.
            var caption = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DeployApplicationDialogCaption,
                GetAssociatedEnvoyIfAttached().Name.Last);
            // The caption names the component by the last segment of its name. The message names
            // the owning target's host name.
            var message = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DeployApplicationDialogMessage,
                RealTimeComponentUtilities.GetOwningTargetHostname(AssociatedEnvoy));

            // RealTime component is not deployed so show a spinning progress bar while
            // the operation is running.
            return IndeterminateProgressReporter.StartProgress(site.RootVisual, message,
                caption, runCancelTokenSource.Cancel, Host);
        }

        private bool ShowErrorMessageIfOwningTargetLocked()
        {
            // The lock is queried on the root ancestor of the associated content rather than on
            // the component itself.
            var lockStatus = LockStatus.Query(GetAssociatedEnvoyIfAttached().GetAssociatedContent().GetRootAncestorOrSelf());
            if(lockStatus.IsLocked)
            {
                // The error is shown here, so callers only need to return false when this method
                // reports a lock.
                SystemDiagramCommandHelpers.ShowLockedTargetErrorMessage(lockStatus);
            }
            return lockStatus.IsLocked;
        }

        //If the application being deployed is set as the startup application and the target already has a startup
        //application, the user is prompted to replace it. If the user cancels, the deployment is aborted.
        private async Task<bool> ResolveConflictsAsync(DocumentEditSite site)
        {
            // A component that is not the startup application cannot collide with an existing one,
            // so deploy proceeds. First() throws InvalidOperationException if no
            // IStartupApplicationManager is found among the inherited services.
            if (!GetAssociatedEnvoyIfAttached().QueryInheritedService<IStartupApplicationManager>().First().IsStartupApplication(GetAssociatedEnvoyIfAttached()))
            {
                return true;
            }

            //check to see if theres an existing startup application
            var rtm = GetAssociatedEnvoyIfAttached().QueryInheritedService<IRemoteTargetPackageManager>().First();
            try
            {
                // This query ignores the deploy cancellation token and always runs uncancellable.
                var startupApplications = await rtm.QueryStartupApplicationsAsync(CompileCancellationToken.NonCancellableToken);
                if (!startupApplications.Any())
                {
                    return true;
                }

                // Only the first existing startup application is named in the prompt. OK returns
                // true; any other result aborts the deploy.
                var result = PromptToReplaceExisitingStartupApplication(site.RootVisual.Window, startupApplications.First().PackageName);
                return (result == MessageBoxResult.OK);
            }
            catch (RemoteTargetPackageManagerException e)
            {
                // Package manager failures are reported at the site and turned into a false result
                // instead of propagating.
                ReportAndFlashError(e.Message, site);
                return false;
            }
        }

        private bool PromptToSetAsStartupAndRebootTarget(DocumentEditSite site)
        {
            var startupApplicationManager = GetAssociatedEnvoyIfAttached().QueryInheritedService<IStartupApplicationManager>().First();
            MessageBoxResult result;
            // Not yet startup: the user is asked to set it as startup and reboot. Already startup:
            // the user is only asked to confirm the reboot. Either way, only OK lets the run
            // continue.
            if (!startupApplicationManager.IsStartupApplication(GetAssociatedEnvoyIfAttached()))
            {
                result = PromptToSetAsStartupAndRebootTarget(site.RootVisual.Window, GetAssociatedEnvoyIfAttached());
                if (result == MessageBoxResult.OK)
                {
                    // The startup flag is committed in its own user-initiated transaction before
                    // the run starts. It is not undone if the run later fails.
                    startupApplicationManager.TransactSetAsStartup(GetAssociatedEnvoyIfAttached(), true);
                }
            }
            else
            {
                result = PromptToRebootTarget(site.RootVisual.Window, GetAssociatedEnvoyIfAttached());
            }
            return result == MessageBoxResult.OK;
        }

        private static MessageBoxResult PromptToReplaceExisitingStartupApplication(Window owner, string existingStartupApplicationName)
        {
            // The caption is fixed text; only the message includes the existing application's
            // package name.
            var caption = LocalizedStrings.PromptToReplaceExistingStartupApplicationDialogCaption;
            var messageText = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.PromptToReplaceExistingStartupApplicationDialogMessage, existingStartupApplicationName);

            return ShowMessageAndReturnResult(RealTimeMessage.PromptToReplaceExisitingStartupApplication(owner, caption, messageText, NIMessageBoxButton.OKCancel));
        }

        private static MessageBoxResult PromptToSetAsStartupAndRebootTarget(Window owner, Envoy componentEnvoy)
        {
            // The caption includes the component's last name segment; the message text is fixed.
            var caption = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.LaunchStartupApplicationDialogCaption, componentEnvoy.Name.Last);
            var messageText = LocalizedStrings.PromptToSetAsStartupAndRebootTargetDialogMessage;

            return ShowMessageAndReturnResult(RealTimeMessage.PromptToSetAsStartupAndRebootTarget(owner, caption, messageText, NIMessageBoxButton.OKCancel));
        }

        private static MessageBoxResult PromptToRebootTarget(Window owner, Envoy componentEnvoy)
        {
            var hostname = RealTimeComponentUtilities.GetOwningTargetHostname(componentEnvoy);
            var name = componentEnvoy.Name.Last;

            // This caption uses the same resource as the set-as-startup prompt. The message takes
            // the host name first and the component name second, in that format order.
            var caption = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.LaunchStartupApplicationDialogCaption, componentEnvoy.Name.Last);
            var messageText = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.PromptToRebootTargetDialogMessage, hostname, name);
            return ShowMessageAndReturnResult(RealTimeMessage.CreateAsPromptToRebootTargetMessage(owner, caption, messageText, NIMessageBoxButton.OKCancel));
        }

        /// <summary>
        /// Every prompt passes through here. RealTimeMessage's Mode and queued default results
        /// decide whether a real dialog appears, which lets tests script the answers.
        /// </summary>
        private static MessageBoxResult ShowMessageAndReturnResult(RealTimeMessage message)
        {
            return message.Show();
        }

        /// <summary>
        /// Determines if the associated component is able to be run.
        /// </summary>
        /// <param name="site">The site the command is called from.</param>
        /// <returns>True if the associated component envoy can be run on the target; otherwise false.</returns>
        private bool CanRunRealTimeComponent(DocumentEditSite site)
        {
            ComponentType componentType;
            // The component must have an attached envoy with a readable component type of Application
            // (the real-time executable), and it must pass the base deploy checks. This calls base.CanDeploy, so the
            // registration check in CanDeploy does not affect Run visibility.
            return AssociatedEnvoy != null
                && AssociatedEnvoy.TryGetComponentTypeUnsafe(out componentType)
                && componentType == ComponentType.Application
                && base.CanDeploy(site);
        }

        #endregion Private Methods

        #region ComponentOperationCommandService Members

        /// <inheritdoc />
        public override bool ShouldHideRun(DocumentEditSite site)
        {
            // The component can be run only if it is an Application with an attached envoy and it
            // passes base.CanDeploy. This result also drives the hiding of Deploy and Debug.
            return !CanRunRealTimeComponent(site);
        }

        #endregion
    }
}
