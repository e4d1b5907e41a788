using System;
using System.Collections.Generic;
using System.Threading;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;

namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    /// <summary>
    /// ExecutionThreadPool is a ExecutionManager
    /// The main execution framework thread pool. Can be used to process work on
    /// its own threads (not attached to a specific application context).
    /// </summary>
    public static class ExecutionThreadPool
    {
        #region Thread Static Execution Threads

        /// <summary>
        /// One pooled worker. A non-null _callback means the worker is reserved, and workers are
        /// claimed by atomically setting it from null.
        /// </summary>
        private class ExecutionThread
        {
            GlobCallback _callback; //The callback - if valid, this thread is in use
            IDataContext _context;  //The initial data context
            Stack<IDataContext> _stack; //The call stack to set up
            RunContext _runContext; //The run context to set up
            ExecutionThread _parentThread;  //The parent thread to put ourself back into

            Thread _thread;     //The actual .NET thread if not a reclaimed thread. It will be created on first use.
            AutoResetEvent _event;  //The event to wait on between executions

            //Using a caching subroutine call model, the LabVIEW runtime will recurse the VI dependancy tree and call each
            //subVI - all optimal for the invididual routines, but creating a stack overflow situation if the tree is too big.
            //Solution - instead of giving each thread a single subroutine, we give each thread NxM cached subroutines - controlling
            //the heap usage via other mechanisms.
            private ExecutionThread[] _myCache = new ExecutionThread[ThreadCacheSize];

            //Thread static field - each thread has its own instance of this property
            [ThreadStatic]
            private static ExecutionThread _thisThread = null;

            //Private construction
            private ExecutionThread()
            {
            }

            /// <summary>
            /// This function returns an ExecutionThread instance for the current thread - for
            /// re-entrant cache invalidation.
            /// </summary>
            /// <returns>This Thread's ExecutionThread instance, </returns>
            public static ExecutionThread GetThisThread()
            {
                if (_thisThread != null)
                    return _thisThread;

                ExecutionThread et = new ExecutionThread();
                et._thread = Thread.CurrentThread;
                et._callback = new GlobCallback(AdoptedThreadCallback);
                _thisThread = et;
                return et;
            }

            /// <summary>
            /// The new worker is registered at once with its callback set, so other callers cannot
            /// steal it before it is triggered.
            /// </summary>
            public static ExecutionThread AllocateNewThread(GlobCallback callback)
            {
                ExecutionThread et = new ExecutionThread();
                et._event = new AutoResetEvent(false);
                et._callback = callback;
                RegisterThread(et);
                return et;
            }

            public ExecutionThread GetThreadFromOwnCache(GlobCallback callback)
            {
                for (int i = 0; i < _myCache.Length; i++)
                {
                    ExecutionThread et = _myCache[i];
                    if (et != null)
                    {
                        // The slot is cleared before the claim, so an entry that fails the claim
                        // is dropped from the cache and not retried.
                        _myCache[i] = null;
                        if (Interlocked.CompareExchange(ref et._callback, callback, null) == null)
                        {
                            return et;
                        }
                    }
                }
                return null;
            }

            public bool TrySteal(GlobCallback callback)
            {
                // Interlocked.CompareExchange atomically compares _callback to null, and then only if _callback is indeed null,
                //   sets it to callback - it then returns _callback in the state it was found - so if match was found, and callback
                //   (the parameter value) has been stored in _callback, it will return null. Otherwise it will return some other callback.
                //   Note that the comparison, exchange, (and readback) are all done atomically.
                if (_callback == null && Interlocked.CompareExchange(ref _callback, callback, null) == null)
                    return true;
                return false;
            }

            public void Trigger(IDataContext context, Stack<IDataContext> stack, RunContext runContext, ExecutionThread parentThread)
            {
                // All inputs are stored before the thread starts or the event is set, so the
                // worker sees them when it wakes.
                _context = context;
                _stack = stack;
                _runContext = runContext;
                _parentThread = parentThread;

                // The first trigger starts the OS thread, and later triggers wake the waiting
                // thread instead.
                if (_thread == null)
                {
                    _thread = new Thread(ThreadProc);
                    _thread.IsBackground = true;
                    _thread.Start();
                }
                else
                {
                    _event.Set();   // Wake the thread waiting for a callback
                }
            }

            public bool StopThread()
            {
                // Only an idle worker can be stopped; busy workers return false and keep running.
                if (Interlocked.CompareExchange(ref _callback, new GlobCallback(StopCallback), null) == null)
                {
                    Trigger(null, new Stack<IDataContext>(), null, null);
                    return true;
                }
                return false;
            }

            public void StopReservedThread()
            {
                // Sets the stop callback without waking the thread; it runs when next triggered.
                _callback = new GlobCallback(StopCallback);
            }

            private void ThreadProc()
            {
                // Registers this worker as the current thread's entry, so spawns from inside a
                // callback use its cache.
                _thisThread = this;

                do
                {
                    ExecutionContext execContext = ExecutionContextManager.GetCurrent();

                    try
                    {
                        execContext.InitNestedCall(_stack, _runContext);
                        _callback(_context);
                    }
                    catch (Exception e)
                    {
                        // Errors go to the run context when the callback ran with one.
                        if (execContext.RunContext != null)
                            execContext.RunContext.Abort(e);
                    }
                    finally
                    {
                        // The stack is cleared after each callback, so nothing from one callback
                        // leaks into the next.
                        execContext.Clear();
                    }
                    WaitForCallback();
                } while (_callback != new GlobCallback(StopCallback));  //While stop has not been signaled

                ExecutionThreadPool.UnregisterThread(this);

                _event.Dispose();   //Clean up kernel objects
            }

            private void WaitForCallback()
            {
                // Important to clear callback before approach the thread, otherwise double/triple entry can occur with fastest caller
                _callback = null;

                // First put this thread in its parent's cache - always approximate the current call stack. 
                PutSelfInParentsCache();

                // Wait for a callback	
                _event.WaitOne();
            }

            private bool PutSelfInParentsCache()
            {
                if (_parentThread != null)
                {
                    for (int i = 0; i < _parentThread._myCache.Length; i++)
                    {
                        // Takes the first empty slot atomically; when the cache is full the worker
                        // is reachable only through the global list.
                        if (Interlocked.CompareExchange(ref _parentThread._myCache[i], this, null) == null)
                            return true;
                    }
                }
                return false;
            }

            private static void StopCallback(IDataContext context)
            {
                throw new NotImplementedException();
            }

            private static void AdoptedThreadCallback(IDataContext context)
            {
                throw new NotImplementedException();
            }

        }

        #endregion
        /// <summary>
        /// At least ThreadCacheSize workers, or two per processor when that is more, are started up
        /// front; with four processors that is 8.
        /// </summary>
        static readonly int _initialThreadCount = Math.Max(ThreadCacheSize, Environment.ProcessorCount * 2);
        const int ThreadCacheSize = 8;      //Taken from experimentation on BuildVersionInfo_32x.vi - lowest heap size
        /// <summary>
        /// Copy-on-write array: readers take a snapshot without locking, and writers replace the
        /// whole array under the lock.
        /// </summary>
        static volatile ExecutionThread[] _allThreads = new ExecutionThread[0];
        static readonly object _allThreadsLock = new object();
        [ThreadStatic]
        static int _lastStolenThread = 0;

        static ExecutionThreadPool()
        {
            for (int i = 0; i < _initialThreadCount; i++)
            {
                ExecutionThread et = ExecutionThread.AllocateNewThread(new GlobCallback(x => { }));
                // Each startup worker runs an empty callback once, then waits idle for real work.
                et.Trigger(null, new Stack<IDataContext>(), null, null);
            }
        }

        internal static int NumberOfThreads
        {
            get { return _allThreads.Length; }
        }
        /// <summary>
        /// Spawn a new thread callback - this is basically a "reserve" operation, wherever the callback
        /// function runs, it will run with the data context provided
        /// </summary>
        /// <param name="callback"></param>
        /// <param name="context"></param>
        public static void Spawn(GlobCallback callback, IDataContext context)
        {
            // The caller's call stack is duplicated so the new worker's nested calls chain back to
            // this caller.
            ExecutionContext execContext = ExecutionContextManager.GetCurrent();

            ExecutionThread currentThread = ExecutionThread.GetThisThread();
            // The caller's own cache is tried first, then any idle worker, and a new worker is
            // made only when none can be claimed.
            ExecutionThread thread = currentThread.GetThreadFromOwnCache(callback);
            if (thread == null)
                thread = GetAnyThread(callback);
            thread.Trigger(context, execContext.DuplicateCallStack(), execContext.RunContext, currentThread);
        }

        [System.Diagnostics.Conditional("DEBUG")]
        public static void DumpSummary()
        {
        }

        /// <summary>
        /// Allow .NET to clean up the ExecutionThread managed objects causing the CLR to collect the lightweight .NET threads
        /// </summary>
        /// <returns></returns>
        public static int PurgeThreads()
        {
            int count = 0;
            // Iterates a snapshot; stopped workers remove themselves from the list when their
            // threads finish.
            foreach (ExecutionThread et in _allThreads)
            {
                if (et.StopThread())
                    ++count;
            }
            return count;
        }

        /// <summary>
        /// INTERNAL - get any thread to satisfy a new callback request
        /// </summary>
        /// <param name="callback"></param>
        /// <returns></returns>
        private static ExecutionThread GetAnyThread(GlobCallback callback)
        {
            ExecutionThread[] currentThreads = _allThreads;
            int nThreads = currentThreads.Length;
            int index = _lastStolenThread;
            for (int i = 0; i < nThreads; i++)
            {
                // The search starts just after the last worker claimed and wraps around, trying
                // each worker once.
                if (++index >= nThreads)
                    index = 0;
                ExecutionThread et = currentThreads[index];
                if (et.TrySteal(callback))
                {
                    _lastStolenThread = index;
                    return et;
                }
            }
            return ExecutionThread.AllocateNewThread(callback);
        }

        /// <summary>
        /// INTERNAL - register a new thread
        /// </summary>
        /// <param name="threadToRegister"></param>
        private static void RegisterThread(ExecutionThread threadToRegister)
        {
            // Every writer takes the same lock object, which never changes.
            lock (_allThreadsLock)
            {
                ExecutionThread[] currentThreads = _allThreads;
                int length = currentThreads.Length;

                ExecutionThread[] copiedThreads = new ExecutionThread[length + 1];
                currentThreads.CopyTo(copiedThreads, 0);
                copiedThreads[length] = threadToRegister;
                _allThreads = copiedThreads;
            }
        }

        private static void UnregisterThread(ExecutionThread threadToUnregister)
        {
            lock (_allThreadsLock)
            {
                ExecutionThread[] currentThreads = _allThreads;
                // Assumes the worker is in the list; the new array is one shorter, so with the
                // worker missing the copy overruns.
                ExecutionThread[] shrunkThreads = new ExecutionThread[currentThreads.Length - 1];
                int index = 0;
                foreach (ExecutionThread et in currentThreads)
                {
                    if (et != threadToUnregister)
                        shrunkThreads[index++] = et;
                }
                _allThreads = shrunkThreads;
            }
        }
    }
}
