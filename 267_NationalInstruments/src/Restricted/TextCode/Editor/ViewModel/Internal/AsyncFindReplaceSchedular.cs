using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.TextCode.SourceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal
{
    /// <summary>
    /// Schedules and execute find-replace actions asynchronously.
    /// Only if different text editors within same application domain try for find-replace simultaneously, then only previous find-replace 
    /// operation would get cancelled.
    /// ie. for a single text editor, only 1 find-replace task is scheduled at a time and hence cancellation doesn't occur.
    /// In case of multiple simultaneous actions from different editors, there is an inconsistent behavior.
    /// - FindAll Operations : previous FindAll operation gets cancelled, but the commands are still populated in the tool window subsequently
    /// - FindNext Operations : previous FindNext command in some other editor, wouldn't get cancelled.
    /// - Replace Next Operations : for similar cases above, previous replace operation would get cancelled and would not be executed.
    /// - ReplaceAll Operations : Each ReplaceAll is an activity and hence doesn't get cancelled.
    /// </summary>
    [Export(typeof(IFindReplaceSchedular))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class AsyncFindReplaceSchedular : IFindReplaceSchedular
    {
        private readonly ICompositionHost _host;
        /// <summary>
        /// Set by StartReplacing when a ReplaceAllActivity is constructed. Cleared only after the
        /// activity finishes and the completion callback has run.
        /// </summary>
        private bool _isReplacing;

        [ImportingConstructor]
        public AsyncFindReplaceSchedular(ICompositionHost host)
        {
            _host = host;
        }

        /// <summary>
        /// Gets whether the current find action is a "Replace" operation
        /// </summary>
        public bool IsReplacing
        {
            get { return _isReplacing; }
        }
        
        /// <summary>
        /// Event that is invoked once actions are scheduled (and not executed) on a separate worker thread.
        /// </summary>
        public event EventHandler<ScheduledFindTaskEventArgs> ScheduledFindTask;

        /// <summary>
        /// Schedules the given action asynchronously and notifies 
        /// </summary>
        public void FindNext(Func<IFindInfo, IFindResult> finder, IFindInfo info, ICancelToken token, 
                                Action<IFindInfo, IFindResult> notifyFindComplete)
        {
            // Created unstarted so the continuation can be attached before the finder can run.
            var task = new Task<IFindResult>(() => finder(info));

            // Without a callback, listeners of ScheduledFindTask receive the finder task itself.
            // Otherwise they receive the continuation, so waiting on it also covers the
            // notification.
            Task notifyTask = task;
            if (notifyFindComplete != null)
            {
                notifyTask = task.ContinueWith(t =>
                {
                    // Cancellation only suppresses the callback; the finder still runs to
                    // completion. If the finder throws, t.Result rethrows inside the continuation.
                    if (!token.IsCanceled)
                    {
                        notifyFindComplete(info, t.Result);
                    }
                });
            }
            task.Start();
            // Raised after Start, so listeners always receive a task that is already scheduled.
            OnScheduledFindTask(notifyTask);
        }

        /// <summary>
        /// schedules the Find All action asynchronously
        /// </summary>
        public void FindAll(Func<IFindInfo, IEnumerable<IFindResult>> finder, IFindInfo info, ICancelToken token, 
                            Action<IFindInfo, IEnumerable<IFindResult>> notifyFindComplete)
        {
            var task = new Task<IEnumerable<IFindResult>>(() => finder(info));
            
            Task notifyTask = task;
            if (notifyFindComplete != null)
            {
                notifyTask = task.ContinueWith(t =>
                {
                    if (!token.IsCanceled)
                    {
                        notifyFindComplete(info, t.Result);
                    }
                });
            }
            task.Start();
            OnScheduledFindTask(notifyTask);
        }

        /// <summary>
        /// schedules the Replace All action asynchronously
        /// </summary>
        public void ReplaceAll(Func<IFindInfo, IEnumerable<IFindResult>> replacer, IFindInfo info, ICancelToken token, 
                                Action notifyFindComplete)
        {
            // The caller does not wait for the replace to finish.
            ReplaceAllAsync(replacer, info, token, notifyFindComplete).IgnoreAwait();
        }

        private async Task ReplaceAllAsync(Func<IFindInfo, IEnumerable<IFindResult>> replacer, 
                                           IFindInfo info, ICancelToken token, Action notifyFindComplete)
        {
            // Without a host nothing runs and notifyFindComplete is never called.
            if (_host == null)
            {
                return;
            }
            
            // Constructing the activity sets IsReplacing to true at once, before the activity is
            // scheduled.
            var activity = new ReplaceAllActivity(replacer, info, token, StartReplacing);

            await _host.GetSharedExportedValue<IScheduledActivityManager>().RunActivityAsync(activity);

            if(!token.IsCanceled)
            {
                notifyFindComplete.InvokeIfNotNull();
            }

            // Cleared after the callback, so the callback still sees IsReplacing as true.
            _isReplacing = false;
        }

        /// <summary>
        /// Raises the <see cref="ScheduledFindTask"/> event for the given task.
        /// </summary>
        protected virtual void OnScheduledFindTask(Task task)
        {
            ScheduledFindTask?.Invoke(this, new ScheduledFindTaskEventArgs(task));
        }

        /// <summary>
        /// Marks that a replace operation has started.
        /// </summary>
        public void StartReplacing()
        {
            _isReplacing = true;
        }

        #region Replace Activity

        /// <summary>
        /// represents the asynchronous Replace All activity
        /// </summary>
        internal class ReplaceAllActivity : EnumerableActivity
        {
            private readonly IFindInfo _findInfo;
            private readonly ICancelToken _token;
            private readonly Func<IFindInfo, IEnumerable<IFindResult>> _replacer;

            /// <summary>
            /// initializes the activity
            /// </summary>
            public ReplaceAllActivity(Func<IFindInfo, IEnumerable<IFindResult>> replacer, IFindInfo findInfo, ICancelToken token, 
                                        Action startReplacing) 
                : base(ActivityResourceAffinities.ThreadConsumingBackground, AsyncTaskPriority.WorkerHighest, "ReplaceAll operation")
            {
                // Runs before the fields are assigned, so IsReplacing is already true when the
                // constructor returns.
                startReplacing();
                _findInfo = findInfo;
                _replacer = replacer;
                _token = token;
            }
            
            /// <summary>
            /// indicates whether the activity is still valid for scheduling
            /// </summary>
            public override bool IsValid()
            {
                // Once the token is canceled the activity reports itself invalid, and the cancel
                // cannot be undone.
                if (_token.IsCanceled)
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// executes a single iteration of this enumerable activity until either there is no more work to do or the allocated time 
            /// elapses.
            /// </summary>
            protected override IEnumerable<int> DoWorkEnumerable()
            {
                if(_replacer != null)
                {
                    var items = _replacer(_findInfo);

                    if (items != null && items.GetEnumerator() != null)
                    {
                        foreach (var item in items)
                        {
                            // One step per replaced item gives the activity manager a point to
                            // pause between items.
                            yield return 1;
                        }
                    }
                }

                // Ensures at least one step even when there is no replacer or it returns null.
                yield return 1;
            }
        }
        #endregion
    }

    /// <summary>
    /// Carries the task handed to ScheduledFindTask listeners: the notify continuation when one was
    /// given, otherwise the find task.
    /// </summary>
    internal class ScheduledFindTaskEventArgs : EventArgs
    {
        public ScheduledFindTaskEventArgs(Task task)
        {
            Task = task;
        }
        public Task Task { get; private set; }
    }
}
