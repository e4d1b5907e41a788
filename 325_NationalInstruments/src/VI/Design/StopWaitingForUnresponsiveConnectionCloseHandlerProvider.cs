/*
 * Adds a close prompt for a document whose VI is running at the top level under a remote target
 * whose interactive session is Unstable. The provider checks the owning target scope, then the
 * session state, then the cached execution state, and returns one handler only when all of them
 * pass; otherwise it returns an empty sequence. The handler's prompt names the VI, its target and
 * the target's first address. Both the prompt option and the default action start a disconnect
 * request without awaiting it, then report the close as allowed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.Restricted.RemoteNativeTarget.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provider of <see cref="ICloseHandler"/> that displays a prompt if a remote target VI is running at the top level
    /// while the connection to its target is unstable.
    /// </summary>
    [Export(typeof(IDocumentCloseHandlerProvider))]
    // Can't safely bind to TargetClientVI keyword since this logic is not specific to certain types of VIs and needs to run whenever a
    // remote target client VI is being closed including built applications
    public class StopWaitingForUnresponsiveConnectionCloseHandlerProvider : IDocumentCloseHandlerProvider
    {
        /// <inheritdoc />
        public Task<IEnumerable<ICloseHandler>> GetCloseHandlersAsync(Document document)
        {
            // The checks are synchronous, so the result is wrapped in an already completed task.
            return Task.FromResult(CheckCanCloseDocument(document));
        }

        private IEnumerable<ICloseHandler> CheckCanCloseDocument(Document document)
        {
            // Starts empty, so every path that fails a check returns an empty sequence rather than
            // null.
            var handlers = Enumerable.Empty<ICloseHandler>();
            // Documents outside a remote target scope never get this prompt.
            var owningTargetScope = document.Envoy.GetOwningTrueTargetScope();
            if (owningTargetScope != null)
            {
                var owningTargetEnvoy = owningTargetScope.Envoy;
                // The session check runs first, so the execution state is queried only when the
                // connection is unstable.
                if (SessionStateIsUnstableAndAlertShown(owningTargetEnvoy) && IsRunningAsTopLevel(document.Envoy))
                {
                    // Target information is read only after both checks pass, for use in the
                    // prompt text.
                    var targetInformation = owningTargetEnvoy.QueryService<IRemoteNativeTargetInformationService>().First().TargetInformation;
                    handlers = new StopWaitingForUnresponsiveConnectionCloseHandler(document.Envoy, targetInformation).ToEnumerable();
                }
            }

            return handlers;
        }

        private bool SessionStateIsUnstableAndAlertShown(Envoy targetEnvoy)
        {
            var sessionStateService = targetEnvoy.QueryService<IInteractiveSessionStateService>().FirstOrDefault();
            // A missing session service counts as not unstable, so no prompt is shown.
            return sessionStateService != null && sessionStateService.CurrentInteractiveSessionState == InteractiveSessionState.Unstable;
        }

        private bool IsRunningAsTopLevel(Envoy documentEnvoy)
        {
            var executionStateService = documentEnvoy.QueryService<IRemoteExecutionStateCacheService>().FirstOrDefault();
            // A missing cache service and a state never recorded both count as not running.
            return executionStateService != null
                && executionStateService.LastKnownSimpleExecutionState != null
                && executionStateService.LastKnownSimpleExecutionState.IsRunningTopLevel();
        }

        /// <summary>
        /// Close handler that stops waiting for an unresponsive connection by requesting
        /// a disconnect from the target.
        /// </summary>
        private class StopWaitingForUnresponsiveConnectionCloseHandler : ICloseHandler
        {
            /// <summary>
            /// The top-level VI envoy this handler covers, and the only envoy that EnvoysToHandle
            /// returns.
            /// </summary>
            private readonly Envoy _runningTopLevelVI;
            private readonly IRemoteNativeTargetInformation _targetInfo;

            public StopWaitingForUnresponsiveConnectionCloseHandler(Envoy runningTopLevelVI, IRemoteNativeTargetInformation targetInfo)
            {
                _runningTopLevelVI = runningTopLevelVI;
                _targetInfo = targetInfo;

                // Only the first address is shown. An empty list, or an empty first entry, falls
                // back to the localized unknown-address text.
                var targetAddress = targetInfo.Addresses.FirstOrDefault();
                if (string.IsNullOrEmpty(targetAddress))
                {
                    targetAddress = LocalizedStrings.UnknownTargetAddress;
                }
                // The title format gets no arguments, so this call only applies the current
                // culture.
                var promptTitle = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.CloseWhenWaitingForConnectionRecoveryTitle);
                // The message arguments are, in order, the VI's target info name, the address, and
                // the last part of the VI's name.
                var promptMessage = string.Format(CultureInfo.CurrentCulture,
                    LocalizedStrings.CloseWhenWaitingForConnectionRecoveryMessage,
                    runningTopLevelVI.GetEnvoyTargetInfoName(),
                    targetAddress,
                    runningTopLevelVI.Name.Last);
                // Choosing the continue option runs the same disconnect routine as
                // DefaultCloseHandler.
                var resolutionOption = new PromptResolutionOption(LocalizedStrings.CloseDuringExecutionContinueButtonText, StopWaitingForUnresponsiveConnectionAsync);
                PromptContent = new ClosePromptContent(promptTitle, promptMessage, resolutionOption);
            }

            /// <inheritdoc />
            public ClosePromptContent PromptContent { get; }

            /// <inheritdoc />
            public IEnumerable<Envoy> EnvoysToHandle => _runningTopLevelVI.ToEnumerable();

            /// <inheritdoc />
            public Func<Envoy, Task<bool>> DefaultCloseHandler => StopWaitingForUnresponsiveConnectionAsync;

            /// <inheritdoc />
            public double Weight => 0.5; // Run after the normal running close flow so values could be properly set to be closed without prompt

            private Task<bool> StopWaitingForUnresponsiveConnectionAsync(Envoy itemToProcess)
            {
                // Logs an error when the item is not under a remote target scope, because the
                // prompt is only built for such documents.
                if (itemToProcess.GetOwningTrueTargetScope() == null)
                {
                    Log.ReportError(3464086878, "The stop waiting prompt should only show for the document under a remote target");
                }

                // The disconnect request is started and not awaited, and IgnoreAwait is passed
                // this method's name.
                AsyncHelpers.IgnoreAwait(itemToProcess
                    .GetOwningTrueTargetScope()
                    .Envoy
                    .QueryService<IInteractiveSessionStateService>()
                    .First()
                    .RequestDisconnectAsync(LocalizedStrings.DisconnectReasonUserStoppedWaitingOnConnection),
                    nameof(StopWaitingForUnresponsiveConnectionAsync));
                // Returns true at once, so the close is not held up waiting for the disconnect to
                // finish.
                return AsyncHelpers.CompletedTaskFromBoolean(true);
            }
        }
    }
}
