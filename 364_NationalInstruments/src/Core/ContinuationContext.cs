using System;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Core
{
    /// <summary>
    /// This class tracks SynchronizationContext and TaskScheduler from a thread.
    /// This enabled us to schedule the calles to user in one of these flavors safely.
    /// </summary>
    public sealed class ContinuationContext
    {
        #region static

        /// <summary>
        /// Since View Model fetch context through Environment.Invoker.
        /// It will Invoke on the thread calling Environment.Init
        /// As first time calling new philosophy, do not need to make this as storage from thread, may convert to static method in the future
        /// </summary>        
        public static ContinuationContext Current =>
            new ContinuationContext();
        #endregion

        /// <summary>
        /// Captures the scheduler and synchronization context of the calling thread at the moment
        /// Current is read.
        /// </summary>
        private ContinuationContext()
        {
            TaskScheduler = TaskScheduler.Current;
            SynchronizationContext = SynchronizationContext.Current;
        }

        private SynchronizationContext SynchronizationContext { get; }

        private TaskScheduler TaskScheduler { get; }

        /// <summary>
        /// Shared callback that unwraps the posted object as an Action, so Post must always pass an
        /// Action as the state.
        /// </summary>
        private static SendOrPostCallback _sendOrPost = new SendOrPostCallback(o => ((Action)o).Invoke());

        /// <summary>
        /// Post action to the thread with tracked context
        /// </summary>
        /// <param name="action"></param>
        public void Post(Action action)
        {
            // A plain base SynchronizationContext only queues to the thread pool, so it is treated
            // like no context and the captured TaskScheduler is used instead.
            if (SynchronizationContext != null && SynchronizationContext.GetType() != typeof(System.Threading.SynchronizationContext))
                SynchronizationContext.Post(_sendOrPost, action);
            else
                new Task(action).Start(TaskScheduler);
        }
    }
}
