/*
 * Holds the parsed contents of a target request for a two-button dialog: message, okay and cancel
 * button titles, default button, window title and the request's sequence number. The dialog
 * mediator builds it and passes it to TwoButtonDialogRequest subscribers, and all values are fixed
 * at construction.
 */
using NationalInstruments;
using System;
using System.Linq;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// This class contains the components of a message from the target to the host to show a two button dialog box.
    /// </summary>
    internal class TwoButtonDialogRequestEventArgs : EventArgs
    {
        readonly string _message;
        readonly string _okayButtonTitle;
        readonly string _cancelButtonTitle;
        /// <summary>
        /// Read as a signed 32-bit value from the message and stored without a range check.
        /// </summary>
        readonly int _defaultButton;
        readonly string _dialogTitle;

        readonly uint _requestMessageSequenceNumber;

        public TwoButtonDialogRequestEventArgs(string message,
                                               string okayButtonTitle,
                                               string cancelButtonTitle,
                                               int defaultButton,
                                               string dialogTitle,
                                               uint requestMessageSequenceNumber)
        {
            Verifier.VerifyArgumentIsNotNull(message, "message");
            Verifier.VerifyArgumentIsNotNull(okayButtonTitle, "okayButtonTitle");
            // The cancel title is required here; the mediator reads it from the tail only for
            // two-button alerts, so the null it uses for one-button alerts never reaches this
            // constructor.
            Verifier.VerifyArgumentIsNotNull(cancelButtonTitle, "cancelButtonTitle");
            Verifier.VerifyArgumentIsNotNull(dialogTitle, "dialogTitle");

            _message = message;
            _okayButtonTitle = okayButtonTitle;
            _cancelButtonTitle = cancelButtonTitle;
            _defaultButton = defaultButton;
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

        public string CancelButtonTitle
        {
            get { return _cancelButtonTitle; }
        }

        public int DefaultButton
        {
            get { return _defaultButton; }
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
