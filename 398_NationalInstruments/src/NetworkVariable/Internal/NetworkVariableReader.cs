/*
 * Asynchronous connect and read operations built on AsyncOperationBase. Each PerformWork calls the
 * manager or reader with the timeout from AsyncState, catches any exception, and posts it with the
 * result and the user's state through PostOperationComplete. The connect operation also overrides
 * BeginAsyncOperation and EndAsyncOperation to keep a running flag, so a second begin before the
 * matching end throws.
 */
using System;
using System.Threading;

namespace NationalInstruments.NetworkVariable.Internal
{
    // Asynchronously connects to a network variable using the supplied NetworkVariableManager.
    internal class AsyncConnectOperation : AsyncOperationBase
    {
        public AsyncConnectOperation(NetworkVariableManager manager, AsyncOperationCompleteCallback operationComplete)
            : base(operationComplete)
        {
            _manager = manager;
            _isOperationRunning = false;
        }

        protected override void PerformWork(AsyncState asyncState)
        {
            // Perform the connect.
            Exception exception = null;
            try
            {
                _manager.Connect(asyncState.Timeout);
            }
            catch (Exception exp)
            {
                exception = exp;
            }

            // Post the result to operation complete.
            var eventArgs = new ConnectCompletedEventArgs(exception, false,
               asyncState.Operation.UserSuppliedState);

            PostOperationComplete(asyncState, eventArgs);
        }

        protected override void BeginAsyncOperation()
        {
            lock (_lock)
            {
                // The check and set happen under one lock, so two concurrent begins cannot both
                // see the flag clear; the lock object is static and shared by all instances, while
                // the flag belongs to this instance.
                if (_isOperationRunning == true)
                    throw ExceptionBuilder.AsyncConnectInProgress();
                _isOperationRunning = true;
            }
        }

        protected override void EndAsyncOperation()
        {
            lock (_lock)
            {
                // Clears the flag so the next begin can proceed.
                _isOperationRunning = false;
            }
        }
        private bool _isOperationRunning;
        private NetworkVariableManager _manager;
        private static readonly object _lock = new object();
    }

    // Asynchronously reads netowkr variable data using the supplied NetworkVariableReader.
    internal class AsyncReadOperation<TValue> : AsyncOperationBase
    {
        public AsyncReadOperation(NetworkVariableReader<TValue> reader,
            AsyncOperationCompleteCallback operationComplete)
            : base(operationComplete)
        {
            _reader = reader;
        }

        protected override void PerformWork(AsyncState asyncState)
        {
            // Perform the read.
            Exception exception = null;
            // Stays null when ReadData throws, so the event args carry the exception with no data.
            NetworkVariableData<TValue> result = null;
            try
            {
                result = _reader.ReadData(asyncState.Timeout);
            }
            catch (Exception exp)
            {
                exception = exp;
            }

            // Post the result to operation complete.
            var eventArgs = new ReadDataCompletedEventArgs<TValue>(result, exception, false,
                asyncState.Operation.UserSuppliedState);

            PostOperationComplete(asyncState, eventArgs);
        }

        private NetworkVariableReader<TValue> _reader;
    }
}
