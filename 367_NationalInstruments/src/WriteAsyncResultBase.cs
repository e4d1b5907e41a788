/*
 * Serves as the base for asynchronous writes, adding only the abstract WrittenCount, which each
 * write result overrides with its blocking end call.
 */
using System;

using NationalInstruments.DAQmx;

internal abstract class WriteAsyncResultBase : TaskAsyncResult
{
    internal WriteAsyncResultBase(bool synchronizeCallbacks, Task task, AsyncCallback asyncCallback, object asyncState) : base(synchronizeCallbacks, task, asyncCallback, asyncState)
    {
    }

    internal abstract int WrittenCount();
}
