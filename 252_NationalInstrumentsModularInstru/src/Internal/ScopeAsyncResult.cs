/*
 * Serves as the base for the session's asynchronous fetch and read operations, implementing
 * IAsyncResult around a ManualResetEvent that starts unsignaled. A derived class runs the work,
 * stores any exception with SetAsyncException, then calls AsyncOpDone, which signals the event
 * and, if a callback was given, hands it to CallbackManager with the AsyncOperation created when
 * synchronizeCallback is true. The derived End method calls Wait and then ThrowAsyncException, so
 * results are read only after the signal and failures surface on the caller's thread. Dispose
 * releases the event; afterwards the public members throw, while AsyncOpDone quietly does nothing.
 */
using NationalInstruments.Restricted;
using System;
using System.ComponentModel;
using System.Security;
using System.Threading;

namespace NationalInstruments.ModularInstruments.TelveRex.Internal
{
    internal class ScopeAsyncResult : IAsyncResult, IDisposable
    {
        private TelveRex _session;
        private string _channelString;
        private bool _isDisposed;
        private ManualResetEvent _waitHandle;
        private AsyncOperation _operation;
        private bool _synchronizeCallback;
        private AsyncCallback _callback;
        private object _asyncState;
        private Exception _exception;

        protected TelveRex Session
        {
            // Calls the session's ThrowIfDisposed on every access, so any exception it raises in a
            // work item lands in that item's try block and is reported through End.
            get
            {
                _session.ThrowIfDisposed();
                return _session;
            }
        }

        protected string ChannelString
        {
            get
            {
                return _channelString;
            }
        }

        protected ScopeAsyncResult(TelveRex session, string channelString, bool synchronizeCallback, AsyncCallback callback, object asyncState)
        {
            _session = session;
            _channelString = channelString;
            _asyncState = asyncState;
            _callback = callback;
            _synchronizeCallback = synchronizeCallback;

            _waitHandle = new ManualResetEvent(false);
            if (_synchronizeCallback)
            {
                // Left null when synchronizeCallback is false, and that null is what AsyncOpDone
                // passes to CallbackManager.
                _operation = AsyncOperationManager.CreateOperation(asyncState);
            }
        }

        #region Helpers

        private void ThrowIfDisposed()
        {
            if (_isDisposed)
            {
                throw ScopeExceptionBuilder.ObjectDisposed("AsyncResult");
            }
        }

        protected void AsyncOpDone()
        {
            if (_isDisposed)
            {
                return;
            }
            try
            {
                _waitHandle.Set();
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            if (_callback != null)
            {
                CallbackManager.InvokeAsyncCallbackAsync(_operation, _callback, this);
            }
        }

        protected void Wait()
        {
            ThrowIfDisposed();
            // Blocks with no timeout until AsyncOpDone signals.
            _waitHandle.WaitOne();
        }

        protected void ThrowAsyncException()
        {
            if (_exception != null)
            {
                // Rethrowing the stored object with throw resets its stack trace to this point, so
                // the worker-thread trace is lost.
                throw _exception;
            }
        }

        protected void SetAsyncException(Exception ex)
        {
            _exception = ex;
        }

        #endregion

        #region IAsyncResult Interface Impl

        public object AsyncState
        {
            [SecuritySafeCritical]
            get
            {
                ThrowIfDisposed();
                return _asyncState;
            }
        }

        public WaitHandle AsyncWaitHandle
        {
            [SecuritySafeCritical]
            get
            {
                ThrowIfDisposed();
                return _waitHandle;
            }
        }

        public bool CompletedSynchronously
        {
            [SecuritySafeCritical]
            get
            {
                ThrowIfDisposed();
                return false;
            }
        }

        public bool IsCompleted
        {
            [SecuritySafeCritical]
            get
            {
                ThrowIfDisposed();
                // A zero-millisecond wait polls the event without blocking and is true once
                // AsyncOpDone has run.
                return _waitHandle.WaitOne(0, false);
            }
        }
        #endregion

        [SecuritySafeCritical]
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                if (disposing)
                {
                    if (_waitHandle != null)
                    {
                        _waitHandle.Dispose();
                    }
                }
                _isDisposed = true;
            }
        }
    }
}
