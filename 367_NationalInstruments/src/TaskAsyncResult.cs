/*
 * Implements IAsyncResult for task reads and writes that run on the thread pool. Its manual-reset
 * event starts unsignalled and is registered with the Task. Complete sets and unregisters the
 * event, then invokes any callback; Fail stores the exception first, and Rethrow raises it on the
 * waiting thread.
 */
using System;
using System.Threading;
using System.ComponentModel;

using NationalInstruments.Restricted;
using NationalInstruments.DAQmx;

internal class TaskAsyncResult : IAsyncResult
{
    internal TaskAsyncResult(bool synchronizeCallbacks, Task task, AsyncCallback asyncCallback, object asyncState)
    {
        this.task = task;
        this.asyncCallback = asyncCallback;
        this.asyncState = asyncState;
        ManualResetEvent handle = new ManualResetEvent(false);
        waitHandle = handle;
        task.AddAsyncWaitHandle(handle);
        exception = null;
        // With synchronization on, the operation captures the constructing thread's
        // synchronization context so the callback can be posted back there; otherwise null is
        // passed on.
        if (synchronizeCallbacks)
            asyncOperation = AsyncOperationManager.CreateOperation(asyncState);
        else
            asyncOperation = null;
    }

    internal void WaitForCompletion()
    {
        waitHandle.WaitOne();
    }

    internal void Complete()
    {
        waitHandle.Set();
        task.RemoveAsyncWaitHandle(waitHandle);
        if (asyncCallback != null)
            CallbackManager.InvokeAsyncCallbackAsync(asyncOperation, asyncCallback, this);
    }

    internal void Fail(Exception e)
    {
        // Stored before Complete, so anyone woken by the handle or the callback finds it.
        exception = e;
        Complete();
    }

    internal void Rethrow()
    {
        Exception e = exception;
        if (e != null)
            throw e;
    }

    public virtual object AsyncState
    {
        get
        {
            return asyncState;
        }
    }

    public virtual WaitHandle AsyncWaitHandle
    {
        get
        {
            return waitHandle;
        }
    }

    public virtual bool CompletedSynchronously
    {
        get
        {
            return false;
        }
    }

    public virtual bool IsCompleted
    {
        get
        {
            // This is a zero-timeout poll, and it stays true once set because the event is
            // manual-reset.
            return waitHandle.WaitOne(0, false);
        }
    }

    public virtual AsyncOperation AsyncOperation
    {
        get
        {
            return asyncOperation;
        }
    }

    private Task task;
    private AsyncCallback asyncCallback;
    private object asyncState;
    private ManualResetEvent waitHandle;
    private Exception exception;
    private AsyncOperation asyncOperation;
}
