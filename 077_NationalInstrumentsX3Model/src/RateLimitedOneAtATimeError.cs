using System;
using NationalInstruments.X3.Base.View;
using NationalInstruments.X3.Localization;

namespace NationalInstruments.X3.Model
{
    /// <summary>
    /// This shows an error to the user, limited to a certain maximum rate, and limited to having only one
    /// showing at a time.  Even if it has been dismissed, it will not reappear until enough time has passed.
    /// </summary>
    public class RateLimitedOneAtATimeError
    {
        // Rate limit for this particular error, in seconds.  After the error is dismissed, it won't be
        // shown again until 10 seconds have passed since that dismissal.
        private const double RateLimit = 10;

        /// <summary>
        /// The message is fixed for the object's lifetime, so each distinct error needs its own
        /// instance.
        /// </summary>
        private string _message;

        // Bool indicating whether or not the error is currently open and being shown.
        private bool _isOpen = false;

        // Time that the error was dismissed last.
        private DateTime? _lastDismissTime;

        // Object for preventing race conditions in multi-threaded situations, when modifying the isOpen state and 
        // lastDismissTime - can be used to decide if they are two threads that are both about to show the error when
        // its maximum rate has been exceeded.
        private object _synchronization = new object();

        /// <summary>
        /// Constructor that needs the message to show when the error is shown.  Title, etc are standard - see use of
        /// MessageDialog.ShowError.
        /// </summary>
        /// <param name="message">Message that will be shown on the error when it is shown.</param>
        public RateLimitedOneAtATimeError(string message)
        {
            _message = message;
        }

        /// <summary>
        /// Show the error message - but only if it's not already open, and it hasn't been dismissed within the last
        /// RateLimit seconds.
        /// </summary>
        public void Show()
        {
            // The time is taken before waiting on the lock and is compared with the last dismissal
            // time.
            var now = DateTime.Now;

            // The check and the setting of _isOpen happen under one lock, so two threads cannot
            // both get past it and open two dialogs.
            lock (_synchronization)
            {                
                // If we're already showing the error, then NOP - user will notice it.
                if (_isOpen)
                {
                    return;
                }

                // If it was dismissed within the last RateLimit seconds, then NOP, just silently drop this error,
                // without showing it, since user has been alerted recently.
                if (_lastDismissTime != null)
                {
                    // Example: if the dialog was dismissed at t = 0 s, a call at t = 9.5 s is
                    // dropped and a call at t = 10 s shows it.
                    if ((now - _lastDismissTime.Value).TotalSeconds < RateLimit)
                    {
                        return;
                    }
                }

                // Since we're about to show it, mark the flag.
                _isOpen = true;
            }

            // Actually show the error.
            // At this point, there is no lock - it's okay for this part to run at the same time as the CloseError handler,
            // because the CloseError handler can only run if there's a modal dialog to close, and that is going to only
            // happen here.  So, there is no race condition for this part.
            MessageDialog.ShowError(_message, GeneralEditor.OkButton, () =>
            {
                lock (_synchronization)
                {
                    // Cleanup, reset flag, record the time of the dismiss.
                    _isOpen = false;
                    // The window starts when the user closes the dialog, not when it was shown, so
                    // a dialog left open for a minute still blocks repeats for 10 s after closing.
                    _lastDismissTime = DateTime.Now;
                }
            });
        }
    }
}
