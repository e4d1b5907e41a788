using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Core
{
    /// <summary>
    ///  A TaskCompletionSource created on the target method.
    /// </summary>
    public sealed class NITaskCompletionSource<T>
    {
        /// <summary>
        /// Conctructor.
        /// </summary>
        public NITaskCompletionSource(string name) : this(name, TaskCreationOptions.None){}
        
        /// <summary>
        /// Conctructor.
        /// </summary>
        public NITaskCompletionSource(string name, TaskCreationOptions options)
        {
            // The options argument is stored and passed on when the underlying source is created.
            _name = name;
            _options = options;
        }

        /// <summary>
        /// Handle to the Task that is being created.
        /// </summary>
        public Task<T> Task => Source.Task;

        /// <summary>
        /// The identifier that will be attached to etw logging message
        /// </summary>
        public int Id => Task.Id;

        /// <summary>
        /// The name of the taskcompletionSource that will be focussed while writing events to etw logging.
        /// </summary>
        public string Name => _name;

        /// <summary>
        /// Method to sginal canceled
        /// </summary>
        public void SetCanceled()
        {
            // The stop is logged before the underlying call, so it is recorded even if SetCanceled
            // then throws because the task was already completed.
            SignalComplete(true, false);
            Source.SetCanceled();
        }

        /// <summary>
        /// Method to signal exception
        /// </summary>
        /// <param name="exception"></param>
        public void SetException(Exception exception)
        {
            SignalComplete(false, true);
            Source.SetException(exception);
        }

        /// <summary>
        /// Method to signal exception
        /// </summary>
        /// <param name="exceptions"></param>
        public void SetException(IEnumerable<Exception> exceptions)
        {
            SignalComplete(false, true);
            Source.SetException(exceptions);
        }

        /// <summary>
        /// Method to signal completion with result.
        /// </summary>
        /// <param name="result"></param>
        public void SetResult(T result)
        {
            SignalComplete(false, false);
            Source.SetResult(result);
        }

        /// <summary>
        /// Method to signal cancelation.
        /// </summary>
        public bool TrySetCanceled()
        {
            // The stop event is logged as canceled even when the Try call below returns false
            // because another outcome already won.
            SignalComplete(true, false);
            return Source.TrySetCanceled();
        }

        /// <summary>
        /// Method to signal cancelation
        /// </summary>
        /// <param name="cancellationToken"></param>
        public bool TrySetCanceled(CancellationToken cancellationToken)
        {
            SignalComplete(true, false);
            return Source.TrySetCanceled(cancellationToken);
        }

        /// <summary>
        /// Method to signal exception
        /// </summary>
        /// <param name="exception"></param>
        public bool TrySetException(Exception exception)
        {
            SignalComplete(false, true);
            return Source.TrySetException(exception);
        }

        /// <summary>
        /// Method to signal exception
        /// </summary>
        /// <param name="exceptions"></param>
        public bool TrySetException(IEnumerable<Exception> exceptions)
        {
            SignalComplete(false, true);
            return Source.TrySetException(exceptions);
        }

        /// <summary>
        /// Method to signal completion
        /// </summary>
        /// <param name="result"></param>
        public bool TrySetResult(T result)
        {
            SignalComplete(false, false);
            return Source.TrySetResult(result);
        }

        //We will ignore multiple attempts to set TaskCompletionSource to complete the task.
        //Hence any TaskCompletionSource whose source task has been signaled to complete will have this value 1.
        private int _isCompleted;
        // TaskCompletionSource to which we will delegate.
        private TaskCompletionSource<T> _source;
        // The name of the TaskCompletionSource, will be written out to etw.
        private readonly string _name;
        // The creation options passed on to the underlying TaskCompletionSource.
        private readonly TaskCreationOptions _options;

        //Allow creation of TaskCompletionSource and set it only once, its clients may frequently
        //invoke complete routines to signal multiple calls and thus triggering creation of
        //task completion source in first call.
        private readonly object _lock = new object();

        /// <summary>
        /// The underlying source is created lazily on first use, under the lock, so that concurrent
        /// first calls create exactly one source and log one start event for it.
        /// </summary>
        private TaskCompletionSource<T> Source
        {
            get
            {
                lock (_lock)
                {
                    if (_source == null)
                    {
                        _source = new TaskCompletionSource<T>(_options);
                        // The start event and the diagnostic record are only written here, when
                        // the source is created, so a source that is never touched produces
                        // neither.
                        CoreEventSource.Log.TaskCompletionSourceStart(_name, _source.Task.Id);
                        NITaskCompletionSourceDiagnostics.RecordTaskCompletionSource(_source.Task.Id, this);
                    }
                }
                return _source;
            }
        }

        /// <summary>
        /// Only the first signal logs the stop event and removes the diagnostic entry; later calls,
        /// including failed Try* calls, are ignored here.
        /// </summary>
        private void SignalComplete(bool canceled, bool faulted)
        {
            // CompareExchange flips the flag from 0 to 1 atomically, so two threads completing at
            // once cannot both log a stop.
            if (Interlocked.CompareExchange(ref _isCompleted, 1, 0) == 0)
            {
                // Id reads Task, which goes through Source, so signalling a never-used instance
                // creates the source and logs its start immediately before this stop.
                CoreEventSource.Log.TaskCompletionSourceStop(_name, Id, canceled, faulted);
                NITaskCompletionSourceDiagnostics.OnTaskCompletionSourceSignaled(this);
            }
        }
    }

    /// <summary>
    /// Tracks sources that were created but not yet signalled, only while minimal sanity checks are
    /// enabled, keyed by task id.
    /// </summary>
    internal static class NITaskCompletionSourceDiagnostics
    {
        static readonly System.Collections.Concurrent.ConcurrentDictionary<int, object> _incompleteTasks
            = new System.Collections.Concurrent.ConcurrentDictionary<int, object>();

        public static void RecordTaskCompletionSource<T>(int id, NITaskCompletionSource<T> source)
        {
            // When checks are off nothing is recorded, so IncompleteTasks stays empty.
            if (GlobalTestingState.SanityChecksEnabled(SanityChecks.Minimal))
                _incompleteTasks.TryAdd(id, source);
        }

        public static void OnTaskCompletionSourceSignaled<T>(NITaskCompletionSource<T> source)
        {
            if (GlobalTestingState.SanityChecksEnabled(SanityChecks.Minimal))
            {
                object ignored;
                // If checks were turned on after the source was created, there is no entry and
                // TryRemove simply returns false.
                _incompleteTasks.TryRemove(source.Id, out ignored);
            }
        }

        /// <summary>
        /// Returns the values held at the time of enumeration; entries can be added or removed
        /// concurrently.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<object> IncompleteTasks
            => _incompleteTasks.Values;
    }
}
