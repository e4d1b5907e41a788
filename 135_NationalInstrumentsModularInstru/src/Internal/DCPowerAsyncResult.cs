/*
 * Tracks one asynchronous driver operation for a session and channel list, and is meant to be
 * subclassed. A derived class records any failure with SetAsyncException, then calls AsyncOpDone,
 * which signals a manual-reset event and queues the user callback. Callers block in Wait and then
 * call ThrowAsyncException to surface the failure. Once set, the event stays set until Dispose
 * releases it; after that, Wait and the IAsyncResult members throw.
 */
using System;
using System.Threading;
using System.ComponentModel;

namespace NationalInstruments.ModularInstruments.ZalvaRen.Internal
{
    internal class DCPowerAsyncResult : IAsyncResult, IDisposable
    {
        private ZalvaRen _session;
        private string _channelString;

        private bool _isDisposed;
        private ManualResetEvent _waitHandle;
        private AsyncOperation _operation;
        private bool _synchronizeCallback;
        private AsyncCallback _callback;
        private object _asyncState;
        private Exception _exception;

        protected ZalvaRen Session
        {
            get
            {
                // Checks the owning session rather than this object, so a derived class cannot
                // reach a closed session through this property.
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

        protected DCPowerAsyncResult(ZalvaRen session, string channelString, bool synchronizeCallback, AsyncCallback callback, object asyncState)
        {
            _session = session;
            _channelString = channelString;
            _asyncState = asyncState;
            _callback = callback;
            _synchronizeCallback = synchronizeCallback;
            // Starts unsignaled and only AsyncOpDone sets it; as a manual-reset event it stays set
            // for every later waiter.
            _waitHandle = new ManualResetEvent(false);
            // CreateOperation captures the caller's current SynchronizationContext so the callback
            // can be marshaled back to it; without synchronization _operation stays null.
            if (_synchronizeCallback)
            {
                _operation = AsyncOperationManager.CreateOperation(asyncState);
            }
        }
        
        private void ThrowIfDisposed()
        {
            if (_isDisposed)
            {
                throw DCPowerExceptionBuilder.ObjectDisposed("AsyncResult");
            }
        }

        /// <summary>
        /// Do not call from the hardware driver thread.
        /// </summary>
        protected void AsyncOpDone()
        {
            if (_isDisposed)
            {
                return;
            }
            // Dispose can run on another thread between the check above and Set; the catch turns
            // that race into the same silent return, with no callback.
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
                // The callback gets this object so the caller can read AsyncState and end the
                // operation.
                NationalInstruments.Restricted.CallbackManager.InvokeAsyncCallbackAsync(_operation, _callback, this);
            }
        }

        protected void Wait()
        {
            ThrowIfDisposed();
            // Blocks with no timeout, so if AsyncOpDone is never called this never returns.
            _waitHandle.WaitOne();
        }

        protected void ThrowAsyncException()
        {
            // The stored exception is not cleared, so every later call rethrows it.
            if (_exception != null)
            {
                throw _exception;
            }
        }

        protected void SetAsyncException(Exception ex)
        {
            _exception = ex;
        }


        #region IAsyncResult Members

        public object AsyncState
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                ThrowIfDisposed();
                return _asyncState;
            }
        }

        public System.Threading.WaitHandle AsyncWaitHandle
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                ThrowIfDisposed();
                return _waitHandle;
            }
        }

        public bool CompletedSynchronously
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                ThrowIfDisposed();
                // Completion is only reported through AsyncOpDone, so this is false whenever it
                // does not throw.
                return false;
            }
        }

        public bool IsCompleted
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                ThrowIfDisposed();
                return _waitHandle.WaitOne(0, false);
            }
        }

        #endregion

        #region IDisposable Members

        [System.Security.SecuritySafeCritical]
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                // The wait handle is released only on an explicit Dispose. Calling Wait afterwards
                // throws; AsyncOpDone then does nothing.
                if (disposing && _waitHandle != null)
                {
                    _waitHandle.Dispose();
                }
                _isDisposed = true;
            }
        }
        #endregion
    }
}
