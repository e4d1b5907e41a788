using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using NationalInstruments.Restricted.Core;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Helper class for command functionality
    /// </summary>
    public static class CommandExtensions
    {
        /// <summary>
        /// Thread-static counters make suppression per thread; a scope opened on one thread has no
        /// effect on another.
        /// </summary>
        [ThreadStatic]
        private static int _ignoreRequiryCount = 0;
        [ThreadStatic]
        private static int _allowInvisible = 0;

        /// <summary>
        /// The timer and the fields below it are not thread-static; they are touched only on the UI
        /// thread, to which calls are marshalled.
        /// </summary>
        private static PlatformDispatcherTimer _requerySuggestedTimer;
        private static DateTime _lastRequery = DateTime.MinValue;
        private static bool _requeryPending;
        private static bool _didEatManualInvalidates;
        /// <summary>
        /// A request waits at least 50 ms, and successive WPF requeries are spaced at least 500 ms
        /// apart.
        /// </summary>
        private const int InitialRequeryDelay = 50;  // milliseconds
        private const int MinRequeryDelay = 500;    // milliseconds

        /// <summary>
        /// Suppresses the next (and only the next) requery.
        /// </summary>
        /// <remarks>
        /// This is useful when you do something like change the state of a universe.  You want to make a
        /// bunch of changes that you know will trigger a requery.  Normally that requery will kick off
        /// while you are making all of your changes.  SuppressNextAutomaticCommandUpdate can be called
        /// when you begin, and guarantee that the requery will NOT occur until after you are done.
        /// 
        /// This will also eat any manual calls to InvalidateRequerySuggested on the UI thread,
        /// unless you call this using ScriptThreadManager.BeginIgnoreRequery.
        /// </remarks>
        public static IDisposable BeginIgnoreInvalidateRequery()
        {
            return BeginIgnoreInvalidateRequery(true);
        }

        /// <summary>
        /// Suppresses the next (and only the next) requery.
        /// </summary>
        /// <remarks>
        /// This is useful when you do something like change the state of a universe.  You want to make a
        /// bunch of changes that you know will trigger a requery.  Normally that requery will kick off
        /// while you are making all of your changes.  SuppressNextAutomaticCommandUpdate can be called
        /// when you begin, and guarantee that the requery will NOT occur until after you are done.
        /// 
        /// This will also eat any manual calls to InvalidateRequerySuggested on the UI thread,
        /// unless you call this using ScriptThreadManager.BeginIgnoreRequery.
        /// </remarks>
        public static IDisposable BeginIgnoreInvalidateRequery(bool invalidateOnDispose )
        {
            // The count nests, so updates stay suppressed until every open scope has been
            // disposed.
            _ignoreRequiryCount++;
            return new IgnoreRequeryLock(invalidateOnDispose);
        }

        /// <summary>
        /// Returns true if commands should ignore any requery events.
        /// </summary>
        public static bool IgnoreCommandUpdates
        {
            get { return _ignoreRequiryCount != 0; }
        }

        /// <summary>
        /// Allow the following group of commands to be run on invisible views.
        /// </summary>
        public static IDisposable BeginAllowInvisible()
        {
            // Nests like the ignore count; it must be disposed on the thread that opened it
            // because the counter is thread-static.
            _allowInvisible++;
            return new DisposeAction(EndAllowInvisible);
        }

        private static void EndAllowInvisible()
        {
            _allowInvisible--;
        }

        /// <summary>
        /// AllowInvisible is true if commands should be executable on invisible views.
        /// </summary>
        public static bool AllowInvisible
        {
            get { return _allowInvisible != 0; }
        }

        internal static int IgnoreRequiryCount
        {
            get { return _ignoreRequiryCount; }
        }

        internal static void DecrementRequeryCount(bool invalidateNow)
        {
            // Guarding against zero stops an extra dispose from driving the count negative and
            // blocking updates for good.
            if (_ignoreRequiryCount > 0)
            {
                _ignoreRequiryCount--;
                // Refreshing only when the outermost scope closes runs one requery for a whole
                // batch of changes.
                if (_ignoreRequiryCount == 0 && invalidateNow)
                {
                    InvalidateRequerySuggested();
                }
            }
        }

        /// <summary>
        /// Returns true if there are commands should be updated soon.
        /// </summary>
        public static bool RequeryPending
        {
            get { return _requeryPending; }
        }

        /// <summary>
        /// Behaves like CommandManager.InvalidateRequerySuggested, except calls can be
        /// turned off (using SuppressNextAutomaticCommandUpdate) and repeated calls will be
        /// ignored for a period of time.  The call will also occur on the main-thread,
        /// and automatically do a BeginInvoke if necessary.
        /// </summary>
        public static void InvalidateRequerySuggested()
        {
            // we're being told to ignore requeries, so do nothing
            if (IgnoreCommandUpdates)
            {
                // If anyone calls this within the block, remember and call it later
                _didEatManualInvalidates = true;
                return;
            }

            // If we're don't have the UI thread, push this off to the UI thread
            if (!GlobalTestingState.IsInTestCode && !PlatformDispatcher.UIDispatcher.CheckAccess())
            {
                // keep track of this so we can still call the requery handler
                // properly if it is turned back on
                _requeryPending = true;

                // Re-entering this method on the UI thread makes the ignore check run again there,
                // against the UI thread's counter.
                PlatformDispatcher.UIDispatcher.BeginInvoke(
                    PlatformDispatcher.AsyncOperationAlwaysValid,
                    new Action(InvalidateRequerySuggested),
                    "InvalidateRequerySuggested");

                return;
            }


            if (_requerySuggestedTimer == null)
            {
                // Built lazily on the current dispatcher, which the code above makes the UI thread
                // outside tests.
                _requerySuggestedTimer = new PlatformDispatcherTimer(TimeSpan.FromMilliseconds(InitialRequeryDelay),
                                                                     PlatformDispatcher.Current,
                                                                     PlatformDispatcherPriority.Background,
                                                                     HandleRequerySuggestedTimer);
            }

            // In a test, fire immediately otherwise timers don't fire
            // if there is no message queue.
            if (GlobalTestingState.IsInTestCode)
            {
                // In tests the requery fires only on the dispatcher that owns the timer, because
                // timers need a message loop.
                if (_requerySuggestedTimer.Dispatcher == PlatformDispatcher.Current)
                {
                    CommandManager.InvalidateRequerySuggested();
                }
            }
            else
            {
                _requeryPending = true;
                // While the timer is running, repeated calls only set the pending flag and are
                // merged into a single requery.
                if (!_requerySuggestedTimer.IsEnabled)
                    _requerySuggestedTimer.Start();
            }
        }

        /// <summary>
        ///  Disables automatic requerying triggered by keyboard or application
        /// events (such as changed selection).  It also stops enqueued WPF requeries
        /// after this call.  Manual calls made to CommandExtensions.InvalidateRequerySuggested
        /// will be remembered and called at the end of the next command update.
        /// </summary>
        /// <remarks>
        /// This is typically useful when you are doing something that you know will
        /// only effect commands and where they will be updated manually later.
        /// </remarks>
        public static void SuppressNextAutomaticCommandUpdate()
        {
            // The event might have already been scheduled, so we want to eat
            // the next event, which may come _after_ we've done this...
            // Time for a hack.
            _didEatManualInvalidates = false;
            // Passing false means closing this scope does not itself refresh; the refresh depends
            // on whether calls were eaten.
            IDisposable ignore = BeginIgnoreInvalidateRequery(false);
            // The nested BeginInvoke at Background priority ends the suppression only after queued
            // higher-priority work, including a WPF requery already posted, has run.
            Dispatcher.CurrentDispatcher.BeginInvoke((Action) 
                (() =>                                        // do the work now, but also schedule something to happen
                                                              // after the event we want to eat
                 {
                     Dispatcher.CurrentDispatcher.BeginInvoke((Action)
                                                              (() => EndSuppressAutomaticCommandUpdates(ignore)),
                                                              System.Windows.Threading.DispatcherPriority.Background);

                 }));
        }

        private static void EndSuppressAutomaticCommandUpdates(IDisposable ignore)
        {
            // The suppression is released before the replay; otherwise the replayed call would
            // simply be eaten again.
            ignore.Dispose();
            // we didn't actually do our ignore properly, so still handle manual requries
            if (_didEatManualInvalidates)
            {
                InvalidateRequerySuggested();
            }
        }

        private static void HandleRequerySuggestedTimer(object sender, EventArgs e)
        {
            // There's an initial delay that's relatively short when InvalidateRequeryDelay
            // is called.  If we haven't has a "MinRequeryDelay" since the last requery was
            // sent, then don't send another one in yet.
            DateTime now = DateTime.Now;
            // Example: with the last requery at 0 ms and a tick at 300 ms, the timer keeps running
            // and tries again on its next tick.
            if ((now - _lastRequery).TotalMilliseconds < MinRequeryDelay)
            {
                // try again later
                return;
            }

            if (_requeryPending)
            {
                CommandManager.InvalidateRequerySuggested();
                _requeryPending = false;
                _lastRequery = now;
            }

            // The timer stops only after a tick that passed the interval check, whether or not a
            // requery was pending.
            _requerySuggestedTimer.Stop();
        }

        /// <summary>
        /// Helper method for commands, from the command manager class
        /// </summary>
        public static CommandBindingCollection GetCommandBindings(this UIElement element)
        {
            return element.CommandBindings;
        }

        /// <summary>
        /// Helper method for commands, from the command manager class
        /// </summary>
        public static InputBindingCollection GetInputBindings(this UIElement element)
        {
            return element.InputBindings;
        }

        /// <summary>
        /// Tells whether a text box handles the key itself (true) or leaves it to the commands and shortcuts
        /// around it (false).
        /// </summary>
        public static bool CanProcessKeyEvent(this System.Windows.Controls.TextBox textBox, KeyEventArgs e)
        {
            if (Keyboard.Modifiers == ModifierKeys.None || Keyboard.Modifiers == ModifierKeys.Shift)
            {
                // A wrapping or return-accepting box uses Up, Down and Enter itself, so those keys
                // are passed on only for single-line boxes.
                bool multiline = textBox.AcceptsReturn || textBox.TextWrapping == TextWrapping.Wrap;
                if (!multiline && Keyboard.Modifiers == ModifierKeys.None)
                {
                    if (e.Key == Key.Up || e.Key == Key.Down || e.Key == Key.Enter || e.Key == Key.Escape)
                    {
                        return false;
                    }
                }
                return true;
            }
            // Any Alt combination goes to shortcuts, even together with Control.
            if ((Keyboard.Modifiers & ModifierKeys.Alt) > 0)
            {
                return false;
            }
            if ((Keyboard.Modifiers & ModifierKeys.Control) > 0 || (Keyboard.Modifiers & ModifierKeys.Windows) > 0)
            {
                // Editing and navigation keys the text box keeps when Control or Windows is held; every
                // other chord goes on as a shortcut.
                var allowedKeys = new[] { Key.A, Key.C, Key.X, Key.V, Key.Left, Key.Right, Key.Up, Key.Down, Key.Insert,
                                          Key.Home, Key.Delete, Key.Back, Key.End, Key.PageUp, Key.PageDown, Key.Tab };
                return Array.IndexOf(allowedKeys, e.Key) >= 0;
            }
            return false;
        }
    }
}
