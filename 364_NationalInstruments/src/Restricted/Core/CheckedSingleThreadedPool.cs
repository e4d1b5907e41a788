/*
 * Adds a misuse check to SingleThreadedPool by having each Allocate and Free claim
 * _managedThreadId for the calling thread with an atomic compare-exchange, run the base operation,
 * then give the claim back. A second thread entering while a call is in progress finds another ID
 * in Acquire and gets an InvalidOperationException. The claim lasts only for one call, so
 * different threads may use the pool one after another and only overlapping calls are rejected.
 */
using System;
using System.Globalization;
using System.Threading;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Core
{
    internal class CheckedSingleThreadedPool<T> : SingleThreadedPool<T> where T : class
    {
        /// <summary>
        /// int.MinValue means no call is in progress; any other value is the ID of the thread
        /// currently inside Allocate or Free.
        /// </summary>
        private int _managedThreadId = int.MinValue;

        public CheckedSingleThreadedPool(
            int initialSize,
            int growBy,
            Func<T> factoryMethod)
            : base(initialSize, growBy, factoryMethod)
        {
        }

        public CheckedSingleThreadedPool(
            int initialSize,
            int growBy,
            Func<T> factoryMethod,
            Action<T> freeMethod)
            : base(initialSize, growBy, factoryMethod, freeMethod)
        {
        }

        private void Acquire()
        {
            int oldManagedThreadId = Interlocked.CompareExchange(
                ref _managedThreadId,
                Thread.CurrentThread.ManagedThreadId,
                int.MinValue);

            // A call that re-enters the pool on the same thread, for example from the factory or
            // free delegate, also lands here, because the slot holds that thread's own ID rather
            // than int.MinValue.
            if (oldManagedThreadId != int.MinValue)
            {
                throw new InvalidOperationException(string.Format(
                    CultureInfo.InvariantCulture,
                    "Single-threaded object pool is locked to thread ID {0}.  Illegally accessed by thread ID {1}.",
                    oldManagedThreadId,
                    Thread.CurrentThread.ManagedThreadId));
            }
        }

        private void Release()
        {
            int managedThreadId = Thread.CurrentThread.ManagedThreadId;
            int oldManagedThreadId = Interlocked.CompareExchange(
                ref _managedThreadId,
                int.MinValue,
                managedThreadId);

            if (oldManagedThreadId != managedThreadId)
            {
                throw new InvalidOperationException(string.Format(
                    CultureInfo.InvariantCulture,
                    "Single-threaded object pool is locked to thread ID {0}.  Illegally accessed by thread ID {1}.",
                    oldManagedThreadId,
                    managedThreadId));
            }
        }

        public override IPooledObject<T> Allocate()
        {
            // Acquire sits outside the try so that a rejected caller does not run Release and wipe
            // out the claim of the thread that holds it.
            Acquire();
            try
            {
                return base.Allocate();
            }
            finally
            {
                Release();
            }
        }

        public override void Free(IPooledObject<T> objectWrapper)
        {
            Acquire();
            try
            {
                base.Free(objectWrapper);
            }
            finally
            {
                Release();
            }
        }
    }
}
