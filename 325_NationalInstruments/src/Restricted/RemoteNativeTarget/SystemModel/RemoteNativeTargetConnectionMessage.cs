using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Restricted.RemoteNativeTarget.Resources;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.SystemModel
{
    /// <summary>
    /// The class represents a connection related message for a remote native target.
    /// </summary>
    internal class RemoteNativeTargetConnectionMessage
    {
        /// <summary>
        /// Each message owns one window. The window copies the global message box mode at
        /// construction, so a later mode change does not affect a message that is already built.
        /// </summary>
        private readonly NIMessageBoxWindow _messageBoxWindow;
        /// <summary>
        /// Set only by Close. While it is set, Show and ShowRadioButton return null instead of a
        /// result.
        /// </summary>
        private bool _closedProgrammatically;
        /// <summary>
        /// Static and shared by every message, so answers queued by tests are consumed first in,
        /// first out across all dialogs shown in NoOp mode. The queue is created on the first
        /// enqueue.
        /// </summary>
        private static Queue<ConnectionMessageResult> _defaultResults;

        /// <summary>
        /// Recorded before the dialog is shown, so it holds the text even when the dialog is then
        /// closed programmatically.
        /// </summary>
        internal static string LastMessage { get; private set; }

        /// <summary>
        /// Clears the default results that should be returned when <see cref="NIMessageBox.Mode" /> is
        /// <see cref="NIMessageBoxModes.NoOp" />. This will have no effect if we're in any other mode.
        /// </summary>
        internal static void ClearDefaultResults()
        {
            // Misuse is only logged, and the queue is cleared anyway.
            if (NIMessageBox.Mode != NIMessageBoxModes.NoOp)
            {
                Log.ReportError(777838633, $"{nameof(ClearDefaultResults)} should only be called when {NIMessageBox.Mode} is {nameof(NIMessageBoxModes.NoOp)}.");
            }

            // The queue does not exist if nothing has ever been enqueued.
            _defaultResults?.Clear();
        }

        /// <summary>
        /// Enqueues the specified result to be returned when <see cref="NIMessageBox.Mode" /> is
        /// <see cref="NIMessageBoxModes.NoOp" />. This will have no effect if we're in any other mode.
        /// </summary>
        /// <param name="result">The result.</param>
        internal static void EnqueueDefaultResult(MessageBoxResult result)
        {
            // -1 means no radio button was selected, the same index GetDefaultResult returns when
            // the queue is empty.
            EnqueueDefaultResult(result, -1);
        }

        /// <summary>
        /// Enqueues the specified result to be returned when <see cref="NIMessageBox.Mode" /> is
        /// <see cref="NIMessageBoxModes.NoOp" />. This will have no effect if we're in any other mode.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="selectedIndex">The selected index of the radio button, if the result is a radio button option.</param>
        internal static void EnqueueDefaultResult(MessageBoxResult result, int selectedIndex)
        {
            // Both checks only log, and the result is queued regardless.
            if (!GlobalTestingState.IsInTestCode)
            {
                Log.ReportError(2721098882, $"{nameof(EnqueueDefaultResult)} should only be called by tests.");
            }

            if (NIMessageBox.Mode != NIMessageBoxModes.NoOp)
            {
                Log.ReportError(389292340, $"{nameof(EnqueueDefaultResult)} should only be called when {NIMessageBox.Mode} is {nameof(NIMessageBoxModes.NoOp)}.");
            }

            if (_defaultResults == null)
            {
                _defaultResults = new Queue<ConnectionMessageResult>();
            }

            var connectionMessageResult = new ConnectionMessageResult(result, selectedIndex);
            _defaultResults.Enqueue(connectionMessageResult);
        }

        private static ConnectionMessageResult GetDefaultResult()
        {
            // A missing or empty queue yields None with index -1 instead of throwing, so a test
            // that queued too few answers sees None.
            if (_defaultResults == null || !_defaultResults.Any())
            {
                return new ConnectionMessageResult(MessageBoxResult.None, -1);
            }

            return _defaultResults.Dequeue();
        }

        private RemoteNativeTargetConnectionMessage()
        {
            _messageBoxWindow = new NIMessageBoxWindow();
            // Copied once here. Show and ShowRadioButton test the window's mode, not the current
            // global one.
            _messageBoxWindow.Mode = NIMessageBox.Mode;
            _closedProgrammatically = false;
        }

        private static RemoteNativeTargetConnectionMessage CreateSingleMessageDialogWithCloseButton(
            string caption,
            string messageText)
        {
            var result = new RemoteNativeTargetConnectionMessage();
            result._messageBoxWindow.Caption = caption;
            result._messageBoxWindow.MessageBoxText = messageText;
            result._messageBoxWindow.Button = NIMessageBoxButton.Close;
            return result;
        }

        /// <summary>
        /// Creates a RemoteNativeTargetConnectionMessage indicating the connection to a target was not permitted.
        /// </summary>
        /// <returns>RemoteNativeTargetConnectionMessage.</returns>
        public static RemoteNativeTargetConnectionMessage CreateAsTargetConnectionNotPermittedMessage()
        {
            return CreateSingleMessageDialogWithCloseButton(
                LocalizedStrings.ConnectionErrorConnectionNotPermittedTitle,
                LocalizedStrings.ConnectionErrorConnectionNotPermittedDescription);
        }

        /// <summary>
        /// Creates a RemoteNativeTargetConnectionMessage indicating an unexpected exception during a pull synchronization.
        /// </summary>
        /// <returns>RemoteNativeTargetConnectionMessage.</returns>
        public static RemoteNativeTargetConnectionMessage CreateAsUnexpectedPullSyncExceptionMessage(Exception exception)
        {
            return CreateSingleMessageDialogWithCloseButton(
                LocalizedStrings.UnexpectedPullSyncExceptionTitle,
                LocalizedStrings.UnexpectedPullSyncExceptionDescription);
        }

        /// <summary>
        /// Creates a RemoteNativeTargetConnectionMessage for a detected conflict with items running on the target.
        /// </summary>
        /// <param name="conflictType">The type of conflict detected</param>
        /// <returns>RemoteNativeTargetConnectionMessage.</returns>
        public static RemoteNativeTargetConnectionMessage CreateAsConflictDetectedMessage(
            ConflictType conflictType)
        {
            var result = new RemoteNativeTargetConnectionMessage();
            // An unsupported conflict type is logged, and the returned message has no caption,
            // text or options set.
            switch (conflictType)
            {
                case ConflictType.StartupApplicationRunningInShipping:
                    result._messageBoxWindow.Caption = LocalizedStrings.TargetReconnectConflictingCaption;
                    result._messageBoxWindow.MessageBoxText = LocalizedStrings.TargetReconnectStartupApplicationRunningPrompt;
                    // SelectionIndex 0 is the abort option and 1 is the leave-running option.
                    result._messageBoxWindow.RadioButtonOptions = new[]
                    {
                        LocalizedStrings.TargetReconnectAbortStartupApplicationButton,
                        LocalizedStrings.TargetLeaveStartupApplicationRunnningButton
                    };
                    result._messageBoxWindow.Button = NIMessageBoxButton.OK;
                    break;
                case ConflictType.RemoteTargetProtocolDeployableItemConflict:
                    result._messageBoxWindow.Caption = LocalizedStrings.TargetReconnectConflictingTitle;
                    result._messageBoxWindow.MessageBoxText = LocalizedStrings.TargetReconnectConflictingMessage;
                    // SelectionIndex 0 is the cleanup option and 1 is the leave-running option.
                    result._messageBoxWindow.RadioButtonOptions = new[]
                    {
                        LocalizedStrings.TargetReconnectCleanupOption,
                        LocalizedStrings.TargetReconnectLeaveRunningOption
                    };
                    result._messageBoxWindow.Button = NIMessageBoxButton.OK;
                    break;
                default:
                    Log.ReportErrorInternal(815061421, $"{nameof(ConflictType)} {conflictType} not supported!");
                    break;
            }

            return result;
        }

        /// <summary>
        /// Creates a RemoteNativeTargetConnectionMessage to indicate that the host name is a duplicate entry
        /// </summary>
        /// <returns>RemoteNativeTargetConnectionMessage.</returns>
        public static RemoteNativeTargetConnectionMessage CreateAsHostNameIsDuplicateMessage()
        {
            return CreateSingleMessageDialogWithCloseButton(
                LocalizedStrings.HostNameIsDuplicateTitle,
                LocalizedStrings.HostNameIsDuplicate);
        }

        /// <summary>
        /// Shows a modal connection message box with radio buttons.
        /// </summary>
        /// <param name="owningWindow">The dependy object of the window owning this dialog</param>
        /// <returns>The <see cref="ConnectionMessageResult"/> generated by the user or the <see cref="Mode" /> if we're
        /// in <see cref="NIMessageBoxModes.NoOp" />.</returns>
        public ConnectionMessageResult? ShowRadioButton(DependencyObject owningWindow)
        {
            LastMessage = _messageBoxWindow.MessageBoxText;
            _messageBoxWindow.ShowModal(owningWindow);
            // A dialog closed through Close returns null rather than whatever the window holds.
            if (!_closedProgrammatically)
            {
                // In NoOp mode the next queued test answer stands in for the user's choice, and
                // the window's own result is ignored.
                if (_messageBoxWindow.Mode == NIMessageBoxModes.NoOp)
                {
                    return GetDefaultResult();
                }

                return new ConnectionMessageResult((MessageBoxResult)_messageBoxWindow.Result, _messageBoxWindow.SelectionItemIndex);
            }

            return null;
        }

        /// <summary>
        /// Shows a modal connection message box.
        /// </summary>
        /// <param name="owningWindow">The dependy object of the window owning this dialog</param>
        /// <returns>The <see cref="MessageBoxResult"/> generated by the user or the <see cref="Mode" /> if we're
        /// in <see cref="NIMessageBoxModes.NoOp" />.</returns>
        public MessageBoxResult? Show(DependencyObject owningWindow)
        {
            LastMessage = _messageBoxWindow.MessageBoxText;
            _messageBoxWindow.ShowModal(owningWindow);
            if (!_closedProgrammatically)
            {
                if (_messageBoxWindow.Mode == NIMessageBoxModes.NoOp)
                {
                    // Only the button result is used, and any selection index queued with it is
                    // dropped.
                    return GetDefaultResult().MessageResult;
                }

                return (MessageBoxResult)_messageBoxWindow.Result;
            }

            return null;
        }

        /// <summary>
        /// Closes the dialog
        /// </summary>
        public void Close()
        {
            // Set before closing, so the pending Show call sees it once ShowModal returns.
            _closedProgrammatically = true;
            _messageBoxWindow.Close();
        }
    }

    /// <summary>
    /// A structure that contains both the result of a MessageBox in addition
    /// to the selected radio button index.
    /// </summary>
    public struct ConnectionMessageResult
    {
        /// <summary>
        /// Constructor of the ConnectionMessageResult
        /// </summary>
        /// <param name="messageResult"></param>
        /// <param name="selectionIndex"></param>
        public ConnectionMessageResult(MessageBoxResult messageResult, int selectionIndex)
        {
            MessageResult = messageResult;
            SelectionIndex = selectionIndex;
        }

        /// <summary>
        /// The result returned by the message box
        /// </summary>
        public MessageBoxResult MessageResult { get; }

        /// <summary>
        /// The index to the ConnectionMessageRadioButton selected. This should be the result if
        /// the RemoteNativeTargetConnectionMessage is defined with OK as the button in the
        /// constructor.
        /// </summary>
        public int SelectionIndex { get; }

        /// <summary>
        /// The equals operator
        /// </summary>
        /// <param name="obj">The object to be compared</param>
        /// <returns>True if the two objects are equal</returns>
        public override bool Equals(Object obj)
        {
            // Both the button and the selected index must match, so Ok with index 0 differs from
            // Ok with index 1.
            return obj is ConnectionMessageResult other && MessageResult == other.MessageResult && SelectionIndex == other.SelectionIndex;
        }

        /// <summary>
        /// The hashcode operator
        /// </summary>
        /// <returns>The hashcode of the structure</returns>
        public override int GetHashCode()
        {
            // XOR of the two hashes, so equal results always hash alike, while different pairs may
            // collide.
            return MessageResult.GetHashCode() ^ SelectionIndex.GetHashCode();
        }

        /// <summary>
        /// The equality operator
        /// </summary>
        /// <param name="messageResult1">The first parameter to compare</param>
        /// <param name="messageResult2">The second parameter to compare</param>
        /// <returns>True if the two parameters are equal</returns>
        public static bool operator ==(ConnectionMessageResult messageResult1, ConnectionMessageResult messageResult2)
        {
            return messageResult1.Equals(messageResult2);
        }

        /// <summary>
        /// The non-equality operator
        /// </summary>
        /// <param name="messageResult1">The first parameter to compare</param>
        /// <param name="messageResult2">The second parameter to compare</param>
        /// <returns>True if the two parameters are not equal</returns>
        public static bool operator !=(ConnectionMessageResult messageResult1, ConnectionMessageResult messageResult2)
        {
            return !(messageResult1 == messageResult2);
        }
    }
}
