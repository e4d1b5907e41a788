using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Internal.MAX.ObjectModel
{
    /// <summary>
    /// Results for a specific <see cref="BackgroundWorker"/>
    /// </summary>
    public class OperationResult
    {
        /// <summary>
        /// Name of the worker
        /// </summary>
        public string WorkerName
        {
            get;
            internal set;
        }

        /// <summary>
        /// Return code from the worker
        /// </summary>
        public int Code
        {
            get;
            internal set;
        }

        /// <summary>
        /// Additional details 
        /// </summary>
        public string DetailedMessage
        {
            get;
            internal set;
        }

        /// <summary>
        /// Default Contructor
        /// </summary>
        public OperationResult()
        {}
    }

    /// <summary>
    /// Contains the logic to enumerate background workers and the results from each.
    /// </summary>
    public class OperationState
    {
        /// <summary>
        /// Count of started but unfinished workers; each start must be paired with exactly one
        /// completion or the event will never fire, or will fire early.
        /// </summary>
        uint _count;
        List<OperationResult> _results;
        object _tag;

        /// <summary>
        /// Contructor to initialize member variables.
        /// </summary>
        public OperationState()
        {
            _count = 0;
            _results = new List<OperationResult>();
        }

        /// <summary>
        /// An arbitrary object that is helpful to the calling object
        /// to identify this object.
        /// </summary>
        public object Tag
        {
            get
            {
                return _tag;
            }

            set
            {
                _tag = value;
            }
        }

        /// <summary>
        /// This method will increment the group counter to account for a new worker.
        /// It should be called before <see cref="BackgroundWorker.DoWork"/> is invoked.
        /// </summary>
        public void OnWorkerStarted()
        {
            // _results also serves as the lock object guarding _count.
            lock (_results)
            {
                ++_count;
            }
        }

        /// <summary>
        /// This method holds the complete logic to calculate the results on all the background
        /// worker threads. It assumes no additional detailed information.
        /// </summary>
        /// <param name="result">The error code from the background worker</param>
        public void OnWorkerComplete(int result)
        {
            OnWorkerComplete(null, result, null);
        }

        /// <summary>
        /// This method holds the complete logic to calculate the results on all the background
        /// worker threads.
        /// </summary>
        /// <param name="workerName">The name of the background worker that created this.</param>
        /// <param name="result">The error result from the background worker</param>
        /// <param name="detailedMessage">Provides additional information from the background worker</param>
        public void OnWorkerComplete(string workerName, int result, string detailedMessage)
        {
            lock (_results)
            {
                // Decrement and append happen under the same lock, so the worker that takes the
                // count to zero sees every result.
                --_count;
                _results.Add(new OperationResult
                {
                    WorkerName = workerName,
                    Code = result,
                    DetailedMessage = detailedMessage
                });

                // take appropriate action if no more worker results are pending
                if (_count == 0)
                    OnAllWorkersComplete();
            }
        }

        /// <summary>
        /// This event indicates that the operation has been completed from the view of all the background worker items
        /// </summary>
        public event EventHandler<OperationCompleteEventArgs> AllWorkersComplete;

        /// <summary>
        /// Fire the All Workers Complete event.
        /// </summary>
        protected void OnAllWorkersComplete()
        {
            if (AllWorkersComplete != null)
            {
                // Handlers get the live results list rather than a snapshot.
                AllWorkersComplete(this, new OperationCompleteEventArgs(_results, Tag));
            }
        }
    }
}
