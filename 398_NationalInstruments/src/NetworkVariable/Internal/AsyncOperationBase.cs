using System;
using System.ComponentModel;
using System.Threading;

namespace NationalInstruments.NetworkVariable.Internal
{
    /// <summary>
    /// Runs one kind of operation on a thread-pool thread and hands its result to the completion callback given at
    /// construction. An instance is reused for every start of its operation.
    /// </summary>
    internal abstract class AsyncOperationBase
    {
        private readonly AsyncOperationCompleteCallback _operationComplete;

        protected AsyncOperationBase(AsyncOperationCompleteCallback operationComplete)
        {
            _operationComplete = operationComplete;
        }

        /// <summary>
        /// Starts the operation. With synchronizeCallbacks, the completion is raised in the synchronization context of
        /// the calling thread.
        /// </summary>
        public void StartOperation(bool synchronizeCallbacks, TimeSpan timeout, object userState)
        {
            StartOperation(synchronizeCallbacks, timeout, userState, null);
        }

        /// <summary>
        /// Starts the operation with its per-call input in tag.
        /// </summary>
        public void StartOperation(bool synchronizeCallbacks, TimeSpan timeout, object userState, object tag)
        {
            // Runs before anything is queued, so a refusal (such as a second async connect) throws on the caller.
            BeginAsyncOperation();
            try
            {
                NetworkVariableOperation operation = NetworkVariableOperation.CreateOperation(synchronizeCallbacks, userState);
                AsyncState asyncState = new AsyncState(operation, timeout, tag);
                ThreadPool.QueueUserWorkItem(delegate { PerformWork(asyncState); });
            }
            catch
            {
                EndAsyncOperation();
                throw;
            }
        }

        /// <summary>
        /// Does the work of the operation and ends with PostOperationComplete.
        /// </summary>
        protected abstract void PerformWork(AsyncState asyncState);

        protected virtual void BeginAsyncOperation()
        {
        }

        protected virtual void EndAsyncOperation()
        {
        }

        /// <summary>
        /// Ends the operation and hands its result to the completion callback.
        /// </summary>
        protected void PostOperationComplete(AsyncState asyncState, AsyncCompletedEventArgs eventArgs)
        {
            EndAsyncOperation();
            _operationComplete(asyncState.Operation, eventArgs);
        }
    }
}
