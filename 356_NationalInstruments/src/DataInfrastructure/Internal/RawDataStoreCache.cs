using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.DataInfrastructure.Primitives;

namespace NationalInstruments.DataInfrastructure.Internal
{
    /// <summary>
    /// Maintains a pool of <see cref="RawDataStore{TData}"/> allowing clients to share data
    /// storage. Within the context of DataInfrastructure, this means the DataStore can be shared
    /// by numeric waveforms that make references to the <see cref="RawDataStore{TData}"/>. Use of this class also
    /// allows the garbage collection of <see cref="RawDataStore{TData}"/> to be more broadly controlled.
    /// </summary>
    /// <remarks>
    /// All objects instantiated are disposed of via managed heap. See <see cref="RawDataStore"/>.
    /// </remarks>
    internal sealed class RawDataStoreCache
    {
        private readonly object m_lock = new object();

        private readonly Dictionary<int, HashSet<RawDataStoreToken>> m_availableTokens;
        private readonly Dictionary<int, HashSet<RawDataStoreToken>> m_allTokens;

        public RawDataStoreCache()
        {
            m_availableTokens = new Dictionary<int, HashSet<RawDataStoreToken>>();
            m_allTokens = new Dictionary<int, HashSet<RawDataStoreToken>>();
        }

        public RawDataStore<TData> GetDataStore<TData>(int size, Func<int, RawDataStore<TData>> factory)
        {
            lock (m_lock)
            {
                // Dead tokens are pruned first so the search below only sees stores that still
                // exist.
                CleanCache();
                IEnumerable<RawDataStoreToken> tokens = GetAvailableDataStoresForSize(size, typeof(TData));
                RawDataStore<TData> dataStore = null;
                foreach (RawDataStoreToken token in tokens)
                {
                    // The weak target can be collected between the IsAlive check and this call, so
                    // a null result means the search moves on to the next token.
                    RawDataStore<TData> tryDataStore = GetDataStore<TData>(token);
                    if (tryDataStore != null)
                    {
                        token.IncrementReferenceCount();
                        // Taking the token off both lists and adding it back puts it only in
                        // m_allTokens, since its count is no longer zero.
                        TryRemoveTokenFromAvailableCache(token);
                        AddTokenToCache(token);
                        dataStore = tryDataStore;
                        break;
                    }
                }

                if (dataStore == null)
                {
                    // The factory is called under the lock. AddReference creates a token whose
                    // count starts at 1.
                    RawDataStore<TData> newStore = factory(size);
                    AddReference(newStore);
                    dataStore = newStore;
                }
                return dataStore;
            }
        }

        public void AddReference<TData>(RawDataStore<TData> dataStore)
        {
            lock (m_lock)
            {
                // A store already tracked only gains a count; an untracked store gets a new token
                // starting at 1.
                IEnumerable<RawDataStoreToken> tokens = GetTokensForSize(dataStore.Size, typeof(TData));
                foreach (RawDataStoreToken token in tokens)
                {
                    RawDataStore<TData> tryDataStore = GetDataStore<TData>(token);
                    if (ReferenceEquals(tryDataStore, dataStore))
                    {
                        token.IncrementReferenceCount();
                        if (m_availableTokens.TryGetValue(token.Size, out HashSet<RawDataStoreToken> available))
                        {
                            available.Remove(token);
                        }
                        return;
                    }
                }
                RawDataStoreToken newToken = new RawDataStoreToken(dataStore);
                AddTokenToCache(newToken);
            }
        }

