using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Silverlight.Testing;
using Microsoft.Silverlight.Testing.Harness;
using NationalInstruments.Core.TestUtilities;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Target;
using System.Windows.Threading;

namespace NationalInstruments.X3.CompilerAutomatedTest
{
    #region Helper Classes and Harness

    /// <summary>
    /// MiniTestHarness that provides a heartbeat to run a function
    /// once every elapsed time.
    /// </summary>
    internal class MiniTestHarness
    {
        DispatcherTimer _timer;

        public MiniTestHarness()
        {
        }

        /// <summary>
        /// Starts the execution of the timer service.
        /// </summary>
        public void Start()
        {
            _timer = new DispatcherTimer();
            // Use the same timer on the UI thread as the unit testing harness.
            _timer.Interval = EnumerableWorkItem.YieldInterval;
            _timer.Tick += HandleTimer;
            _timer.Start();
        }

        private Queue<Microsoft.Silverlight.Testing.WorkItem> _nextSteps = new Queue<WorkItem>();

        /// <summary>
        /// Add a work item to execute on the next date/time update.
        /// </summary>
        /// <param name="workItem">Callback delegate to execute, to handle yielding.</param>
        public virtual void EnqueueWorkItem(Microsoft.Silverlight.Testing.WorkItem workItem)
        {
            _nextSteps.Enqueue(workItem);
        }

        /// <summary>
        /// Add a work item to end the test.
        /// </summary>
        public virtual void EnqueueTestComplete()
        {
            // The completion step is queued like any other item, so it runs only after every item
            // enqueued before it has left the queue.
            EnqueueWorkItem(new CallbackWorkItem(TestComplete));
        }

        /// <summary>
        /// Indicates the tests are complete.
        /// </summary>
        public virtual void TestComplete()
        {
            // Start must have run first, otherwise _timer is null here. Stopping and detaching the
            // handler means no queued item runs after completion.
            _timer.Stop();
            _timer.Tick -= HandleTimer;
            if (TestFinished != null)
                TestFinished(this, new EventArgs());
        }

        void HandleTimer(object sender, EventArgs args)
        {
            // if we have work items, execute them first.
            if (_nextSteps.Count > 0)
            {
                // At most one item runs per tick, and later items wait behind it. The head item is
                // invoked again on every tick while Invoke returns true, and it leaves the queue
                // only once Invoke returns false.
                WorkItem next = _nextSteps.Peek();
                // if the work item is not complete, leave it on the queue
                if (!next.Invoke())
                    _nextSteps.Dequeue();
            }
        }

        public event EventHandler TestFinished;
    }

    #endregion

    #region VI helpers

    /// <summary>
    /// Pairs a data item's name with the symbol information the compiler produced for it.
    /// </summary>
    public class NameAndSymbolInfo
    {
        public NameAndSymbolInfo(DataItem dataItem, Dictionary<string, SymbolInfo> offsetDictionary)
        {
            Name = dataItem.Name.ToString();
            // The indexer throws KeyNotFoundException when the compiler produced no symbol for
            // this name.
            SymbolInfo = offsetDictionary[Name];
        }

        public string Name { get; private set; }
        public SymbolInfo SymbolInfo { get; private set; }
    }

    #endregion
}
