/*
 * Shows dialogs that a remote target requests and replies with acknowledgements. Each of the four
 * mediator events schedules a background activity that runs the matching dialog on the shared
 * native dialog handler. The activity then sends an ack over the send channel. The ack carries the
 * request's sequence number and, for every kind except the one-button alert, the user's selection.
 * The ack goes out only after the dialog call returns, and a protocol failure while sending it is
 * ignored.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class RemoteNativeTargetDialogService
    {
        /// <summary>
        /// The native dialog handler is created on first use, so a session that never receives a
        /// dialog request never builds one.
        /// </summary>
        private readonly Lazy<NativeDialogHandler> _dialogHandler = new Lazy<NativeDialogHandler>(NativeDialogHandler.CreateWithRethrowExceptionBehavior);

        private readonly ILogicalSendChannel _channel;
        private readonly IScheduledActivityManager _scheduledActivityManager;

        private NativeDialogHandler DialogHandler => _dialogHandler.Value;

        /// <summary>
        /// The caller need not keep the returned instance: the mediator's event subscriptions
        /// reference it, which keeps it alive as long as the mediator.
        /// </summary>
        public static RemoteNativeTargetDialogService Create(IDialogMessageMediator mediator, ILogicalSendChannel channel, IScheduledActivityManager scheduledActivityManager)
        {
            return new RemoteNativeTargetDialogService(mediator, channel, scheduledActivityManager);
        }

        private RemoteNativeTargetDialogService(IDialogMessageMediator mediator, ILogicalSendChannel channel, IScheduledActivityManager scheduledActivityManager)
        {
            // Subscribing in the constructor means every instance made by Create listens for all
            // four request kinds.
            mediator.OneButtonDialogRequest += HandleOneButtonDialogRequest;
            mediator.TwoButtonDialogRequest += HandleTwoButtonDialogRequest;
            mediator.ThreeButtonDialogRequest += HandleThreeButtonDialogRequest;
            mediator.DetailsDisplayDialogRequest += HandleDetailsDisplayDialogRequest;

            _channel = channel;
            _scheduledActivityManager = scheduledActivityManager;
        }

        private void HandleOneButtonDialogRequest(object sender, OneButtonDialogRequestEventArgs args)
        {
            _scheduledActivityManager.RunBackgroundActivityAsync("Show one button dialog", () =>
            {
                DialogHandler.OnRunOneButtonDialog(args.Message, args.OkButtonTitle, args.DialogTitle);
                // The request's sequence number goes back in the ack so the reply is tied to the
                // request it answers.
                SendDialogAck(ButtonAlertAckMethod.CreateOneButtonAlertAckMethod(args.RequestMessageSequenceNumber));
            });
        }

        private void HandleTwoButtonDialogRequest(object sender, TwoButtonDialogRequestEventArgs args)
        {
            _scheduledActivityManager.RunBackgroundActivityAsync("Show two button dialog", () =>
            {
                // The selection the handler reports is passed back unchanged in the ack.
                var selection = DialogHandler.OnRunTwoButtonDialog(args.Message, args.OkButtonTitle, 
                    args.CancelButtonTitle, args.DefaultButton, args.DialogTitle);

                SendDialogAck(ButtonAlertAckMethod.CreateTwoButtonAlertAckMethod(args.RequestMessageSequenceNumber,
                    selection));
            });
        }

        private void HandleThreeButtonDialogRequest(object sender, ThreeButtonDialogRequestEventArgs args)
        {
            _scheduledActivityManager.RunBackgroundActivityAsync("Show three button dialog", () =>
            {
                var selection = DialogHandler.OnRunThreeButtonDialog(args.Message, args.OneTitle, args.TwoTitle,
                    args.ThreeTitle, args.DefaultButton, args.DialogTitle, args.Justification, args.ShortcutInfo, args.AllowClose);

                SendDialogAck(ButtonAlertAckMethod.CreateThreeButtonAlertAckMethod(args.RequestMessageSequenceNumber,
                    selection));
            });
        }

        private void HandleDetailsDisplayDialogRequest(object sender, DetailsDisplayDialogRequestEventArgs args)
        {
            _scheduledActivityManager.RunBackgroundActivityAsync("Show details display dialog", () =>
            {
                // The details dialog returns its selection through an out parameter rather than a
                // return value.
                int selection;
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
                    out selection);

                SendDialogAck(ButtonAlertAckMethod.CreateDetailsDisplayDialogAckMethod(args.RequestMessageSequenceNumber,
                    selection));
            });
        }

        private void SendDialogAck(IMethodDescription ackMethod)
        {
            try
            {
                // Only RemoteNativeTargetProtocolException is swallowed; any other exception
                // escapes into the background activity.
                _channel.SendCommit(ackMethod);
            }
            catch (NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol.RemoteNativeTargetProtocolException)
            {
                // Trying to reply with the ack failed in the sockets layer.
                // This is okay, because it probably just means the vi got aborted and this is expected.
            }
        }
    }
}
