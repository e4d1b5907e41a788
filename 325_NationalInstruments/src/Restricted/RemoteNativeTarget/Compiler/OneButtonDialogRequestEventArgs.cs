/*
 * Holds the parsed contents of a target request for a one-button dialog: the message text, the
 * button title, the window title and the sequence number of the request message. The dialog
 * mediator builds it and passes it to OneButtonDialogRequest subscribers, and all values are set
 * once in the constructor.
 */
using NationalInstruments;
using System;
using System.Linq;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// This class contains the components of a message from the target to the host to show a one button dialog box.
    /// </summary>
    internal class OneButtonDialogRequestEventArgs : EventArgs
    {
        readonly string _message;
        readonly string _okayButtonTitle;
        readonly string _dialogTitle;

        readonly uint _requestMessageSequenceNumber;

        public OneButtonDialogRequestEventArgs(string message,
                                               string okayButtonTitle,
                                               string dialogTitle,
                                               uint requestMessageSequenceNumber)
        {
            // Null text is rejected here, so a subscriber can use the three strings without null
            // checks; the sequence number may be any value, including zero.
            Verifier.VerifyArgumentIsNotNull(message, "message");
            Verifier.VerifyArgumentIsNotNull(okayButtonTitle, "okayButtonTitle");
            Verifier.VerifyArgumentIsNotNull(dialogTitle, "dialogTitle");

            _message = message;
            _okayButtonTitle = okayButtonTitle;
            _dialogTitle = dialogTitle;
            _requestMessageSequenceNumber = requestMessageSequenceNumber;
        }

        public string Message
        {
            get { return _message; }
        }

        public string OkButtonTitle
        {
            get { return _okayButtonTitle; }
        }

        public string DialogTitle
        {
            get { return _dialogTitle; }
        }

        public UInt32 RequestMessageSequenceNumber
        {
            get { return _requestMessageSequenceNumber; }
        }
    }
}
