/*
 * Holds the parsed contents of a target request for a three-button dialog: the message, three
 * button titles, the default button, window title, justification, keyboard shortcuts for the
 * buttons, an allow-close value and the request's sequence number. The dialog mediator fills it
 * from a message tail and passes it to ThreeButtonDialogRequest subscribers, and values are stored
 * once and returned as given.
 */
using NationalInstruments;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using System;
using System.Linq;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// This class contains the components of a message from the target to the host to show a three button dialog box.
    /// </summary>
    internal class ThreeButtonDialogRequestEventArgs : EventArgs
    {
        readonly string _message;
        readonly string _oneTitle;
        readonly string _twoTitle;
        readonly string _threeTitle;
        /// <summary>
        /// Integer fields are taken from the message without range checks, so consumers must handle
        /// any signed 32-bit value.
        /// </summary>
        readonly int _defaultButton;
        readonly string _dialogTitle;
        readonly int _justification;
        /// <summary>
        /// The mediator always supplies a collection with all three button shortcuts set from the
        /// message.
        /// </summary>
        readonly NativeDialogThreeButtonDialogShortcutsCollection _shortcutInfo;
        readonly int _allowClose;
        /// <summary>
        /// Copied from the header of the request message.
        /// </summary>
        readonly uint _requestMessageSequenceNumber;
        
        public ThreeButtonDialogRequestEventArgs(string message,
                                                 string oneTitle,
                                                 string twoTitle,
                                                 string threeTitle,
                                                 int defaultButton,
                                                 string dialogTitle,
                                                 int justification,
                                                 NativeDialogThreeButtonDialogShortcutsCollection shortcutInfo,
                                                 int allowClose,
                                                 uint requestMessageSequenceNumber)
        {
            // Only the five string arguments are null-checked; the shortcut collection and the
            // integers pass through unchecked.
            Verifier.VerifyArgumentIsNotNull(message, "message");
            Verifier.VerifyArgumentIsNotNull(oneTitle, "oneTitle");
            Verifier.VerifyArgumentIsNotNull(twoTitle, "twoTitle");
            Verifier.VerifyArgumentIsNotNull(threeTitle, "threeTitle");
            Verifier.VerifyArgumentIsNotNull(dialogTitle, "dialogTitle");

            _message = message;
            _oneTitle = oneTitle;
            _twoTitle = twoTitle;
            _threeTitle = threeTitle;
            _defaultButton = defaultButton;
            _dialogTitle = dialogTitle;
            _justification = justification;
            _shortcutInfo = shortcutInfo;
            _allowClose = allowClose;
            _requestMessageSequenceNumber = requestMessageSequenceNumber;
        }

        public string Message
        {
            get { return _message; }
        }

        public string OneTitle
        {
            get { return _oneTitle; }
        }

        public string TwoTitle
        {
            get { return _twoTitle; }
        }

        public string ThreeTitle
        {
            get { return _threeTitle; }
        }

        public int DefaultButton
        {
            get { return _defaultButton; }
        }

        public string DialogTitle
        {
            get { return _dialogTitle; }
        }

        public int Justification
        {
            get { return _justification; }
        }

        /// <summary>
        /// Returns the stored collection object, so changes to its shortcuts are visible to anyone
        /// else holding these arguments.
        /// </summary>
        public NativeDialogThreeButtonDialogShortcutsCollection ShortcutInfo
        {
            get { return _shortcutInfo; }
        }

        public int AllowClose
        {
            get { return _allowClose; }
        }

        public UInt32 RequestMessageSequenceNumber
        {
            get { return _requestMessageSequenceNumber; }
        }

    }
}
