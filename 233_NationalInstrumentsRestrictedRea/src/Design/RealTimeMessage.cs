using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Restricted.RealTime.Resources;

namespace NationalInstruments.Restricted.RealTime.Design
{
    /// <summary>
    /// Counterpart of NIMessageBoxWindow.It allows to override that mode so we easily control its behaviour in real time testing
    /// </summary>
    internal class RealTimeMessage
    {
        /// <summary>
        /// This API is used by our unit tests to control the behavior of MessageBoxWindow.
        /// </summary>
        internal static NIMessageBoxModes Mode
        {
            get { return _mode; }
            set
            {
                // Changing the mode discards any queued results, so results primed under one mode
                // never reach a dialog shown under another.
                _mode = value;

                // If we disable MessageBoxes, the default results are left queued and will be applied on the next message. 
                // Discard them to avoid confusion.
                _defaultResults?.Clear();
            }
        }
        private readonly NIMessageBoxWindow _messageBox;
        /// <summary>
        /// Mode and the result queue are static, so every message created in the process shares
        /// them.
        /// </summary>
        private static NIMessageBoxModes _mode;
        private static Queue<MessageBoxResult> _defaultResults;

        /// <summary>
        /// This API is used by tests to prime the result they want to see from the next dialog.
        /// </summary>
        internal static void EnqueueDefaultResult(MessageBoxResult result)
        {
            // Misuse outside tests is only reported. The result is still enqueued.
            if (!GlobalTestingState.IsInTestCode)
            {
                Log.ReportError(3389289441, "EnqueueDefaultResult should only be called by tests.");
            }

            // A wrong mode is also only reported, and the result is still queued.
            if (Mode != NIMessageBoxModes.NoOp)
            {
                Log.ReportError(3099595090, $"{nameof(EnqueueDefaultResult)} should only be called when {Mode} is {NIMessageBoxModes.NoOp}.");
            }

            // The queue is created on first use. Until then, every message gets None as its
            // default result.
            if (_defaultResults == null)
            {
                _defaultResults = new Queue<MessageBoxResult>();
            }
            _defaultResults.Enqueue(result);
        }

        /// <summary>
        /// For consuming the primed results.
        /// </summary>
        private static MessageBoxResult GetDefaultResult()
        {
            // With nothing queued, the default result is None.
            if (_defaultResults == null || !_defaultResults.Any())
            {
                return MessageBoxResult.None;
            }

            return _defaultResults.Dequeue();
        }

        private RealTimeMessage()
        {
            _messageBox = new NIMessageBoxWindow();
            // Each message takes at most one queued result, when it is constructed. Results
            // therefore match dialogs in the order they are created, not the order they are shown.
            _messageBox.DefaultResult = GetDefaultResult();
            // The mode is copied at construction, so changing Mode later does not affect a message
            // that already exists.
            _messageBox.Mode = Mode;
        }

        /// <summary>
        /// Creates a message which will ask the user to reboot a target
        /// </summary>
        public static RealTimeMessage CreateAsPromptToRebootTargetMessage(Window owner, string caption, string messageText, NIMessageBoxButton button)
        {
            var messageBox = new RealTimeMessage();
            messageBox._messageBox.Owner = owner;
            messageBox._messageBox.Caption = caption;
            messageBox._messageBox.MessageBoxText = messageText;
            messageBox._messageBox.Button = button;
            // Each factory differs only in the OK button label it sets.
            messageBox._messageBox.OkayButtonText = LocalizedStrings.PromptToRebootTargetDialogOkButton;
            return messageBox;
        }

        /// <summary>
        /// Creates a message box which will ask the user if they want to set something as a startup application
        /// </summary>
        public static RealTimeMessage PromptToSetAsStartupAndRebootTarget(Window owner, string caption, string messageText, NIMessageBoxButton button)
        {
            var messageBox = new RealTimeMessage();
            messageBox._messageBox.Owner = owner;
            messageBox._messageBox.Caption = caption;
            messageBox._messageBox.MessageBoxText = messageText;
            messageBox._messageBox.Button = button;
            messageBox._messageBox.OkayButtonText = LocalizedStrings.PromptToSetAsStartupAndRebootTargetDialogOkButtonLabel;
            return messageBox;
        }

        /// <summary>
        /// Creates a message box which asks the user if they want to replace an existing startup application
        /// </summary>
        public static RealTimeMessage PromptToReplaceExisitingStartupApplication(Window owner, string caption, string messageText, NIMessageBoxButton button)
        {
            var messageBox = new RealTimeMessage();
            messageBox._messageBox.Owner = owner;
            messageBox._messageBox.Caption = caption;
            messageBox._messageBox.MessageBoxText = messageText;
            messageBox._messageBox.Button = button;
            messageBox._messageBox.OkayButtonText = LocalizedStrings.PromptToReplaceExistingStartupApplicationDialogOkButton;
            return messageBox;
        }

        /// <summary>
        /// Shows the message
        /// </summary>
        /// <returns>The result chosen in the message box.</returns>
        public MessageBoxResult Show()
        {
            // This blocks until the dialog closes. The result is converted by a plain cast, as the
            // default result is at construction.
            _messageBox.ShowModal();
            return (MessageBoxResult)_messageBox.Result;
        }
    }
}
