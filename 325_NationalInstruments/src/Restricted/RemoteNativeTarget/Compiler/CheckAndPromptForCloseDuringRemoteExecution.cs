/*
 * Decides whether closing a project or a document must first prompt because VIs are still running
 * on a remote native target, and supplies the prompt objects for it. Both checks are exported to
 * the shell and return already-completed tasks. Which check can prompt depends on the
 * interactive-run feature toggle. With the toggle off, a project close scans every target that has
 * a communication service for any descendant element running a top-level function. With it on, a
 * document close prompts only when its owning target's session is unstable and the document runs
 * top-level. Each prompt's single continue option either disconnects the target or asks its
 * session service to disconnect.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.Resources;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Envoy = NationalInstruments.SourceModel.Envoys.Envoy;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    [Export(typeof(IPromptForProjectClose))]
    [Export(typeof(IPromptForDocumentClose))]
    public class CheckAndPromptForCloseDuringRemoteExecution : IPromptForProjectClose, IPromptForDocumentClose
    {
        #region IPromptForProjectClose Members
        public Task<IEnumerable<IPromptRequest>> CheckForClosePromptsAsync(Project project)
        {
            return Task.FromResult(CheckCanCloseProjet(project));
        }

        #endregion

        #region IPromptForDocumentClose Members

        public Task<IEnumerable<IPromptRequest>> CheckForClosePromptsAsync(Document document)
        {
            return Task.FromResult(CheckCanCloseDocument(document));
        }

        private IEnumerable<IPromptRequest> CheckCanCloseDocument(Document document)
        {
            var prompt = Enumerable.Empty<IPromptRequest>();

            // The document prompt exists only when this toggle is on, while CheckCanCloseProjet
            // prompts only when it is off, so for a given toggle state only one of the two checks
            // can yield a prompt.
            if (RemoteNativeTargetFeatureToggles.IsInteractiveRunImprovementEnabled)
            {
                // Documents outside a true target scope never get a prompt.
                var targetScope = document.Envoy.GetOwningTrueTargetScope();
                if (targetScope != null)
                {
                    var targetEnvoy = targetScope.Envoy;
                    // Both must hold: the target's session state is Unstable, and the document's
                    // cached execution state shows a top-level run.
                    if (SessionStateIsUnstableAndAlertShown(targetEnvoy) && IsRunningAsTopLevel(document.Envoy))
                    {
                        // First() requires the target envoy to offer an information service; with
                        // none it throws InvalidOperationException.
                        var targetInformation = targetEnvoy.QueryService<IRemoteNativeTargetInformationService>().First().TargetInformation;
                        prompt = new StopWaitingForUnresponsiveConnectionPrompt(document.Envoy, targetInformation).ToEnumerable();
                    }
                }
            }
            
            return prompt;
        }

        private bool SessionStateIsUnstableAndAlertShown(Envoy targetEnvoy)
        {
            // A target without the session-state service counts as not unstable.
            var interactiveSessionStateService = targetEnvoy.QueryService<IInteractiveSessionStateService>().FirstOrDefault();
            return interactiveSessionStateService != null &&
                   interactiveSessionStateService.CurrentInteractiveSessionState == InteractiveSessionState.Unstable;
        }
        private bool IsRunningAsTopLevel(Envoy documentEnvoy)
        {
            // A missing cache service or a null last known state both count as not running.
            var remoteExecutionStateCacheService = documentEnvoy.QueryService<IRemoteExecutionStateCacheService>().FirstOrDefault();
            return remoteExecutionStateCacheService != null && remoteExecutionStateCacheService.LastKnownSimpleExecutionState != null &&
                   remoteExecutionStateCacheService.LastKnownSimpleExecutionState.IsRunningTopLevel();
        }
        #endregion

        private IEnumerable<IPromptRequest> CheckCanCloseProjet(Project project)
        {
            var prompt = Enumerable.Empty<IPromptRequest>();

            if (!RemoteNativeTargetFeatureToggles.IsInteractiveRunImprovementEnabled)
            {
                // This is a deferred LINQ query: it runs in Any() below and again each time the
                // prompt enumerates its required items.
                var remoteTargetWithTopLevelVIs =
                    project.GetTargets(true).Where(HasRemoteTopLevelRunningExecutables).Select(target => target.Envoy);

                if (remoteTargetWithTopLevelVIs.Any())
                {
                    // One prompt covers all matching targets at once.
                    prompt = new VIsAreExecutingOnRemoteSystemPrompt(remoteTargetWithTopLevelVIs).ToEnumerable();
                }
            }

            return prompt;
        }

        private static bool HasRemoteTopLevelRunningExecutables(ITargetScopeService target)
        {
            // Any() forces the descendant walk to finish inside this block, before the lock
            // manager is disposed.
            using (var lockingManager = new SourceModelHierarchyLockingManager())
            {
                // Targets without the communication service are rejected before the walk, which
                // visits every descendant because the predicate accepts all elements.
                return target.Envoy.QueryService<IRemoteNativeTargetCommunicationService>().Any()
                       && target.Envoy.GetDescendantsBreadthFirst(lockingManager, elem => true).Where(IsExecutingTopLevel).Any();
            }
        }

        private static bool IsExecutingTopLevel(Element element)
        {
            // An element counts as executing when any of its execution services has any function
            // running as a top-level run.
            return element.QueryService<IFunctionExecutionService>().Any(
                executionService =>
                {
                    var anythingIsRunningForExecService = false;
                    // The accessor hands over the function list through a callback, so the result
                    // is carried out in the captured local, which stays false if the callback
                    // never runs.
                    executionService.ExecutableFunctionsLockedAccessor(executableFunctions =>
                    {
                        anythingIsRunningForExecService =
                            executableFunctions.Any(function => function.IsRunInProgressAsTopLevel);
                    });

                    return anythingIsRunningForExecService;
                });
        }

        #region Prompt Classes
        /// <summary>
        /// Project-close prompt whose required items are the target envoys found running top-level
        /// VIs.
        /// </summary>
        private class VIsAreExecutingOnRemoteSystemPrompt : IPromptRequest
        {
            /// <summary>
            /// One stateless option object shared by every instance of this prompt.
            /// </summary>
            static private readonly IPromptResolutionOption Continue = new ContinueOption();

            private class ContinueOption : IPromptResolutionOption
            {
                /// <summary>
                /// Awaits the disconnect of the item's communication manager, then reports false;
                /// First() requires the item to offer the communication service.
                /// </summary>
                public async Task<bool> HandleSelectionAsync(Envoy itemToProcess)
                {
                    await itemToProcess.QueryService<IRemoteNativeTargetCommunicationService>().First().CommunicationManager.EnsureDisconnectedAsync();
                    return false;
                }

                #region IPromptResolutionOption Members

                public string Name => LocalizedStrings.CloseDuringExecutionContinueButtonText;
                #endregion
            }

            public VIsAreExecutingOnRemoteSystemPrompt(IEnumerable<Envoy> targets)
            {
                PromptMessage = LocalizedStrings.CloseDuringExecutionPromptMessage;
                _targets = targets;
            }

            #region IPromptRequest Members

            public string PromptTitle => LocalizedStrings.CloseDuringExecutionPromptTitle;
            public string PromptMessage { get; private set; }

            public IEnumerable<Envoy> PromptRequiredItems => _targets;

            public IEnumerable<IPromptResolutionOption> ResolutionOptions => Continue.ToEnumerable();

            /// <summary>
            /// Same weight, 0.5, as the unstable-connection prompt.
            /// </summary>
            public double Weight => 0.5;

            #endregion
            private readonly IEnumerable<Envoy> _targets;
        }

        /// <summary>
        /// Document-close prompt for a top-level VI whose target connection is unstable; its only
        /// required item is the VI's envoy.
        /// </summary>
        private class StopWaitingForUnresponsiveConnectionPrompt : IPromptRequest
        {
            static private readonly IPromptResolutionOption Continue = new ContinueOption();
            private readonly NationalInstruments.SourceModel.Envoys.Envoy _runningTopLevelVI;
            private readonly IRemoteNativeTargetInformation _targetInfo;

            private class ContinueOption : IPromptResolutionOption
            {
                public Task<bool> HandleSelectionAsync(Envoy itemToProcess)
                {
                    if (itemToProcess.GetOwningTrueTargetScope() == null) Log.ReportError(3464086878u, "The stop waiting prompt should only show for the document under a remote target");
                    
                    // Tells the owning target's session-state service to stop waiting (a disconnect
                    // request, not awaited), then reports true.
                    itemToProcess.GetOwningTrueTargetScope().Envoy.QueryService<IInteractiveSessionStateService>().First().RequestDisconnectAsync(LocalizedStrings.DisconnectReasonUserStoppedWaitingOnConnection).IgnoreAwait();
                    return AsyncHelpers.CompletedTaskFromBoolean(true);
                }

                #region IPromptResolutionOption Members

                public string Name => LocalizedStrings.CloseDuringExecutionContinueButtonText;
                #endregion
            }

            public StopWaitingForUnresponsiveConnectionPrompt(NationalInstruments.SourceModel.Envoys.Envoy runningTopLevelVI, IRemoteNativeTargetInformation targetInfo)
            {
                _runningTopLevelVI = runningTopLevelVI;
                _targetInfo = targetInfo;
                // The first listed address is shown. With no addresses, FirstOrDefault gives null,
                // and an empty first entry is treated the same way: both switch to the localized
                // unknown-address text.
                var ipValue = targetInfo.Addresses.FirstOrDefault();
                if (string.IsNullOrEmpty(ipValue))
                    ipValue = LocalizedStrings.UnknownTargetAddress;
                // Format arguments, in order: the target's display name, the address, and the last
                // segment of the VI's name.
                PromptMessage = String.Format(CultureInfo.CurrentCulture, LocalizedStrings.CloseWhenWaitingForConnectionRecoveryMessage, runningTopLevelVI.GetEnvoyTargetInfoName(), ipValue, runningTopLevelVI.Name.Last);
            }

            #region IPromptRequest Members

            /// <summary>
            /// The localized title is passed through String.Format with no arguments.
            /// </summary>
            public string PromptTitle =>
                String.Format(CultureInfo.CurrentCulture, LocalizedStrings.CloseWhenWaitingForConnectionRecoveryTitle);

            public string PromptMessage { get; private set; }

            public IEnumerable<NationalInstruments.SourceModel.Envoys.Envoy> PromptRequiredItems =>
                _runningTopLevelVI.ToEnumerable();

            public IEnumerable<IPromptResolutionOption> ResolutionOptions => Continue.ToEnumerable();

            public double Weight => 0.5;

            #endregion
        }

        #endregion
    }
}
