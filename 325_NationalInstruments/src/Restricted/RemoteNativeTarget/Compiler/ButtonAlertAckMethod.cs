/*
 * Builds acknowledgement descriptions for alert and details-dialog requests, each holding an
 * opcode, the sequence number of the request being answered, and one integer of extended data. The
 * factory methods pick the opcode and the private constructor stores the three values.
 * CreateMessageWriter hands the whole object to ProtocolAckOpCodeBasedMessageWriter.Create, which
 * turns it into bytes.
 */
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class ButtonAlertAckMethod : IOpCodeBasedAckMethodDescription
    {
        public static IMethodDescription CreateOneButtonAlertAckMethod(uint requestorMessageSequenceNumber)
        {
            // A one-button alert has no choice to report, so its extended data is always 0.
            return new ButtonAlertAckMethod(OpCode.OneButtonAlertAck, requestorMessageSequenceNumber, 0);
        }

        public static IMethodDescription CreateTwoButtonAlertAckMethod(uint requestorMessageSequenceNumber, int result)
        {
            return new ButtonAlertAckMethod(OpCode.TwoButtonAlertAck, requestorMessageSequenceNumber, result);
        }

        public static IMethodDescription CreateThreeButtonAlertAckMethod(uint requestorMessageSequenceNumber, int result)
        {
            // The three-button ack uses a NextGen opcode, unlike the two-button ack.
            return new ButtonAlertAckMethod(OpCode.NextGenThreeButtonAlertAck, requestorMessageSequenceNumber, result);
        }

        public static IMethodDescription CreateDetailsDisplayDialogAckMethod(uint requestMessageSequenceNumber, int stopEventPropagated)
        {
            // The stopEventPropagated flag goes into the same ExtendedData slot that the button
            // factories use for the result.
            return new ButtonAlertAckMethod(OpCode.NextGenDetailsDisplayDialogAck, requestMessageSequenceNumber, stopEventPropagated);
        }

        private ButtonAlertAckMethod(OpCode opCode, uint requestorMessageSequenceNumber, int result)
        {
            OpCode = opCode;
            RequestorMessageSequenceNumber = requestorMessageSequenceNumber;
            ExtendedData = result;
        }

        public OpCode OpCode { get; private set; }

        public uint RequestorMessageSequenceNumber { get; private set; }

        public int ExtendedData { get; private set; }

        public IMessageWriter CreateMessageWriter()
        {
            return ProtocolAckOpCodeBasedMessageWriter.Create(this);
        }
    }
}