        public void RemoveReference<TData>([System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "dataStore", Justification = "This is a reference and so not necessary to dispose")]RawDataStore<TData> dataStore)
        {
            lock (m_lock)
            {
                IEnumerable<RawDataStoreToken> tokens = GetTokensForSize(dataStore.Size, typeof(TData));
                foreach (RawDataStoreToken token in tokens)
                {
                    RawDataStore<TData> tryDataStore = GetDataStore<TData>(token);
                    if (ReferenceEquals(tryDataStore, dataStore))
                    {
                        token.DecrementReferenceCount();
                        // A store whose count reaches zero becomes available for reuse but is
                        // still tracked, and it is dropped only once it has been collected.
                        if (token.IsUnreferenced)
                        {
                            TryAddTokenToAvailableCache(token);
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Locates the <see cref="RawDataStore{TData}"/> token for the provided <see cref="RawDataStore{TData}"/>
        /// </summary>
        /// <typeparam name="TData">The type of data within the given data store</typeparam>
        /// <param name="dataStore">An existing <see cref="RawDataStore{TData}"/></param>
        /// <returns>The token for the given <see cref="RawDataStore{TData}"/> regardless of reference count</returns>
        internal RawDataStoreToken FindToken<TData>(RawDataStore<TData> dataStore)
        {
            // Throws KeyNotFoundException when no token of this size was ever added. Like the
            // other lookups, it takes the lock.
            lock (m_lock)
            {
                HashSet<RawDataStoreToken> tokens = m_allTokens[dataStore.Size];
                IEnumerable<RawDataStoreToken> sameReference = tokens.Where(t =>
                        ReferenceEquals(dataStore, t.GetDataStore<TData>()));

                return sameReference.FirstOrDefault();
            }
        }

        /// <summary>
        /// Inserts the given token into the cache, regardless of reference count
        /// </summary>
        internal void InsertToken(RawDataStoreToken token)
        {
            AddTokenToCache(token);
        }

        private void AddTokenToCache(RawDataStoreToken newToken)
        {
            lock (m_lock)
            {
                int size = newToken.Size;

                if (!m_allTokens.ContainsKey(size))
                {
                    m_allTokens.Add(size, new HashSet<RawDataStoreToken>());
                }

                m_allTokens[size].Add(newToken);
                if (newToken.IsUnreferenced)
                {
                    TryAddTokenToAvailableCache(newToken);
                }
            }
        }

        private void TryAddTokenToAvailableCache(RawDataStoreToken token)
        {
            lock (m_lock)
            {
                // The count is checked again under the lock, so a token referenced again in the
                // meantime is not offered.
                if (!token.IsUnreferenced) return;
                int size = token.Size;
                if (!m_availableTokens.ContainsKey(size))
                    m_availableTokens[size] = new HashSet<RawDataStoreToken>();
                m_availableTokens[size].Add(token);
            }
        }

        /// <summary>
        /// Returns all live tokens that have the given size and data type.
        /// </summary>
        private IEnumerable<RawDataStoreToken> GetTokensForSize(int size, Type dataType)
        {
            return QueryTokenLookup(m_allTokens, size, dataType);
        }

        private IEnumerable<RawDataStoreToken> GetAvailableDataStoresForSize(int size, Type dataType)
        {
            return QueryTokenLookup(m_availableTokens, size, dataType);
        }

        /// <summary>
        /// This is an iterator, so the lock is taken when enumeration begins and released when
        /// enumeration ends, not when this call returns.
        /// </summary>
        private IEnumerable<RawDataStoreToken> QueryTokenLookup(Dictionary<int, HashSet<RawDataStoreToken>> lookup, int size, Type dataType)
        {
            lock (m_lock)
            {
                if (lookup.TryGetValue(size, out HashSet<RawDataStoreToken> hashSet))
                {
                    // Generic lambda expressions have quirks that cause issues on mono.  Use expression statement body
                    // for now.
                    foreach (RawDataStoreToken token in hashSet)
                    {
                        if (token.IsAlive && token.DataType == dataType)
                        {
                            yield return token;
                        }
                    }
                }
            }
        }

        private void CleanCache()
        {
            // Called with m_lock held by GetDataStore. Dead tokens leave both dictionaries, but
            // empty per-size sets remain.
            RawDataStoreToken[] badTokens = m_allTokens.Values.SelectMany(hash => hash).Where(token => !token.IsAlive).ToArray();

            foreach (RawDataStoreToken remove in badTokens)
            {
                TryRemoveTokenFromAvailableCache(remove);
            }
        }

        private void TryRemoveTokenFromAvailableCache(RawDataStoreToken token)
        {
            int size = token.Size;
            if (m_availableTokens.ContainsKey(size))
            {
                m_availableTokens[size].Remove(token);
            }
            if (m_allTokens.ContainsKey(size))
            {
                m_allTokens[size].Remove(token);
            }
        }

        private RawDataStore<TData> GetDataStore<TData>(RawDataStoreToken token)
        {
            RawDataStore<TData> dataStore = token.GetDataStore<TData>();
            return dataStore;
        }
    }
}
