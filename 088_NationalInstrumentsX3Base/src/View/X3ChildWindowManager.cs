namespace NationalInstruments.X3.Base.View
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Controls;
    using NationalInstruments.X3.Shared;

    /// <summary>
    /// A central place to control modality of X3ChildWindow.  This is necessary because we could pop
    /// something up from the shell or the toplevel window or whatnot.
    /// </summary>
    public static class X3ChildWindowManager
    {
        /// <summary>
        /// The stack of modal windows, created to support modality and supermodality.
        /// </summary>
        private static Stack<X3ChildWindow> _modalAndSuperModalWindows = new Stack<X3ChildWindow>();

        /// <summary>
        /// The collection of all open windows, which may or may not be modal.  We just keep this set and
        /// don't need to maintain numeric indices, etc.
        /// </summary>
        private static List<X3ChildWindow> _allWindowsEvenNonModal = new List<X3ChildWindow>();

        /// <summary>
        /// The collection of windows that should be closed
        /// </summary>
        private static List<X3ChildWindow> _closeWhenPossible = new List<X3ChildWindow>();

        /// <summary>
        /// The individual windows register with this function when they open.
        /// </summary>
        /// <param name="window">The window opening</param>
        public static void Register(X3ChildWindow window)
        {
            // we track all windows for simplicity
            if (!_allWindowsEvenNonModal.Contains(window))
            {
                // Every window is tracked, including non-modal ones, so that
                // RefreshForModalityChange can disable them as well.
                _allWindowsEvenNonModal.Add(window);
            }
            else
            {
                X3Log.DebugLog.Assert(false, "Register when already in X3ChildWindowManager" + System.Environment.NewLine + GetStateSummary(window));
            }

            // unmodal windows don't participate in the blocking stack and related strangness
            if (window.ModalityState == ModalityState.None)
            {
                // Non-modal windows never go on the stack, but are disabled beneath any open modal window.
                if (_modalAndSuperModalWindows.Any())
                {
                    RefreshForModalityChange();
                }
                return;
            }

            // assume this is the first time we're seeing it
            if (!_modalAndSuperModalWindows.Contains(window))
            {
                // The newest modal window goes on top, and the refresh disables every window
                // beneath it.
                _modalAndSuperModalWindows.Push(window);
                RefreshForModalityChange();
            }
            else
            {
                X3Log.DebugLog.Assert(_modalAndSuperModalWindows.Peek() == window, "AddWindow that is in _modalAndSuperModalWindows but not on the top of the stack?"
                    + System.Environment.NewLine + GetStateSummary(window));
            }
        }

        /// <summary>
        /// Gets the string to use within <see cref="GetStateSummary"/>.
        /// </summary>
        /// <param name="window">The window.</param>
        /// <returns>String to use within a state summary.</returns>
        private static string GetStringForWindow(X3ChildWindow window)
        {
            if (window is ToolChildWindow)
            {
                ToolChildWindow toolWindow = (ToolChildWindow)window;
                if (toolWindow.InnerContent != null)
                {
                    return "ToolChildWindow" +
                        " (" + toolWindow.InnerContent.GetType().ToString() + ")";
                }
                else
                {
                    return "ToolChildWindow (null content)";
                }
            }
            return window.GetType().ToString();
        }

        /// <summary>
        /// Gets the state summary.
        /// </summary>
        /// <param name="window">The window.</param>
        /// <returns>The string.</returns>
        private static string GetStateSummary(X3ChildWindow window)
        {
            return
                "Window operating on: " + GetStringForWindow(window) + System.Environment.NewLine +
                "Stack contents: " + string.Join(", ", _modalAndSuperModalWindows.Select(t => GetStringForWindow(t))) + System.Environment.NewLine +
                "Window list: " + string.Join(", ", _allWindowsEvenNonModal.Select(t => GetStringForWindow(t)));
        }

        /// <summary>
        /// Any time modal status is added or removed, refresh the IsHitTestEnabled, etc.
        /// </summary>
        private static void RefreshForModalityChange()
        {
            // because this keeps track of semi-modality, we unroll the stack for most cases
            bool wasModal = false;
            // Stack enumeration runs from top to bottom. For a stack of C on B on A, C stays
            // enabled while B and A are disabled.
            foreach (X3ChildWindow window in _modalAndSuperModalWindows)
            {
                window.IsHitTestVisible = !wasModal;
                window.IsEnabled = !wasModal;
                // Every stacked window has a modality other than None, so this is true after the
                // first iteration.
                wasModal |= window.ModalityState != ModalityState.None;
            }

            // other windows to the underlying app, which is below the bottom element of _topModalWindow
            foreach (X3ChildWindow window in _allWindowsEvenNonModal.Except(_modalAndSuperModalWindows))
            {
                window.IsHitTestVisible = !wasModal;
                window.IsEnabled = !wasModal;
            }
        }

        /// <summary>
        /// The individual windows register with this function when they close.
        /// </summary>
        /// <param name="window">The window closing</param>
        public static void Unregister(X3ChildWindow window)
        {
            // we track all windows for simplicity
            if (_allWindowsEvenNonModal.Contains(window))
            {
                _allWindowsEvenNonModal.Remove(window);
            }
            else
            {
                X3Log.DebugLog.Assert(false, "Trying to unregister window that is not in X3ChildWindowManager" + System.Environment.NewLine + GetStateSummary(window));
            }

            if (_modalAndSuperModalWindows.Contains(window))
            {
                // Only the top window may leave the stack; a window lower down stays on it.
                if (_modalAndSuperModalWindows.Peek() == window)
                {
                    _modalAndSuperModalWindows.Pop();
                    RefreshForModalityChange();
                }
                else
                {
                    X3Log.DebugLog.Assert(false, "Trying to unregister window that is not on top of stack" + System.Environment.NewLine + GetStateSummary(window));
                }
            }
        }

        /// <summary>
        /// Close given X3ChildWindow when it becomes possible to do - that is, all windows on top
        /// of it in the modal stack are closed first.
        /// </summary>
        /// <param name="x3ChildWindow">The window to close</param>
        public static void CloseWhenPossible(X3ChildWindow x3ChildWindow)
        {
            // Any() guards Peek, which throws on an empty stack.
            if (_modalAndSuperModalWindows.Any() && _modalAndSuperModalWindows.Peek() == x3ChildWindow)
            {
                x3ChildWindow.Close();
            }
            else if (_modalAndSuperModalWindows.Contains(x3ChildWindow))
            {
                // Closing is deferred until CloseWaitingWindows finds this window on top.
                _closeWhenPossible.Add(x3ChildWindow);
            }
            else
            {
                X3Log.DebugLog.Assert(false, "Call to CloseWhenPossible for window not in _modalAndSuperModalWindows");
            }
        }

        /// <summary>
        /// Close any waiting X3ChildWindows that have been previously closed.
        /// </summary>
        public static void CloseWaitingWindows()
        {
            // This closes at most one window per call, and only the current top of the stack.
            if (_modalAndSuperModalWindows.Any())
            {
                X3ChildWindow x3ChildWindow = _modalAndSuperModalWindows.Peek();
                if (_closeWhenPossible.Contains(x3ChildWindow))
                {
                    _closeWhenPossible.Remove(x3ChildWindow);
                    x3ChildWindow.Close();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has modal open.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance has modal open; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasModalOpen()
        {
            // This scans the whole stack, not just the top, so a Modal window under a SuperModal
            // one still counts.
            return _modalAndSuperModalWindows.Where(a => a.ModalityState == ModalityState.Modal).Any();
        }

        /// <summary>
        /// Gets a value indicating whether this instance has super modal open.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance has super modal open; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasSuperModalOpen()
        {
            return _modalAndSuperModalWindows.Where(a => a.ModalityState == ModalityState.SuperModal).Any();
        }
    }
}
