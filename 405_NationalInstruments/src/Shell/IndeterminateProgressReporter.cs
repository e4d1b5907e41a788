using System;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part): the progress box of work whose length is unknown, as 288's data pane shows it
    // while it imports or exports (a spinning box the user closes to cancel, as the busy boxes of the shell).

    /// <summary>
    /// Shows that work of unknown length goes on, until the handle returned is disposed.
    /// </summary>
    public static class IndeterminateProgressReporter
    {
        /// <summary>
        /// Shows a progress box (owned by the window of <paramref name="owner"/>) until the returned handle is disposed;
        /// when the user closes it first, <paramref name="cancel"/> is called.
        /// </summary>
        /// <param name="owner">A visual of the window that owns the box.</param>
        /// <param name="message">The message.</param>
        /// <param name="caption">The title.</param>
        /// <param name="cancel">Called when the user cancels, or null.</param>
        /// <param name="host">The composition host.</param>
        /// <returns>The handle that closes the box.</returns>
        public static IDisposable StartProgress(PlatformVisual owner, string message, string caption, Action cancel, ICompositionHost host)
        {
            var window = new NIMessageBoxWindow(Window.GetWindow(owner), message, caption, NIMessageBoxButton.Close, null, null, null, null,
                NIMessageBoxImage.SpinningProgress, null, MessageBoxResult.None, false);
            var finished = false;
            window.Closed += (sender, e) =>
            {
                if (!finished)
                {
                    cancel?.Invoke();
                }
            };
            window.Show();
            return new DisposeAction(() =>
            {
                if (!finished)
                {
                    finished = true;
                    window.Close();
                }
            });
        }
    }
}
