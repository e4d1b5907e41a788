/*
 * Turns dialog-related protocol messages from the target into deferred actions that raise .NET
 * events for the host. Unflatten picks a parser by the header's opcode, and each parser reads the
 * whole message tail at once in a fixed big-endian field order and captures the values in a
 * closure. The tail is therefore consumed before the returned Action exists, and the event fires
 * only when the caller runs it. The opened and closed notifications carry no payload and read
 * nothing, and each event is raised through a local copy of its delegate, skipped when no one is
 * subscribed.
 */
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using System;
using System.Linq;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class ProtocolOpCodeDialogMessageMediator : IOpCodeBasedMethodBuilder, IDialogMessageMediator
    {
        public event EventHandler<OneButtonDialogRequestEventArgs> OneButtonDialogRequest;
        public event EventHandler<TwoButtonDialogRequestEventArgs> TwoButtonDialogRequest;
        public event EventHandler<ThreeButtonDialogRequestEventArgs> ThreeButtonDialogRequest;
        public event EventHandler<DetailsDisplayDialogRequestEventArgs> DetailsDisplayDialogRequest;
        public event EventHandler UserDialogOpenedRequest;
        public event EventHandler UserDialogClosedRequest;

        /// <summary>
        /// Only header-framed messages carry the opcode this class dispatches on, so this overload
        /// always throws.
        /// </summary>
        public Action Unflatten(IMessageDeserializer message)
        {
            throw new NotImplementedException("Does not support non-OpCode messages");
        }

        public Action Unflatten(IReadableMessageHeader headerReader)
        {
            // Any opcode not listed throws ArgumentException at parse time, before an Action is
            // returned, so an unexpected message fails immediately rather than when the action
            // runs.
            switch (headerReader.OpCode)
            {
                case OpCode.NextGenUserDialogOpened:
                    return () =>
                    {
                        // Copying the delegate first means a subscriber removed between the null
                        // check and the call cannot cause a null invocation.
                        var handler = UserDialogOpenedRequest;
                        if (handler != null)
                            handler(this, EventArgs.Empty);
                    };

                case OpCode.NextGenUserDialogClosed:
                    return () =>
                    {
                        var handler = UserDialogClosedRequest;
                        if (handler != null)
                            handler(this, EventArgs.Empty);
                    };

                // Both alert kinds share one parser because their layouts differ only by the
                // cancel title and default button fields in the middle.
                case OpCode.NextGenOneButtonAlert:
                case OpCode.NextGenTwoButtonAlert:
                    return UnflattenOneOrTwoButtonAlert(headerReader);

                case OpCode.NextGenThreeButtonAlert:
                    return UnflattenThreeButtonAlert(headerReader);

                case OpCode.NextGenDetailsDisplayDialog:
                    return UnflattenDetailsDisplayDialog(headerReader);

                default:
                    throw new ArgumentException("unsupported opcode in DialogMessageMediator: " + headerReader.OpCode);
            }
        }

        private Action UnflattenOneOrTwoButtonAlert(IReadableMessageHeader headerReader)
        {
            // The opcode decides the layout: a one-button tail is message, okay title, window
            // title, while a two-button tail is message, okay title, cancel title, a signed 32-bit
            // default button, window title.
            var isOneButtonAlert = headerReader.OpCode == OpCode.NextGenOneButtonAlert;
            var tailReader = headerReader.GetTailDeserializer();
            var message = tailReader.ReadLabVIEWEncodedString(ByteOrder.BigEndian);
            var okayButton = tailReader.ReadLabVIEWEncodedString(ByteOrder.BigEndian);
            // For one-button alerts these fields are not on the wire, so nothing is read, and the
            // placeholders null and 0 are never passed to any event.
            var cancelButton = isOneButtonAlert ? null : tailReader.ReadLabVIEWEncodedString(ByteOrder.BigEndian);
            var defaultButton = isOneButtonAlert ? 0 : tailReader.ReadSigned32(ByteOrder.BigEndian);
            var title = tailReader.ReadLabVIEWEncodedString(ByteOrder.BigEndian);
            // Taken from the header, not the tail, so its position does not affect the read order.
            var sequenceNumber = headerReader.SequenceNumber;
            return () =>
            {
                if (isOneButtonAlert)
                {
                    NotifyOneButtonDialogRequest(message, okayButton, title, sequenceNumber);
                }
                else
                {
                    NotifyTwoButtonDialogRequest(message, okayButton, cancelButton, defaultButton, title, sequenceNumber);
                }
            };
        }

        private Action UnflattenThreeButtonAlert(IReadableMessageHeader headerReader)
        {
            // Read order is the wire order: message, three button titles, default button, window
            // title, justification, three shortcuts, then the allow-close value; swapping any two
            // reads would misparse everything after them.
            var tailReader = headerReader.GetTailDeserializer();
            var message = tailReader.ReadLabVIEWEncodedString(ByteOrder.BigEndian);
            var buttonOne = tailReader.ReadLabVIEWEncodedString(ByteOrder.BigEndian);
            var buttonTwo = tailReader.ReadLabVIEWEncodedString(ByteOrder.BigEndian);
            var buttonThree = tailReader.ReadLabVIEWEncodedString(ByteOrder.BigEndian);
            var defaultButton = tailReader.ReadSigned32(ByteOrder.BigEndian);
            var dialogTitle = tailReader.ReadLabVIEWEncodedString(ByteOrder.BigEndian);
            var justification = tailReader.ReadSigned32(ByteOrder.BigEndian);

            var shortcuts = ReadShortcuts(tailReader);

            var allowClose = tailReader.ReadSigned32(ByteOrder.BigEndian);
            var sequenceNumber = headerReader.SequenceNumber;
            return () =>
            {
                var handler = ThreeButtonDialogRequest;
                if (handler != null)
                    handler(this, new ThreeButtonDialogRequestEventArgs(message, buttonOne, buttonTwo, buttonThree, defaultButton, dialogTitle,
                                                                        justification, shortcuts, allowClose, sequenceNumber));
            };
        }

        private Action UnflattenDetailsDisplayDialog(IReadableMessageHeader headerReader)
        {
            var tailReader = headerReader.GetTailDeserializer();
            // Each array read uses ReadSigned32 as the element reader, and both arrays come before
            // the source and details strings.
            var boldLengths = tailReader.ReadArray(ByteOrder.BigEndian, tailReader.ReadSigned32);
            var boldStarts = tailReader.ReadArray(ByteOrder.BigEndian, tailReader.ReadSigned32);
            var source = tailReader.ReadLabVIEWEncodedString(ByteOrder.BigEndian);
            var details = tailReader.ReadLabVIEWEncodedString(ByteOrder.BigEndian);
            var type = tailReader.ReadSigned32(ByteOrder.BigEndian);
            var isError = tailReader.ReadSigned32(ByteOrder.BigEndian  );
            var continueTitle = tailReader.ReadLabVIEWEncodedString(ByteOrder.BigEndian);
            var stopTitle = tailReader.ReadLabVIEWEncodedString(ByteOrder.BigEndian);
            var okayTitle = tailReader.ReadLabVIEWEncodedString(ByteOrder.BigEndian);
            var sequenceNumber = headerReader.SequenceNumber;
            return () =>
            {
                var handler = DetailsDisplayDialogRequest;
                // ToArray gives the event arguments their own arrays, and boldLengths.Count
                // becomes the bold count, so the count matches the lengths array but is not
                // compared with the starts array.
                if (handler != null)
                    handler(this, new DetailsDisplayDialogRequestEventArgs(boldLengths.ToArray(), boldStarts.ToArray(), boldLengths.Count, source, details, type,
                                                        isError, continueTitle, stopTitle, okayTitle, sequenceNumber));
            };
        }

        private NativeDialogThreeButtonDialogShortcutsCollection ReadShortcuts(IMessageDeserializer tailReader)
        {
            // C# evaluates object initializer assignments in written order, so the shortcuts are
            // read for buttons one, two and three in that sequence.
            return new NativeDialogThreeButtonDialogShortcutsCollection
            {
                ButtonOneShortcut = ReadShortcut(tailReader),
                ButtonTwoShortcut = ReadShortcut(tailReader),
                ButtonThreeShortcut = ReadShortcut(tailReader)
            };
        }

        /// <summary>
        /// Each shortcut is two bytes, where any nonzero value means true, followed by a string;
        /// for example bytes 1 and 0 set WithControl and clear WithShift, and the key string
        /// follows them.
        /// </summary>
        private NativeDialogKeyboardShortcut ReadShortcut(IMessageDeserializer tailReader)
        {
            return new NativeDialogKeyboardShortcut
            {
                WithControl = (tailReader.ReadByte() != 0),
                WithShift = (tailReader.ReadByte() != 0),
                Key = tailReader.ReadLabVIEWEncodedString(ByteOrder.BigEndian)
            };
        }

        /// <summary>
        /// The handler runs synchronously on the thread that runs the returned Action, so an
        /// exception it throws reaches that caller.
        /// </summary>
        private void NotifyOneButtonDialogRequest(string message,
                                          string okayButton,
                                          string title,
                                          uint sequenceNumber)
        {
            var handler = OneButtonDialogRequest;
            if (handler != null)
                handler(this, new OneButtonDialogRequestEventArgs(message, okayButton, title,
                                                                    sequenceNumber));
        }

        private void NotifyTwoButtonDialogRequest(string message,
                 string okayButton,
                 string cancelButton,
                 int defaultButton,
                 string title,
                 uint sequenceNumber)
        {
            var handler = TwoButtonDialogRequest;
            if (handler != null)
                handler(this, new TwoButtonDialogRequestEventArgs(message, okayButton, cancelButton, defaultButton, title, sequenceNumber));
        }
    }
}
