using System;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new: the busy state and the busy box of an edit site, as 288's data pane and its drag helper use them (the
    // box runs an activity and shows until it is done, as 288's BusyDialog does).
    public partial class DocumentEditSite
    {
        private int _busyCount;

        /// <summary>Gets whether the site is busy: a <see cref="SetBusy"/> handle is not yet disposed.</summary>
        public bool IsBusy => _busyCount > 0;

        /// <summary>Marks the site busy until the returned handle is disposed (handles nest).</summary>
        /// <returns>The handle.</returns>
        public IDisposable SetBusy()
        {
            Interlocked.Increment(ref _busyCount);
            var released = 0;
            return new DisposeAction(() =>
            {
                if (Interlocked.Exchange(ref released, 1) == 0)
                {
                    Interlocked.Decrement(ref _busyCount);
                }
            });
        }

        /// <summary>
        /// Runs an activity and shows a busy box while it runs: the box closes when the activity is done; when the user
        /// closes it first, the activity is cancelled and, unless <paramref name="shouldCloseOnCancel"/>, still awaited.
        /// </summary>
        /// <param name="dialog">The box.</param>
        /// <param name="activity">The activity.</param>
        /// <param name="shouldCloseOnCancel">Whether a cancelled activity is left to end on its own.</param>
        /// <param name="millisecondsBeforeShowingBusyDialog">How long the activity may run before the box shows (322's
        /// localization menu: one second); 0 shows it at once.</param>
        public async Task ShowBusyDialogAsync(BaseWindow dialog, ScheduledActivity activity, bool shouldCloseOnCancel = false, int millisecondsBeforeShowingBusyDialog = 0)
        {
            var running = Host.GetSharedExportedValue<ScheduledActivityManager>().RunActivityAsync(activity);
            var closing = running.ContinueWith(task => dialog.Dispatcher.BeginInvoke(new Action(dialog.Close)), TaskScheduler.Default);
            if (!running.IsCompleted && millisecondsBeforeShowingBusyDialog > 0)
            {
                await Task.WhenAny(running, Task.Delay(millisecondsBeforeShowingBusyDialog)).ConfigureAwait(true);
            }
            if (!running.IsCompleted)
            {
                dialog.ShowModal(dialog.Owner);
                if (!activity.IsComplete)
                {
                    activity.Cancel();
                    if (shouldCloseOnCancel)
                    {
                        return;
                    }
                }
            }
            await running.ConfigureAwait(true);
        }
    }
}
