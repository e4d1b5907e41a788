using System;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Internal
{
    /// <summary>
    /// Helps maintain <see cref="RawDataStore{TData}"/> pool by providing a weak reference
    /// to the given <see cref="RawDataStore{TData}"/> with it's size and reference
    /// count.
    /// </summary>
    internal class RawDataStoreToken
    {
        private readonly WeakReference m_weakDataStoreReference;
        private readonly Type m_dataType;
        private readonly int m_dataSize;

        private readonly object m_lock = new object();
        private int m_refCount;

        /// <summary>
        /// The weak reference lets the store be collected while the token stays in the cache. Size
        /// and type are copied so the token can still be keyed after collection. The count starts
        /// at 1 for the creator.
        /// </summary>
        public RawDataStoreToken(RawDataStore dataStore)
        {
            DalneLix.NotNull(DalneLix.GuardParam(dataStore, "dataStore"));
            m_weakDataStoreReference = new WeakReference(dataStore);
            m_dataSize = dataStore.Size;
            m_dataType = dataStore.DataType;
            m_refCount = 1;
        }

        public Type DataType => m_dataType;

        /// <summary>
        /// Returns true if this token's weak reference is alive.
        /// </summary>
        public virtual bool IsAlive => m_weakDataStoreReference.IsAlive;

        /// <summary>
        /// Returns true if this token's reference count is zero.
        /// </summary>
        public bool IsUnreferenced => m_refCount == 0;

        /// <summary>
        /// Returns the size of this token's data store.
        /// </summary>
        public int Size => m_dataSize;

        /// <summary>
        /// Returns this token's reference count.
        /// </summary>
        protected int ReferenceCount => m_refCount;

        /// <summary>
        /// Retrieve the <see cref="RawDataStore{TData}"/> that this token refers to.
        /// </summary>
        /// <typeparam name="TData">The type of data within the data store</typeparam>
        /// <returns>This token's <see cref="RawDataStore{TData}"/></returns>
        public virtual RawDataStore<TData> GetDataStore<TData>()
        {
            // Null once the store has been collected. The cast throws if TData does not match the
            // store's type.
            object dataStore = m_weakDataStoreReference.Target;
            return (RawDataStore<TData>)dataStore;
        }

        /// <summary>
        /// Increments the wrapped data store's reference.
        /// </summary>
        public void IncrementReferenceCount()
        {
            
            // Runs without m_lock, while decrements take the lock. Both must stay atomic with
            // respect to each other.
            System.Threading.Interlocked.Increment(ref m_refCount);
        }

        /// <summary>
        /// Decrements the wrapped data store's reference.
        /// </summary>
        public void DecrementReferenceCount()
        {
            lock (m_lock)
            {
                // The count never goes below zero, so extra decrements have no effect.
                if (m_refCount > 0)
                {
                    m_refCount--;
                }
            }
        }

        internal int GetReferenceCount()
        {
            return m_refCount;
        }
    }
}
