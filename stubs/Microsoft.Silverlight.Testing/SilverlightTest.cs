// Stand-in for the Silverlight Unit Test Framework's test base class (see Microsoft.Silverlight.Testing.csproj).
using System;
using System.Collections.Generic;
using System.Windows.Threading;
using Microsoft.Silverlight.Testing.Harness;

namespace Microsoft.Silverlight.Testing
{
    /// <summary>
    /// Base class of an asynchronous test: the test queues work items, and a timer on the dispatcher of the thread
    /// that queued the first one runs the item at the head of the queue on each tick, removing it once it is complete,
    /// until <see cref="TestComplete"/> is called.
    /// </summary>
    public class SilverlightTest
    {
        private static readonly TimeSpan TickInterval = TimeSpan.FromMilliseconds(10);

        private readonly Queue<WorkItem> _workItems = new Queue<WorkItem>();
        private DispatcherTimer _timer;

        /// <summary>
        /// Adds a work item to the end of the queue.
        /// </summary>
        public virtual void EnqueueWorkItem(WorkItem workItem)
        {
            _workItems.Enqueue(workItem);
            if (_timer == null)
            {
                _timer = new DispatcherTimer { Interval = TickInterval };
                _timer.Tick += (sender, e) => RunNextWorkItem();
                _timer.Start();
            }
        }

        /// <summary>
        /// Adds a work item that runs <paramref name="callback"/> once.
        /// </summary>
        public void EnqueueCallback(Action callback)
        {
            EnqueueWorkItem(new CallbackWorkItem(callback));
        }

        /// <summary>
        /// Ends the test: the queue is emptied and no more work items run.
        /// </summary>
        public virtual void TestComplete()
        {
            if (_timer != null)
            {
                _timer.Stop();
                _timer = null;
            }
            _workItems.Clear();
        }

        private void RunNextWorkItem()
        {
            if (_workItems.Count > 0 && !_workItems.Peek().Invoke())
            {
                // TestComplete may have emptied the queue while the item ran.
                if (_workItems.Count > 0)
                {
                    _workItems.Dequeue();
                }
            }
        }
    }
}
