using System;
using NationalInstruments.Restricted.Core;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Class used to create a pool of memory.
    /// </summary>
    public static class PooledAllocator
    {
        #region Constants

        /// <summary>
        /// The default size of the pool.
        /// </summary>
        public static readonly int DefaultSize = 4;

        #endregion

        /// <summary>
        /// Creates a pool that can only be accessed from a single thread.
        /// </summary>
        /// <typeparam name="T">Type of object in the pool (must be able to be instantiated without paramters).</typeparam>
        /// <returns>
        /// The created pool.
        /// In DEBUG builds this is a pool which can only be accessed from a single thread.
        /// In RETAIL builds this is a synchronized pool which can be accessed from multiple threads.
        /// </returns>
        public static IPooledAllocator<T> CreateSingleThreadedPool<T>() where T : class, new()
        {
            // Uses DefaultSize, which is 4 unless changed, since it is a static readonly field
            // rather than a constant.
            return CreateSingleThreadedPool<T>(DefaultSize);
        }

        /// <summary>
        /// Creates a pool that can only be accessed from a single thread with the specified size.
        /// </summary>
        /// <typeparam name="T">Type of object in the pool (must be able to be instantiated without paramters).</typeparam>
        /// <param name="initialSize">The initial size of the pool.</param>
        /// <returns>
        /// The created pool.
        /// In DEBUG builds this is a pool which can only be accessed from a single thread.
        /// In RETAIL builds this is a synchronized pool which can be accessed from multiple threads.
        /// </returns>
        public static IPooledAllocator<T> CreateSingleThreadedPool<T>(int initialSize) where T : class, new()
        {
            // Every pooled item comes from the parameterless constructor, which the new()
            // constraint guarantees exists.
            return CreateSingleThreadedPool<T>(initialSize, delegate { return new T(); });
        }

        /// <summary>
        /// Creates a pool that can only be accessed from a single thread with the specified initial size and factory
        /// method.
        /// </summary>
        /// <typeparam name="T">Type of object in the pool.</typeparam>
        /// <param name="initialSize">The initial size of the pool.</param>
        /// <param name="factoryMethod">The factory method.</param>
        /// <returns>
        /// The created pool.
        /// In DEBUG builds this is a pool which can only be accessed from a single thread.
        /// In RETAIL builds this is a synchronized pool which can be accessed from multiple threads.
        /// </returns>
        public static IPooledAllocator<T> CreateSingleThreadedPool<T>(int initialSize, Func<T> factoryMethod) where T : class
        {
            // No free method is supplied, so returned items reach the pool without any cleanup
            // callback.
            return CreateSingleThreadedPool<T>(initialSize, factoryMethod, null);
        }

        /// <summary>
        /// Creates a pool that can only be accessed from a single thread with the specified initial size, factory
        /// method, and free method.
        /// </summary>
        /// <typeparam name="T">Type of object in the pool.</typeparam>
        /// <param name="initialSize">The initial size of the pool.</param>
        /// <param name="factoryMethod">The factory method.</param>
        /// <param name="freeMethod">The free method.</param>
        /// <returns>
        /// The created pool.
        /// In DEBUG builds this is a pool which can only be accessed from a single thread.
        /// In RETAIL builds this is a synchronized pool which can be accessed from multiple threads.
        /// </returns>
        public static IPooledAllocator<T> CreateSingleThreadedPool<T>(int initialSize, Func<T> factoryMethod, Action<T> freeMethod) where T : class
        {
            // Only exactly zero is special-cased; negative sizes go to the general branch
            // unchanged.
            if (initialSize == 0)
            {
                // A zero initial size still passes 2 as the second argument, so an empty pool has
                // nonzero room to grow rather than a limit of zero.
                return new CheckedSingleThreadedPool<T>(0, 2, factoryMethod, freeMethod);
            }
            // For any nonzero size the same value is used for both arguments; a size of 4 passes
            // (4, 4).
            return new CheckedSingleThreadedPool<T>(initialSize, initialSize, factoryMethod, freeMethod);
        }

        /// <summary>
        /// Creates a pool that can be accessed from multiple threads.
        /// </summary>
        /// <typeparam name="T">Type of object in the pool.</typeparam>
        /// <param name="initialSize">The initial size of the pool.</param>
        /// <param name="factoryMethod">The factory method.</param>
        /// <param name="freeMethod">The free method.</param>
        /// <returns>A synchronized pool which can be accessed from multiple threads.</returns>
        public static IPooledAllocator<T> CreateMultithreadedPool<T>(int initialSize, Func<T> factoryMethod, Action<T> freeMethod) where T : class
        {
            // Mirrors the single-threaded rule: zero becomes (0, 2) and any other size n becomes
            // (n, n).
            if (initialSize == 0)
            {
                return new MutexPool<T>(0, 2, factoryMethod, freeMethod);
            }
            // MutexPool synchronizes access, so this pool may be shared between threads, unlike
            // the checked single-threaded one.
            return new MutexPool<T>(initialSize, initialSize, factoryMethod, freeMethod);
        }
    }
}
