/*
 * Answers dialog requests that the remote agent sends over the protocol, and tracks whether any
 * such dialog is waiting on the user. When attached, the service gets a mediator and subscribes
 * its four handlers to it. It then opens a global logical channel that routes the four dialog
 * opcodes to that mediator. Each handler queues a background activity that shows the matching
 * native dialog and sends back an acknowledgment carrying the request's sequence number and the
 * user's choice. A lock-guarded count of open dialogs drives IsDialogBlockedByUserInput, and
 * detaching unsubscribes the handlers and clears the stored references.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget;
using NationalInstruments.Restricted.RemoteNativeTarget.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Initializes the remote native target dialog service
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IUserDialogService))]
    [BindsToKeyword("RemoteExecutionTarget")]
    public sealed class RemoteNativeTargetDialogServiceInitialization : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            // The new service has no mediator, channel or scheduler yet; OnAttached fills these in
            // once the service is attached to an envoy.
            return new RemoteNativeTargetDialogService();
        }
    }

    /// <summary>
    /// Service to provide support for common native dialog requests from the remote agent
    /// </summary>
    internal class RemoteNativeTargetDialogService : BaseUserDialogService
    {
        /// <summary>
        /// Only messages with these opcodes are routed through the channel to the mediator, so any
        /// other opcode never reaches the handlers below.
        /// </summary>
        private static readonly IEnumerable<OpCode> _dialogOpCodes = new[]
            {
                OpCode.NextGenOneButtonAlert,
                OpCode.NextGenTwoButtonAlert,
                OpCode.NextGenThreeButtonAlert,
                OpCode.NextGenDetailsDisplayDialog,
            };

        private IDialogMessageMediator _mediator;
        private ILogicalSendChannel _channel;
        private IScheduledActivityManager _scheduledActivityManager;
        /// <summary>
        /// Guards _openDialogCount and the flag update together, because several background
        /// activities can open or close dialogs at the same time.
        /// </summary>
        private readonly object _userInputLock = new object();
        private int _openDialogCount;
        /// <summary>
        /// The native handler is built on first use by whichever dialog is shown first. Lazy's
        /// default thread-safe mode ensures concurrent background activities share one instance.
        /// </summary>
        private readonly Lazy<NativeDialogHandler> _dialogHandler = new Lazy<NativeDialogHandler>(NativeDialogHandler.CreateWithRethrowExceptionBehavior);
        private NativeDialogHandler DialogHandler { get { return _dialogHandler.Value; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteNativeTargetDialogService"/> class.
        /// </summary>
        public RemoteNativeTargetDialogService()
        {
        }

        /// <inheritdoc/>
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);
            var mediator = new ProtocolOpCodeDialogMessageMediator();
            _mediator = mediator;
            // First() throws if the envoy offers no IProtocolChannelManagementService, so
            // attaching needs that service to be present.
            var protocolChannelManagementService = AssociatedEnvoy.QueryService<IProtocolChannelManagementService>().First();
            // The handlers are subscribed before the channel is created with the mediator, so a
            // request arriving right after creation has a handler.
            _scheduledActivityManager = this.Host.GetSharedExportedValue<IScheduledActivityManager>();
            _mediator.OneButtonDialogRequest += HandleOneButtonDialogRequest;
            _mediator.TwoButtonDialogRequest += HandleTwoButtonDialogRequest;
            _mediator.ThreeButtonDialogRequest += HandleThreeButtonDialogRequest;
            _mediator.DetailsDisplayDialogRequest += HandleDetailsDisplayDialogRequest;
            _channel = protocolChannelManagementService.ProtocolDispatcher.CreateGlobalLogicalChannelForOpCodes(_dialogOpCodes, mediator);
        }

        // For testing
        internal RemoteNativeTargetDialogService(IDialogMessageMediator mediator, ILogicalSendChannel channel, IScheduledActivityManager scheduledActivityManager)
        {
            // Used without OnAttached: the injected mediator gets the same four subscriptions, and
            // the injected channel and scheduler are used as they are.
            mediator.OneButtonDialogRequest += HandleOneButtonDialogRequest;
            mediator.TwoButtonDialogRequest += HandleTwoButtonDialogRequest;
            mediator.ThreeButtonDialogRequest += HandleThreeButtonDialogRequest;
            mediator.DetailsDisplayDialogRequest += HandleDetailsDisplayDialogRequest;
            _mediator = mediator;
            _channel = channel;
            _scheduledActivityManager = scheduledActivityManager;
        }

        /// <inheritdoc/>
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            // Uninitialize dereferences _mediator, so it needs a prior OnAttached or the test
            // constructor to have set it.
            Uninitialize();
            base.OnDetach(associatedEnvoy);
        }

        private void Uninitialize()
        {
            // Unsubscribing stops new requests from reaching the handlers; the channel reference
            // is only dropped here, not disposed.
            _scheduledActivityManager = null;
            _channel = null;
            _mediator.DetailsDisplayDialogRequest -= HandleDetailsDisplayDialogRequest;
            _mediator.ThreeButtonDialogRequest -= HandleThreeButtonDialogRequest;
            _mediator.TwoButtonDialogRequest -= HandleTwoButtonDialogRequest;
            _mediator.OneButtonDialogRequest -= HandleOneButtonDialogRequest;
            _mediator = null;
        }

        private void HandleOneButtonDialogRequest(object sender, OneButtonDialogRequestEventArgs args)
        {
            // The handler returns right away and the activity's task is discarded. The dialog is
            // shown and the ack is sent inside the monitor's scope, so the blocked flag stays set
            // until the reply has been sent.
            AsyncHelpers.IgnoreAwait(_scheduledActivityManager.RunBackgroundActivityAsync("Show one button dialog", () =>
            {
                using (CreateUserInputMonitor())
                {
                    DialogHandler.OnRunOneButtonDialog(args.Message, args.OkButtonTitle, args.DialogTitle);
                    SendDialogAck(ButtonAlertAckMethod.CreateOneButtonAlertAckMethod(args.RequestMessageSequenceNumber));
                }
            }), "HandleOneButtonDialogRequest");
        }

        private void HandleTwoButtonDialogRequest(object sender, TwoButtonDialogRequestEventArgs args)
        {
            AsyncHelpers.IgnoreAwait(_scheduledActivityManager.RunBackgroundActivityAsync("Show two button dialog", () =>
            {
                using (CreateUserInputMonitor())
                {
                    // The button the user picked is passed into the ack, so the agent learns which
                    // choice was made.
                    var result = DialogHandler.OnRunTwoButtonDialog(args.Message, args.OkButtonTitle, args.CancelButtonTitle, args.DefaultButton, args.DialogTitle);
                    SendDialogAck(ButtonAlertAckMethod.CreateTwoButtonAlertAckMethod(args.RequestMessageSequenceNumber, result));
                }
            }), "HandleTwoButtonDialogRequest");
        }

        private void HandleThreeButtonDialogRequest(object sender, ThreeButtonDialogRequestEventArgs args)
        {
            AsyncHelpers.IgnoreAwait(_scheduledActivityManager.RunBackgroundActivityAsync("Show three button dialog", () =>
            {
                using (CreateUserInputMonitor())
                {
                    // Unlike the other dialogs, this one also takes justification, shortcut info
                    // and an allow-close option from the request.
                    var result = DialogHandler.OnRunThreeButtonDialog(args.Message, args.OneTitle, args.TwoTitle, args.ThreeTitle, args.DefaultButton, args.DialogTitle, args.Justification, args.ShortcutInfo, args.AllowClose);
                    SendDialogAck(ButtonAlertAckMethod.CreateThreeButtonAlertAckMethod(args.RequestMessageSequenceNumber, result));
                }
            }), "HandleThreeButtonDialogRequest");
        }

        private void HandleDetailsDisplayDialogRequest(object sender, DetailsDisplayDialogRequestEventArgs args)
        {
            AsyncHelpers.IgnoreAwait(_scheduledActivityManager.RunBackgroundActivityAsync("Show details display dialog", () =>
            {
                using (CreateUserInputMonitor())
                {
                    int action;
                    // This call reports the user's action through an out parameter instead of a
                    // return value, and that action is sent in the ack below.
                    DialogHandler.OnRunDetailsDisplayDialog(
                        args.BoldLengths(),
                        args.BoldStart(),
                        args.BoldCount,
                        args.Source,
                        args.Details,
                        args.TypeOfDialog,
                        args.ErrorOrWarning,
                        args.ContinueTitle,
                        args.StopTitle,
                        args.OkTitle,
                        out action);

                    // The request's sequence number is echoed in the ack so the reply can be
                    // paired with the request that asked for it.
                    SendDialogAck(ButtonAlertAckMethod.CreateDetailsDisplayDialogAckMethod(args.RequestMessageSequenceNumber, action));
                }
            }), "HandleDetailsDisplayDialogRequest");
        }

        private void SendDialogAck(IMethodDescription ackMethod)
        {
            // A protocol exception is swallowed, so the ack is dropped and the background activity
            // still ends normally. Exceptions of any other type propagate out of the activity.
            try
            {
                _channel.SendCommit(ackMethod);
            }
            catch (RemoteNativeTargetProtocolException)
            {
                // disposing the channel can close our socket on us
            }
        }

        private IDisposable CreateUserInputMonitor()
        {
            // Open dialogs are counted, so the flag is cleared only when the last one closes.
            lock (_userInputLock)
            {
                // With two dialogs open, the count goes 0 to 1 to 2 and the flag is true; closing
                // one goes 2 to 1 and the flag stays true; closing the other goes 1 to 0 and only
                // then clears the flag.
                _openDialogCount++;
                IsDialogBlockedByUserInput = true;
            }
            // The returned object runs its delegate on Dispose, and each handler's using block
            // disposes it once, pairing each decrement with the increment above.
            return new DisposeAction(() =>
            {
                lock (_userInputLock)
                {
                    if (--_openDialogCount == 0)
                    {
                        IsDialogBlockedByUserInput = false;
                    }
                }
            });
        }
    }
}
