using System;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Calls platform specific implementation of dialogs
    /// </summary>
    public class NativeDialogHandler
    {
        /// <summary>
        /// Details dialog with a single OK button
        /// </summary>
        public const int OkDetailsDialogType = 1;

        /// <summary>
        /// Details dialog with continue and stop buttons
        /// </summary>
        public const int ContinueDetailsDialogType = 2;

        private readonly INativeDialogHelper _nativeDialogHelper;
        private readonly Action<Exception> _exceptionHandler;

        private NativeDialogHandler(Action<Exception> exceptionHandler)
        {
            _exceptionHandler = exceptionHandler;
            // The platform-specific helper is resolved once, and every dialog from this handler
            // uses it.
            _nativeDialogHelper = NativeDialogSupport.GetNativeDialogHelper();
        }

        /// <summary>
        /// Factory method that creates a dialog handlers that logs exceptions using NativeRuntimeExecutionLibrary.Instance.Log.
        /// </summary>
        public static NativeDialogHandler CreateWithLoggingExceptionBehavior()
        {
            Action<Exception> logExceptionHandler = e =>
            {
                // Logs and swallows the exception, so callers get the fallback results after each
                // catch block.
                NativeRuntimeExecutionLibrary.Instance.Log.ReportError(803321098u, e, e.Message);
            };
            return new NativeDialogHandler(logExceptionHandler);
        }

        /// <summary>
        /// Factory method that creates a dialog handler that rethrows any exceptions.
        /// </summary>
        public static NativeDialogHandler CreateWithRethrowExceptionBehavior()
        {
            Action<Exception> rethrowExceptionHandler = e =>
            {
                // With this handler, the catch blocks never reach the fallback returns; callers
                // see the exception instead.
                throw e;
            };
            return new NativeDialogHandler(rethrowExceptionHandler);
        }

        /// <summary>
        /// Displays a dialog window with one OK button.
        /// </summary>
        public void OnRunOneButtonDialog(string message, string okButtonTitle, string dialogTitle)
        {
            try
            {
                _nativeDialogHelper.OneButtonAlert(message, okButtonTitle, dialogTitle);
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                // Exceptions that ShouldExceptionBeCaught rejects bypass this handler and
                // propagate with either behavior.
                _exceptionHandler(e);
            }
        }

        /// <summary>
        /// Displays a dialog window with two and returns the clicked button
        /// </summary>
        /// <returns>The clicked button</returns>
        public int OnRunTwoButtonDialog(string message, string okButtonTitle, string cancelTitle, int defaultButton, string dialogTitle)
        {
            try
            {
                // The button index is cast straight to NativeDialogButton and back, so caller
                // values must match that enum's numbering.
                return (int)_nativeDialogHelper.TwoButtonAlert(message, okButtonTitle, cancelTitle, (NativeDialogButton)defaultButton, dialogTitle);
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                // Under the logging handler, control falls through to return defaultButton.
                _exceptionHandler(e);
            }
            // Clicking the X button on Linux causes the closed state to be reported. This situtation does not
            // happen on Windows, but if it occurs to be very safe we will return the default for any error situation.
            return defaultButton;
        }

        /// <summary>
        /// Displays a dialog window with three and returns the clicked button
        /// </summary>
        /// <returns>The clicked button</returns>
        public int OnRunThreeButtonDialog(
            string message, string oneTitle, string twoTitle, string threeTitle,
            int defaultButton, string dialogTitle, int justification,
                NativeDialogThreeButtonDialogShortcutsCollection shortcutInfo, int allowClose)
        {
            try
            {
                DialogTextAlignment alignment;
                // Maps the runtime's justification code to the helper's alignment.
                switch (justification)
                {
                    case (int)NativeDialogJustification.Left: // DIAG_JUSTIFY_LEFT
                        alignment = DialogTextAlignment.Left;
                        break;
                    case (int)NativeDialogJustification.Wrap: // DIAG_JUSTIFY_WRAP
                        alignment = DialogTextAlignment.Wordwrap;
                        break;
                    case (int)NativeDialogJustification.Center: // DIAG_JUSTIFY_CENTER
                        alignment = DialogTextAlignment.Center;
                        break;
                    default:
                        // An unknown code asserts only in debug builds; release builds fall back
                        // to Left alignment.
                        System.Diagnostics.Debug.Fail($"Cannot get the {nameof(DialogTextAlignment)} from an unknown {nameof(NativeDialogJustification)} '{justification}'");
                        alignment = DialogTextAlignment.Left;
                        break;
                }
                // Any non-zero allowClose enables closing the dialog.
                return (int)_nativeDialogHelper.ThreeButtonAlert(message, oneTitle, twoTitle, threeTitle,
                    (NativeDialogButton)defaultButton, dialogTitle, alignment, shortcutInfo, allowClose != 0);
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                _exceptionHandler(e);
            }
            // Clicking the X button on Linux causes the closed state to be reported. This situtation does not
            // happen on Windows, but if it occurs to be very safe we will return the default for any error situation.
            return defaultButton;
        }

        /// <summary>
        /// Displays a details dialog window
        /// </summary>
        public void OnRunDetailsDisplayDialog(int[] boldLengths, int[] boldStart, int boldCount,
            string source, string details, int typeOfDialog, int errorOrWarning,
            string continueTitle, string stopTitle, string okTitle,
            out int stopEventPropagated)
        {
            try
            {
                string button1Text;
                // Stays null for the OK dialog, which shows a single button.
                string button2Text = null;
                // Any type other than OkDetailsDialogType (1), including unknown values, gets the
                // continue and stop buttons.
                if (typeOfDialog == OkDetailsDialogType)
                {
                    button1Text = okTitle;
                }
                else
                {
                    button1Text = continueTitle;
                    button2Text = stopTitle;
                }
                // The helper takes starts before lengths, the reverse of this method's parameter
                // order.
                bool shouldContinue = _nativeDialogHelper.DetailsDisplayDialog(source, details, boldStart, boldLengths, button1Text, button2Text, (NativeDialogConditionType)errorOrWarning == NativeDialogConditionType.ErrorOccurred);
                // Reports 1 when the user chose stop, 0 when continuing.
                stopEventPropagated = shouldContinue ? 0 : 1;
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                _exceptionHandler(e);
                // On a logged failure the program is told to continue rather than stop.
                stopEventPropagated = 0;
            }
        }

        /// <summary>
        /// Retrieve the owner window for modal dialog boxes. This may be used for modal dialogs that pop up in iOS.
        /// </summary>
        public void OnBeginModalDialog(out IntPtr ownerWindow)
        {
            try
            {
                _nativeDialogHelper.BeginModal(out ownerWindow);
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                _exceptionHandler(e);
                // A zero owner window is reported when BeginModal fails.
                ownerWindow = new IntPtr(0);
            }
        }

        /// <summary>
        /// Informs the UI interface helper that iOS previous modal dialog box opened by PopUpOneButtonDialog or PopUpTwoButtonDialog is closed.
        /// </summary>
        public void OnEndModalDialog()
        {
            try
            {
                _nativeDialogHelper.EndModal();
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                _exceptionHandler(e);
            }
        }
    }
}
