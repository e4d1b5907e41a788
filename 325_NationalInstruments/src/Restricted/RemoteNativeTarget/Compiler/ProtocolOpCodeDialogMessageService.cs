/*
 * Connects remote dialog opcodes to the local dialog service. Start opens a global logical channel
 * on the dispatcher for the four dialog opcodes and routes their messages into a new mediator. It
 * then creates the dialog service over that mediator and channel.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal static class ProtocolOpCodeDialogMessageService
    {
        internal static readonly IEnumerable<OpCode> DialogOpCodes = new[]
        {
            OpCode.NextGenOneButtonAlert,
            OpCode.NextGenTwoButtonAlert,
            OpCode.NextGenThreeButtonAlert,
            OpCode.NextGenDetailsDisplayDialog
        };

        public static void Start(IProtocolDispatcher dispatcher, IScheduledActivityManager scheduledActivityManager)
        {
            // A null dispatcher or activity manager fails here, before any channel is created.
            Verifier.VerifyArgumentIsNotNull(dispatcher, "dispatcher");
            Verifier.VerifyArgumentIsNotNull(scheduledActivityManager, "scheduledActivityManager");

            var mediator = new ProtocolOpCodeDialogMessageMediator();
            var channel = dispatcher.CreateGlobalLogicalChannelForOpCodes(DialogOpCodes, mediator);

            RemoteNativeTargetDialogService.Create(mediator, channel, scheduledActivityManager);
        }
    }
}
