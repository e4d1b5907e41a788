/*
 * Completion object for DAQmx asynchronous operations. A ManualResetEvent, registered with the
 * task while the operation is pending, marks the end. AsyncOpDone sets the event, unregisters it,
 * dispatches the user callback through CallbackManager, and then completes the AsyncOperation. A
 * failure is stored by the exception overload and rethrown by ThrowAsyncException. When
 * synchronizeCallbacks is true, the constructor captures an AsyncOperation for the current
 * context; otherwise it stays null.
 */
using System;
using System.Threading;
using System.Diagnostics;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

using NationalInstruments.Restricted;

namespace NationalInstruments.DAQmx.Internal
{
    internal class DaqAsyncResult:IAsyncResult
    {
        internal DaqAsyncResult(bool synchronizeCallbacks, Task task, AsyncCallback callback, object asyncState)
        {
            m_task = task;
            m_callback = callback;
            m_asyncState = asyncState;
            ManualResetEvent tempRef_m_event = new ManualResetEvent(false);
            m_event = tempRef_m_event;
            task.RegisterAsyncWaitHandle(tempRef_m_event);
            m_exception = null;
            if (synchronizeCallbacks)
            {
                m_asyncOperation = AsyncOperationManager.CreateOperation(asyncState);
            }
            else
            {
                m_asyncOperation = null;
            }
        }

        internal void Wait()
        {
            m_event.WaitOne();
        }

        internal void AsyncOpDone()
        {
            // The event is set before the callback is dispatched, so a Wait made from inside the
            // callback returns at once.
            m_event.Set();
            m_task.UnregisterAsyncWaitHandle(m_event);
            if (m_callback != null)
            {
                CallbackManager callbackManager = m_task.CallbackManager;
                Debug.Assert(callbackManager != null);

                CallbackManager.InvokeAsyncCallbackAsync(m_asyncOperation, m_callback, this);
            }
            if (m_asyncOperation!=null)
            {
                m_asyncOperation.OperationCompleted();
            }
        }

        internal void AsyncOpDone(Exception exception)
        {
            // The exception is stored before completion, so anyone woken by the event sees it.
            m_exception = exception;
            AsyncOpDone();
        }

        internal void ThrowAsyncException()
        {
            if (m_exception != null) throw m_exception;
        }

        public virtual object AsyncState
        {
            get { return m_asyncState; }
        }

        public virtual WaitHandle AsyncWaitHandle
        {
            get { return m_event; }
        }

        public virtual bool CompletedSynchronously
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return false; }
        }

        public virtual bool IsCompleted
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_event.WaitOne(0, false); }
        }

        public virtual AsyncOperation AsyncOperation
        {
            get { return m_asyncOperation; }
        }

        private Task m_task;
        private AsyncCallback m_callback;
        private object m_asyncState;
        private ManualResetEvent m_event;
        private Exception m_exception;
        private AsyncOperation m_asyncOperation;
    }
}
