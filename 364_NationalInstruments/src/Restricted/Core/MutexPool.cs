/*
 * Serializes the base pool's Allocate and Free by taking a monitor lock on the pool instance
 * around each call, so the free list is never changed by two threads at once.
 */
using System;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Core
{
    /// <summary>
    /// A simple pool of objects, backed by a free-list.
    /// </summary>
    internal class MutexPool<T> : SingleThreadedPool<T> where T : class
    {
        public MutexPool(int initialSize, int growBy, Func<T> factoryMethod)
            : base(initialSize, growBy, factoryMethod)
        {
        }

        public MutexPool(int initialSize, int growBy, Func<T> factoryMethod, Action<T> freeMethod)
            : base(initialSize, growBy, factoryMethod, freeMethod)
        {
        }

        public override IPooledObject<T> Allocate()
        {
            // Growth calls the factory delegate, and Free calls the free delegate, while this lock
            // is held.
            lock (this)
            {
                return base.Allocate();
            }
        }

        public override void Free(IPooledObject<T> objectWrapper)
        {
            lock (this)
            {
                base.Free(objectWrapper);
            }
        }
    }
}
