using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation; 288 keeps a private one of its own): the dialogs an edit site
    // shows while long work runs, for 341's firmware commands, 295's .NET interface models, 351's create-subVI command and
    // 371's sensor scan. An indeterminate dialog is the spinning message box and closes when its work completes; a
    // progress dialog shows a bar its caller moves and closes when the caller says the work is complete.

    /// <summary>
    /// Shows the busy and progress dialogs of an edit site.
    /// </summary>
    public static class BusyDialog
    {
        /// <summary>
        /// Shows a spinning message box over the site's window until <paramref name="work"/> completes.
        /// </summary>
        /// <param name="site">The edit site whose window owns the dialog.</param>
        /// <param name="work">The work; the dialog closes when it completes.</param>
        /// <param name="message">The message.</param>
        /// <param name="title">The title.</param>
        /// <returns>The dialog (its message can be changed while it shows).</returns>
        public static NIMessageBoxWindow ShowIndeterminateBusyDialog(DocumentEditSite site, Task work, string message, string title)
        {
            var dialog = CreateIndeterminateDialog(site, message, title);
            dialog.Show();
            CloseWhenDone(dialog, work);
            return dialog;
        }

        /// <summary>
        /// Runs <paramref name="activity"/> through the host's activity manager and shows a spinning message box over the
        /// site's window until it completes.
        /// </summary>
        /// <param name="site">The edit site.</param>
        /// <param name="activity">The activity.</param>
        /// <param name="message">The message.</param>
        /// <param name="title">The title.</param>
        /// <returns>The dialog.</returns>
        public static NIMessageBoxWindow ShowIndeterminateBusyDialog(DocumentEditSite site, ScheduledActivity activity, string message, string title)
        {
            return ShowIndeterminateBusyDialog(site, RunActivityAsync(site, activity), message, title);
        }

        /// <summary>
        /// Runs <paramref name="activity"/> and, when it has not completed after the options' delay, shows a spinning
        /// message box with the options' message until it does.
        /// </summary>
        /// <param name="site">The edit site.</param>
        /// <param name="activity">The activity.</param>
        /// <param name="options">The message and the delay.</param>
        /// <returns>The task of the activity.</returns>
        public static async Task ShowIndeterminateBusyDialogAsync(DocumentEditSite site, ScheduledActivity activity, BusyDialogOptions options)
        {
            var work = RunActivityAsync(site, activity);
            var delay = options?.Delay ?? TimeSpan.Zero;
            if (await Task.WhenAny(work, Task.Delay(delay)).ConfigureAwait(true) != work)
            {
                ShowIndeterminateBusyDialog(site, work, options?.Message, options?.Title);
            }
            await work.ConfigureAwait(true);
        }

        /// <summary>
        /// Shows a progress dialog over the site's window at once.
        /// </summary>
        /// <param name="site">The edit site.</param>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        /// <returns>The dialog.</returns>
        public static SimpleProgressDialog ShowProgressDialog(DocumentEditSite site, string title, string message)
        {
            var dialog = new SimpleProgressDialog(OwnerWindow(site), title, message);
            dialog.Show();
            return dialog;
        }

        /// <summary>
        /// Makes a progress dialog that shows over the site's window only when its work is not complete after the default
        /// delay (<see cref="BusyDialogOptions.DefaultDelay"/>); its progress can be set at once.
        /// </summary>
        /// <param name="site">The edit site.</param>
        /// <param name="title">The title.</param>
        /// <param name="description">The message.</param>
        /// <returns>The dialog.</returns>
        public static SimpleProgressDialog ShowProgressDialogAfterDelay(DocumentEditSite site, string title, string description)
        {
            var dialog = new SimpleProgressDialog(OwnerWindow(site), title, description);
            var timer = new DispatcherTimer { Interval = BusyDialogOptions.DefaultDelay };
            timer.Tick += (sender, e) =>
            {
                timer.Stop();
                if (!dialog.IsComplete)
                {
                    dialog.Show();
                }
            };
            timer.Start();
            return dialog;
        }

        private static NIMessageBoxWindow CreateIndeterminateDialog(DocumentEditSite site, string message, string title)
        {
            return new NIMessageBoxWindow(OwnerWindow(site), message, title, NIMessageBoxButton.Close, null, null, null, null,
                NIMessageBoxImage.SpinningProgress, null, MessageBoxResult.None, false) { CloseButtonVisible = false };
        }

        private static Window OwnerWindow(DocumentEditSite site)
        {
            return site?.RootVisual.Window ?? Application.Current?.MainWindow;
        }

        private static Task RunActivityAsync(DocumentEditSite site, ScheduledActivity activity)
        {
            return site.Host.GetSharedExportedValue<IScheduledActivityManager>().RunActivityAsync(activity);
        }

        private static void CloseWhenDone(Window dialog, Task work)
        {
            work.ContinueWith(_ => dialog.Dispatcher.BeginInvoke(new Action(dialog.Close)), TaskScheduler.Default);
        }
    }

    /// <summary>
    /// The message and the delay of a busy dialog.
    /// </summary>
    public class BusyDialogOptions
    {
        /// <summary>
        /// Gets how long work runs before its busy dialog shows: one second, the delay 322's localization progress passes.
        /// </summary>
        public static TimeSpan DefaultDelay { get; } = TimeSpan.FromSeconds(1);

        /// <summary>Gets or sets the message.</summary>
        public string Message { get; set; }

        /// <summary>Gets or sets the title.</summary>
        public string Title { get; set; }

        /// <summary>Gets or sets how long the work runs before the dialog shows.</summary>
        public TimeSpan Delay { get; set; }

        /// <summary>
        /// Makes the options of a dialog with <paramref name="message"/> that shows after the default delay.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>The options.</returns>
        public static BusyDialogOptions CreateWithDefaultDelay(string message)
        {
            return new BusyDialogOptions { Message = message, Delay = DefaultDelay };
        }
    }

    /// <summary>
    /// A dialog with a message and a progress bar that its caller moves; it closes when the caller says the work is
    /// complete.
    /// </summary>
    public class SimpleProgressDialog : Window
    {
        private readonly TextBlock _message;
        private readonly ProgressBar _progress;

        /// <summary>
        /// Initializes a new instance of the <see cref="SimpleProgressDialog"/> class.
        /// </summary>
        /// <param name="owner">The owner window, or null.</param>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        public SimpleProgressDialog(Window owner, string title, string message)
        {
            if (owner != null && owner.IsLoaded)
            {
                Owner = owner;
                WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            Title = title;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            _message = new TextBlock { Text = message, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 0, 0, 8) };
            _progress = new ProgressBar { Height = 16, Minimum = 0, Maximum = 1 };
            var panel = new StackPanel { Margin = new Thickness(12) };
            panel.Children.Add(_message);
            panel.Children.Add(_progress);
            Content = panel;
        }

        /// <summary>
        /// Gets whether the caller has said the work is complete.
        /// </summary>
        public bool IsComplete { get; private set; }

        /// <summary>
        /// Moves the bar to <paramref name="value"/> of <paramref name="maximum"/>, and shows a new message when one is given.
        /// </summary>
        /// <param name="value">The work done.</param>
        /// <param name="maximum">The whole work.</param>
        /// <param name="message">The new message, or null to keep the message.</param>
        public void UpdateProgress(double value, double maximum, string message = null)
        {
            _progress.Maximum = maximum;
            _progress.Value = Math.Max(0, Math.Min(value, maximum));
            if (message != null)
            {
                _message.Text = message;
            }
        }

        /// <summary>
        /// Says the work is complete: the dialog closes (a dialog waiting for its delay no longer shows).
        /// </summary>
        public void ProgressComplete()
        {
            IsComplete = true;
            if (IsVisible)
            {
                Close();
            }
        }
    }
}
