/*
 * Shows one-, two- and three-button alerts and a details dialog on the UI dispatcher's thread,
 * with every alert serialized through one mutex that BeginModal and EndModal also hold. Each alert
 * first replaces empty button titles with localized defaults, then takes the mutex and
 * synchronously invokes a delegate on the dispatcher. That delegate switches on NIMessageBox.Mode:
 * it shows a modal dialog owned by the active window, throws in assert mode, or only records a hit
 * in no-op mode. The button result is captured by the closure and returned after the mutex is
 * released. BeginModal and EndModal let outside code hold the same mutex across its own modal
 * work.
 */
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using PublicResources = NationalInstruments.Core.PublicResources;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Dialog helper for native code
    /// </summary>
    public class NativeDialogHelper : INativeDialogHelper
    {
        /// <summary>
        /// An unnamed Mutex is recursive for the thread that owns it, and only the owning thread
        /// may release it. So EndModal must run on the thread that called BeginModal.
        /// </summary>
        private readonly Mutex _mutualLock = new Mutex();
        /// <summary>
        /// Set to IntPtr.Zero in the constructor and never reassigned, so BeginModal always hands
        /// out a zero owner handle.
        /// </summary>
        private readonly IntPtr _ownerWindow;
        /// <summary>
        /// May be null; in that case every alert takes and releases the mutex, shows nothing, and
        /// returns the default result.
        /// </summary>
        private readonly PlatformDispatcher _uiDispatcher;

        /// <summary>
        /// Construct  a new instance of <see cref="NativeDialogHelper"/>
        /// </summary>
        /// <param name="uiDispatcher">The ui dispatcher for this application</param>
        public NativeDialogHelper(PlatformDispatcher uiDispatcher)
        {
            _uiDispatcher = uiDispatcher;
            _ownerWindow = IntPtr.Zero;
        }

        #region INativeDialogHelper Members

        /// <inheritdoc />
        public void OneButtonAlert(string message, string okButtonTitle, string dialogTitle)
        {
            // Null or empty is replaced, so the dialog never gets a blank OK button.
            if (string.IsNullOrEmpty(okButtonTitle)) // Make sure it is never empty
            {
                okButtonTitle = PublicResources.DialogOK;
            }

            // Blocks while another thread is inside an alert or between BeginModal and EndModal.
            // The same thread can re-enter because the mutex is recursive.
            _mutualLock.WaitOne();
            try
            {
                if (_uiDispatcher is not null)
                {
                    // Invoke runs the delegate on the UI thread and waits, so the calling thread
                    // stays blocked, still holding the mutex, until the dialog closes.
                    _uiDispatcher.Invoke(PlatformDispatcher.AsyncOperationAlwaysValid, (Action)delegate
                    {
                        // The mode is read on the UI thread at display time, not when the method
                        // was called.
                        switch (NIMessageBox.Mode)
                        {
                            case NIMessageBoxModes.DialogBoxes:
                                NButtonDialog dialog = new NButtonDialog(message, okButtonTitle, dialogTitle);
                                dialog.ShowModal(GetModalDialogOwner());
                                break;
                            case NIMessageBoxModes.AssertIfCalled:
                                // In assert mode no UI appears; an InvalidOperationException
                                // carrying the alert text and the current stack is thrown inside
                                // the dispatched delegate.
                                ThrowShowInAssertException("Here are the one button alert details. message: '" + message + "'. okButtonTitle: '" + okButtonTitle + "'. dialogTitle: '" + dialogTitle);
                                break;
                            case NIMessageBoxModes.NoOp:
                                // No-op mode counts the call and keeps the message so tests can
                                // check it without any window.
                                NIMessageBox.TestNoOpHitCount++;
                                NIMessageBox.LastMessage = message;
                                break;
                            default:
                                // Any other mode value throws, so adding a mode requires adding a
                                // case in every alert.
                                throw new NotImplementedException();
                        }
                    });
                }
            }
            finally
            {
                // Runs even when Invoke or the dialog throws, so a failed alert never leaves the
                // mutex held.
                _mutualLock.ReleaseMutex();
            }
        }

        /// <inheritdoc />
        public NativeDialogButton TwoButtonAlert(string message, string okButtonTitle, string cancelTitle, NativeDialogButton defaultButton, string dialogTitle)
        {
            // Stays at the default value when the dispatcher is null, in no-op mode, or when
            // assert mode throws.
            NativeDialogButton result = default(NativeDialogButton);

            if (string.IsNullOrEmpty(okButtonTitle)) // Make sure it is never empty
            {
                okButtonTitle = PublicResources.DialogOK;
            }

            // Both titles are filled independently; for example, passing null and "Stop" yields OK
            // and Stop.
            if (string.IsNullOrEmpty(cancelTitle)) // Make sure it is never empty
            {
                cancelTitle = PublicResources.DialogCancel;
            }

            _mutualLock.WaitOne();
            try
            {
                if (_uiDispatcher is not null)
                {
                    _uiDispatcher.Invoke(PlatformDispatcher.AsyncOperationAlwaysValid, (Action)delegate
                    {
                        NIMessageBoxModes messageBoxMode = NIMessageBox.Mode;
                        switch (messageBoxMode)
                        {
                            case NIMessageBoxModes.DialogBoxes:
                                NButtonDialog dialog = new NButtonDialog(message, okButtonTitle, cancelTitle, defaultButton, dialogTitle);
                                dialog.ShowModal(GetModalDialogOwner());
                                // Read only after ShowModal returns, that is, after the user
                                // closed the dialog.
                                result = dialog.ClickedButton;
                                break;
                            case NIMessageBoxModes.AssertIfCalled:
                                ThrowShowInAssertException("Here are the two button alert details. okButtonTitle: '" + okButtonTitle + "'. cancelTitle: '" + cancelTitle + "'. dialogTitle: '" + dialogTitle + "' message: '" + message + "'. ");
                                break;
                            case NIMessageBoxModes.NoOp:
                                NIMessageBox.TestNoOpHitCount++;
                                // Returns the same default as a null dispatcher, so callers cannot
                                // tell a skipped dialog from one that never ran.
                                result = default(NativeDialogButton);
                                break;
                            default:
                                throw new NotImplementedException();
                        }
                    });
                }
            }
            finally
            {
                _mutualLock.ReleaseMutex();
            }
            return result;
        }

        /// <inheritdoc />
        public NativeDialogButton ThreeButtonAlert(string message, string oneTitle, string twoTitle, string threeTitle, NativeDialogButton defaultButton, string dialogTitle, DialogTextAlignment justification, NativeDialogThreeButtonDialogShortcutsCollection shortcutsCollection, bool allowClose)
        {
            NativeDialogButton result = default(NativeDialogButton);

            // Empty titles default to Yes, No and Cancel in button order.
            if (string.IsNullOrEmpty(oneTitle)) // Make sure it is never empty
            {
                oneTitle = PublicResources.DialogYes;
            }

            if (string.IsNullOrEmpty(twoTitle)) // Make sure it is never empty
            {
                twoTitle = PublicResources.DialogNo;
            }

            if (string.IsNullOrEmpty(threeTitle)) // Make sure it is never empty
            {
                threeTitle = PublicResources.DialogCancel;
            }

            _mutualLock.WaitOne();
            try
            {
                if (_uiDispatcher is not null)
                {
                    _uiDispatcher.Invoke(PlatformDispatcher.AsyncOperationAlwaysValid, (Action)delegate
                    {
                        NIMessageBoxModes messageBoxMode = NIMessageBox.Mode;
                        switch (messageBoxMode)
                        {
                            case NIMessageBoxModes.DialogBoxes:
                                // Justification, shortcuts and allowClose reach only the real
                                // dialog; the assert and no-op paths ignore them.
                                NButtonDialog dialog = new NButtonDialog(message, oneTitle, twoTitle, threeTitle, defaultButton, dialogTitle, justification, shortcutsCollection, allowClose);
                                dialog.ShowModal(GetModalDialogOwner());
                                result = dialog.ClickedButton;
                                break;
                            case NIMessageBoxModes.AssertIfCalled:
                                ThrowShowInAssertException("Here are the three button alert details. oneTitle: '" + oneTitle + "'. twoTitle: '" + twoTitle + "'. threeTitle: '" + threeTitle + "'. dialogTitle: '" + dialogTitle + "'. Message: '" + message + "'. ");
                                break;
                            case NIMessageBoxModes.NoOp:
                                NIMessageBox.TestNoOpHitCount++;
                                result = default(NativeDialogButton);
                                break;
                            default:
                                throw new NotImplementedException();
                        }
                    });
                }
            }
            finally
            {
                _mutualLock.ReleaseMutex();
            }
            return result;
        }

        /// <inheritdoc />
        public bool DetailsDisplayDialog(string source, string details, int[] boldStart, int[] boldLengths, string button1Title,
            string button2Title, bool warning)
        {
            // Unlike the alerts, no titles are defaulted here; button1Title and button2Title are
            // passed as given.
            _mutualLock.WaitOne();
            bool result = false;
            try
            {
                if (_uiDispatcher is not null)
                {
                    _uiDispatcher.Invoke(PlatformDispatcher.AsyncOperationAlwaysValid, (Action)delegate
                    {
                        NIMessageBoxModes messageBoxMode = NIMessageBox.Mode;
                        switch (messageBoxMode)
                        {
                            case NIMessageBoxModes.DialogBoxes:
                                ErrorHandlerDialog ehd = new ErrorHandlerDialog(source, details, boldStart, boldLengths, button1Title,
                                    button2Title, warning, null);
                                ehd.ShowModal(GetModalDialogOwner());
                                // DialogResult is a nullable bool. .Value requires the dialog to
                                // have set it, and that true or false becomes the return value.
                                result = ehd.DialogResult.Value;
                                break;
                            case NIMessageBoxModes.AssertIfCalled:
                                ThrowShowInAssertException("Here are the error dialog details. source: '" + source + "'. Details: '" + details + "'. The button titles are '" + button1Title + "' and '" + button2Title);
                                break;
                            case NIMessageBoxModes.NoOp:
                                // No-op mode reports true here, whereas the alerts report the
                                // default button.
                                result = true;
                                NIMessageBox.TestNoOpHitCount++;
                                break;
                            default:
                                throw new NotImplementedException();
                        }
                    });

                }
            }
            finally
            {
                _mutualLock.ReleaseMutex();
            }
            return result;
        }

        /// <inheritdoc />
        public void BeginModal(out IntPtr ownerWindow)
        {
            // Acquires the mutex and keeps it after returning, so alerts from other threads block
            // until EndModal.
            _mutualLock.WaitOne();

            ownerWindow = _ownerWindow;
        }

        /// <inheritdoc />
        public void EndModal()
        {
            // Must pair with an earlier BeginModal on this same thread; ReleaseMutex throws
            // ApplicationException when the caller does not own the mutex.
            _mutualLock.ReleaseMutex();
        }

        private static Window GetModalDialogOwner()
        {
            // Resolved inside the dispatched delegate, so the owner is whichever window is active
            // on the UI thread when the dialog opens.
            return WindowExtensions.GetActiveWindow();
        }

        private static void ThrowShowInAssertException(string details)
        {
            // Captured inside the dispatched delegate, so the trace shows the UI thread's stack
            // rather than the original caller's.
            StackTrace st = new StackTrace();
            throw new InvalidOperationException(
                "VINativeDialogHelper.DetailsDisplayDialog() called in Assert mode: " + details + "'. Stack trace:\n" + st);
        }

        #endregion
    }
}
