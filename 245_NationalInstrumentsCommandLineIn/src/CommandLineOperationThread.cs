using NationalInstruments.Core;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using static NationalInstruments.Core.AsyncHelpers;

namespace NationalInstruments.CommandLineInterface
{
    /// <summary>
    /// An STA background thread to run the command line tool.
    /// Some framework operations may need to run on the STA thread.
    /// </summary>
    internal sealed class CommandLineOperationThread : Disposable
    {
        /// <summary>
        /// RunOperation may be called only once per instance, because the dispatcher is shut down
        /// after the first run.
        /// </summary>
        private bool _taskHasRun;
        private readonly AutoResetEvent _threadDispatcherCreatedEvent;
        private readonly Thread _thread;

        public CommandLineOperationThread(string name)
        {
            _taskHasRun = false;
            // Auto-reset, so the single WaitOne in GetThreadDispatcher consumes the signal.
            _threadDispatcherCreatedEvent = new AutoResetEvent(false);
            _thread = new Thread(InitializeDispatcherThread)
            {
                Name = name
            };
            // WPF objects need an STA thread, and the apartment state must be set before Start.
            _thread.SetApartmentState(ApartmentState.STA);
            // A background thread does not keep the process alive if its dispatcher never shuts
            // down.
            _thread.IsBackground = true;
            _thread.Start();
        }

        private void InitializeDispatcherThread()
        {
            try
            {
                // Initialize the Dispatcher associated with this STA thread
                // This must be accessed once to create the Dispatcher on this thread.
                _ = Dispatcher.CurrentDispatcher;
                // Notify other thread that the Dispatcher is configured.
                _threadDispatcherCreatedEvent.Set();

                // Start the message loop on this thread.
                Dispatcher.Run();
            }
            catch (Exception ex) when (ex.ShouldUnhandledThreadExceptionBeCaught())
            {
                // The exception is recorded and not rethrown, and the thread then ends.
                ex.RecordUnhandledThreadException();
            }
        }

        public int RunOperation(Func<Task<int>> operationAsync)
        {
            if (_taskHasRun)
            { throw new InvalidOperationException("command line task is already running!"); }
            _taskHasRun = true;

            // Wait until thread is running and the Dispatcher is configured.
            var threadDispatcher = GetThreadDispatcher();

            // Synchronization context is necessary to preserve apartment state when awaiting
            var task = threadDispatcher.InvokeAsync(operationAsync).Task.Unwrap();

            try
            {
                // Blocks the caller while the operation runs and its awaits resume on the
                // dispatcher thread.
                task.SynchronouslyWait();
            }
            finally
            {
                // The dispatcher is shut down even when the operation fails, so the thread can
                // end.
                threadDispatcher.InvokeShutdown(); // This will stop the thread loop and allow the thread to exit.
            }

            return task.Result;
        }

        private Dispatcher GetThreadDispatcher()
        {
            // Wait until thread is running and the Dispatcher is configured.
            _threadDispatcherCreatedEvent.WaitOne();

            // FromThread returns null for a thread with no dispatcher. The wait above ensures one
            // has been created.
            var threadDispatcher = Dispatcher.FromThread(_thread);
            if (threadDispatcher is null)
            {
                throw new InvalidOperationException($"Could not find dispatcher on designated thread.");
            }

            return threadDispatcher;
        }

        protected override void DisposeManagedResources()
        {
            // The thread is not joined here. RunOperation's shutdown lets it end.
            _threadDispatcherCreatedEvent.Dispose();
        }
    }
}
