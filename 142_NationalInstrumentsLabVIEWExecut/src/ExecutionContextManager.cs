/*
 * Static entry points that route run, call and clump operations through a per-thread
 * ExecutionContext created on first use. A top-level run starts with PrepareForTopLevelRun. Calls
 * into a data context are bracketed by EnterCall and ExitCall, which track the thread's call stack
 * and hold the context's monitor. Clump waits combine a wait handle with the run's abort event and
 * throw AbortVIException once the run is aborting.
 */
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading;

namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    public static class ExecutionContextManager
    {
        /// <summary>
        /// ThreadStatic gives each thread its own context, so one thread's call stack and run are
        /// not visible to another.
        /// </summary>
        [ThreadStatic]
        static ExecutionContext _executionContext;

        public static IDataContext GetDataContextForRun()
        {
            ExecutionContext ex = GetCurrent();
            // Returns the top-level data context while a run is in progress. It throws
            // AbortVIException if the run context is aborting, and otherwise returns null.
            if (ex.DoingRun)
            {
                return ex.RunContext.TopLevelDataContext;
            }
            else if (ex.RunContext != null && ex.RunContext.Aborting)
            {
                throw new AbortVIException();
            }
            else
            {
                return null;
            }
        }

        public static bool DoingRun()
        {
            ExecutionContext ex = GetCurrent();
            return ex.DoingRun;
        }

        public static bool EnterCall(IDataContext dataContext)
        {
            ExecutionContext ex = GetCurrent();
            IList<IDataContext> callStack = ex.GetCallStack();
            // A data context already on this thread's call stack means re-entry, which is rejected
            // before the monitor is taken.
            IDataContext containsDC = ListHelper.Find(callStack, x => x == dataContext);

            if (containsDC != null)
            {
                throw new ExecutionException("Attempted recursive call to non-reentrant VI");
            }

            ex.PushCall(dataContext);
            // Monitor.Enter serialises calls from different threads. Because monitors are
            // re-entrant, the call-stack check above is what stops recursion on the same thread.
            Monitor.Enter(dataContext);
            return true;
        }

        public static void ExitCall(IDataContext dataContext)
        {
            // Must pair with a successful EnterCall on the same thread, since Monitor.Exit throws
            // if this thread doesn't hold the lock. The field is used directly, relying on
            // EnterCall having created it.
            Monitor.Exit(dataContext);
            _executionContext.PopCall(dataContext);
        }
        
        internal static ExecutionContext GetCurrent()
        {
            if (_executionContext == null)
            {
                _executionContext = new ExecutionContext();
            }
            return _executionContext;
        }

        internal static void ClearCurrent()
        {
            if (_executionContext != null)
            {
                _executionContext.Clear();
            }
        }

        public static IDataContext PrepareForTopLevelRun(RunContext runContext)
        {
            ExecutionContext ex = GetCurrent();
            return ex.InitRun(runContext);
        }

        public static RunContext GetCurrentRunContext()
        {
            var ex = GetCurrent();
            return ex.RunContext;
        }

        public static IDataContext[] GetCallStack()
        {
           ExecutionContext ex = GetCurrent();
           return ex.GetCallStack();
        }

        public static void WaitForClump(System.Threading.WaitHandle handle)
        {
            // Requires a current run context. It returns when either the clump's handle or the
            // abort event is signalled, then checks for an abort so the caller unwinds instead of
            // continuing.
            WaitHandle.WaitAny(new WaitHandle[] { handle, GetCurrentRunContext().AbortEvent });

            if (GetCurrentRunContext().Aborting)
            {
                throw new AbortVIException();
            }
        }

        public static void StartGlob(GlobCallback callback, IDataContext context)
        {
            ExecutionThreadPool.Spawn(callback, context);
        }

        public static void SignalClump(System.Threading.WaitHandle handle)
        {
            ((ManualResetEvent)handle).Set();
        }

        /// <summary>
        /// SignalClump and ResetWaitHandle cast handles back to ManualResetEvent, so they accept
        /// only handles created here. A set event stays signalled until it is reset.
        /// </summary>
        public static System.Threading.WaitHandle AllocateWaitHandle()
        {
            return new System.Threading.ManualResetEvent(false);
        }

        public static void ResetWaitHandle(System.Threading.WaitHandle waitHandle)
        {
            ((ManualResetEvent)waitHandle).Reset();
        }
    }
}
