/*
 * Hands out array-backed data stores and recycles the arrays of large value-type stores. A request
 * by size first asks the nested cache for a released array of exactly that size and element type,
 * and allocates a new array only when none is found. A request with samples first turns them into
 * a collection, returns the shared empty store for zero samples, and otherwise fills a store sized
 * to the sample count. Stores report reference changes through AddReference and RemoveReference.
 * When a store's count drops to zero, its token goes into the cache, which holds the store only
 * weakly, so the garbage collector may still reclaim the array before it is reused.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Threading;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;
using IEnumerator = System.Collections.IEnumerator;

namespace NationalInstruments.DataInfrastructure.Primitives
{
    /// <summary>
    /// An <see cref="RawBufferPool"/> that creates array buffers.
    /// </summary>
    public class ArrayBufferPool : AllocatingBufferPool
    {
        /// <summary>
        /// Category shared by every log call in this file, including those in the nested cache.
        /// </summary>
        internal const string LogCategory = "Array Buffer Pool";

        /// <summary>
        /// One cache per pool instance, shared by all element types; entries are kept apart inside
        /// it by size bucket and element type.
        /// </summary>
        private readonly ArrayDataStoreCache m_caches = new ArrayDataStoreCache();

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrayBufferPool"/> class.
        /// </summary>
        public ArrayBufferPool()
        {
        }

        /// <inheritdoc/>
        protected override RawDataStore<TData> GetRawDataStoreCore<TData>(int size)
        {
            // Yields a recycled store only on an exact size and type match, otherwise a freshly
            // allocated one.
            var dataStore = m_caches.GetDataStore<TData>(this, size);
            return dataStore;
        }
        
        /// <inheritdoc/>
        protected override RawDataStore<TData> GetRawDataStoreCore<TData>(IEnumerable<TData> samples)
        {
            Log.Verbose(LogCategory, "Retrieving {0} data store for {1} samples.", typeof(TData), samples);
            // Materializes the samples once, so the count used for sizing and the items copied
            // come from the same collection; a null sequence makes ToList throw
            // ArgumentNullException.
            var sampleCollection = ToCollection(samples);
            // Zero samples allocate nothing and get the shared empty store.
            if (sampleCollection.Count == 0) return EmptyDataStore<TData>.Instance;
            // The store is sized to the exact sample count, e.g. 5000 samples ask the cache for a
            // 5000-element store.
            var dataStore = m_caches.GetDataStore<TData>(this, sampleCollection.Count);
            Log.Verbose(LogCategory, "Copying {0} samples from {1} to data store of size {2:N0}.", typeof(TData), samples, dataStore.Size);
            dataStore.CopyFrom(sampleCollection);
            return dataStore;
        }
        
        /// <summary>
        /// Adds a reference to a data store if appropriate.
        /// </summary>
        internal virtual void AddReference<TData>(ArrayDataStore<TData> dataStore)
        {
            // Static on the cache side because incrementing touches only the store's token, not
            // the cache dictionary.
            ArrayDataStoreCache.AddReference(dataStore);
        }

        /// <summary>
        /// Removes a reference to a data store if appropriate.
        /// </summary>
        internal virtual void RemoveReference<TData>(ArrayDataStore<TData> dataStore)
        {
            // Goes through this pool's cache because the last release hands the store's token back
            // to that cache.
            m_caches.RemoveReference(dataStore);
        }

        /// <summary>
        /// Passes recognised collections through unchanged and copies anything else into a List,
        /// e.g. an int[] is used as is while a LINQ iterator or a HashSet&lt;int&gt; is copied.
        /// </summary>
        private static ICollection<TData> ToCollection<TData>(IEnumerable<TData> samples)
        {
            var collection = samples as ICollection<TData>;
            if (collection == null || !IsKnownCollection(collection))
            {
                ICollection<TData> list = samples.ToList();
                return list;
            }
            return collection;
        }

        private static bool IsKnownCollection<TData>(ICollection<TData> collection)
        {
            object instance = collection;
            // Arrays of the element type are always accepted without any further type checks.
            if (instance is TData[])
            {
                return true;
            }
            // The concrete type's defining assembly decides which of the two remaining rules
            // applies.
            Type collectionType = ConversionUtility.GetType(collection);
            Assembly assembly = collectionType.GetTypeInfo().Assembly;
            if (assembly.Equals(typeof(object).GetTypeInfo().Assembly))
            {
                // For core library types only these five collection kinds are accepted; any other
                // core collection is copied.
                return instance is List<TData> || instance is Collection<TData> || instance is Stack<TData> || instance is Queue<TData> || instance is ArraySegment<TData>;
            }
            // Types from this pool's own assembly are accepted, except DigitalSample, which is
            // copied like an unknown collection.
            return assembly.Equals(typeof(ArrayBufferPool).GetTypeInfo().Assembly) && collectionType != typeof(DigitalSample);
        }

        /// <summary>
        /// Pools released array stores by element type and exact size, holding them only through
        /// weak references.
        /// </summary>
        private sealed class ArrayDataStoreCache
        {
            #region Data

            /// <summary>
            /// Stores smaller than this, or of reference types, are never counted or cached; the
            /// value is also the width of a size bucket.
            /// </summary>
            private const int MinCachedSize = 1024;

            //Key is size/DataType
            private readonly NIConcurrentDictionary<KeyValuePair<int, Type>, SortedSet<CacheEntry>> m_cache =
                new NIConcurrentDictionary<KeyValuePair<int, Type>, SortedSet<CacheEntry>>();
            
            #endregion

            #region Methods

            /// <summary>
            /// Creates or retrieves the appropriate cache for the given array.
            /// </summary>
            /// <param name="bufferPool">The buffer pool, which may be used if creating a new array.</param>
            public ArrayDataStore<TData> GetDataStore<TData>(ArrayBufferPool bufferPool, int size)
            {
                Type dataType = typeof (TData);
                Log.Verbose(LogCategory, "Retrieving {0} data store of size {1:N0}.", dataType, size);
                // ReSharper disable once RedundantNameQualifier
                var cachedStore = DalneLix.AssertTypeOrNull<ArrayDataStore<TData>>(GetArrayFromCache(size, dataType));
                // A cache miss falls through to allocating a new array.
                return cachedStore  ?? NewArrayDataStore<TData>(bufferPool, size);
            }

            public static void AddReference<TData>(ArrayDataStore<TData> dataStore)
            {
                // Small or reference-type stores skip counting entirely, e.g. an int[512] or a
                // string[4096].
                if (!CouldBeCached(dataStore.Size, typeof (TData))) return;
                // A store seen for the first time gets a token whose count starts at 1, so its
                // first AddReference leaves the count at 2.
                var token = Token.Get(dataStore);
                Log.Verbose(LogCategory, "Adding reference to {0} data store of size {1:N0} with count {2}.", token.DataType, token.Size, token.BufferReferenceCount);
                Interlocked.Increment(ref token.BufferReferenceCount);
            }

            public void RemoveReference<TData>(ArrayDataStore<TData> dataStore)
            {
                if (!CouldBeCached(dataStore.Size, typeof(TData)))
                    return;

                var token = Token.Get(dataStore);
                Log.Verbose(LogCategory, "Removing reference from {0} data store of size {1:N0} with count {2}.", token.DataType, token.Size, token.BufferReferenceCount);
                // Interlocked decrement means only one of several concurrent releasers observes
                // zero and caches the store.
                if (Interlocked.Decrement(ref token.BufferReferenceCount) == 0)
                {
                    AddToCache(token);
                }
            }

            private static bool CouldBeCached(int size, Type dataType)
            {
                return size >= MinCachedSize && dataType.GetTypeInfo().IsValueType;
            }

            private static KeyValuePair<int, Type> SizeToCacheKey(int size, Type dataType)
            {
                // Integer division groups sizes into buckets, e.g. 1500 gives bucket 1 while 2048
                // and 3071 both give bucket 2; exact-size matching happens later within the
                // bucket.
                int buckselPos = size / MinCachedSize;
                var key = new KeyValuePair<int, Type>(buckselPos, dataType);
                return key;
            }
            
            private RawDataStore GetArrayFromCache(int size, Type dataType)
            {
                if (!CouldBeCached(size, dataType)) return null;
                
                Log.Verbose(LogCategory, "Searching cache for {0} data store of size {1:N0}.", dataType, size);
                RawDataStore dataStore = null;
                int expiredCount = 0;
                var bucket = SizeToCacheKey(size, dataType);
                // The bucket set is created even on a first miss, so later AddToCache calls and
                // searches lock the same instance.
                var cache = m_cache.GetOrAdd(bucket, _ =>
                    new SortedSet<CacheEntry>(CacheEntryComparer.Instance));
                // SortedSet is not thread-safe; AddToCache locks the same set object, so adds and
                // searches on a bucket are serialized.
                lock (cache)
                {
                    var minSearch = CacheEntry.SearchSize(size);
                    var maxSearch = CacheEntry.SearchSize(size + 1);
                    // Because a size probe sorts before every token of equal size, this view holds
                    // exactly the entries of this size, e.g. for 2048 everything from probe 2048
                    // up to probe 2049.
                    var viewBetween = cache.GetViewBetween(minSearch, maxSearch);
                    while (viewBetween.Count > 0)
                    {
                        // Min is the lowest sequence number, i.e. the oldest cached token of this
                        // size.
                        var min = viewBetween.Min;
                        // Entries are removed whether alive or not, so collected stores are
                        // dropped from the cache as the search passes them.
                        viewBetween.Remove(min);
                        if (min.Token.TryReferenceDataStore(out dataStore))
                        {
                            break;
                        }
                        expiredCount++;
                    }
                }
                if (expiredCount > 0)
                {
                    Log.Verbose(LogCategory, "Removed {0} expired {1} data store{2} from cache.", expiredCount, dataType, Log.Plural(expiredCount, "s"));
                }
                if (dataStore != null)
                {
                    Log.Info(LogCategory, "Found cached {0} data store of size {1:N0}.", dataType, size);
                }
                return dataStore;
            }

            private void AddToCache(Token token)
            {
                Log.Info(LogCategory, "Caching {0} data store of size {1:N0}.", token.DataType, token.Size);
                // The count restarts at zero so that TryReferenceDataStore's increment gives the
                // reused store a count of 1.
                token.BufferReferenceCount = 0;
                var entry = CacheEntry.ForToken(token);
                var bucket = SizeToCacheKey(token.Size, token.DataType);
                var cache = m_cache.GetOrAdd(bucket, _ =>
                        new SortedSet<CacheEntry>(CacheEntryComparer.Instance));
                lock (cache)
                {
                    cache.Add(entry);
                }
            }

            private static ArrayDataStore<TData> NewArrayDataStore<TData>(ArrayBufferPool bufferPool, int size)
            {
                Log.Info(LogCategory, "Allocating {0} data store of size {1:N0}.", typeof (TData), size);
                // A new array holds default values for its element type.
                var array = new TData[size];
                return new ArrayDataStore<TData>(bufferPool, array);
            }

            #endregion

            /// <summary>
            /// Bookkeeping attached to one data store: its reference count, its ordering key in the
            /// cache and a weak link back to it.
            /// </summary>
            private sealed class Token
            {
                /// <summary>
                /// Shared by all tokens and bumped atomically, so every token gets a distinct,
                /// increasing number and no two entries of the same size compare equal.
                /// </summary>
                private static long s_sequenceNumber;
                /// <summary>
                /// Weak so that a cached entry does not keep its store or array alive.
                /// </summary>
                private readonly WeakReference m_dataStore;
                
                /// <summary>
                /// Used to retrieve the oldest uncached array in the pool.
                /// </summary>
                public readonly long SequenceNumber;
                public readonly Type DataType;
                public readonly int Size;
                /// <summary>
                /// A public field rather than a property so Interlocked calls can take it by ref.
                /// </summary>
                public int BufferReferenceCount;

                private Token(RawDataStore dataStore)
                {
                    m_dataStore = new WeakReference(dataStore);
                    DataType = dataStore.DataType;
                    Size = dataStore.Size;
                    BufferReferenceCount = 1;
                    SequenceNumber = Interlocked.Increment(ref s_sequenceNumber);
                }

                public static Token Get<TData>(ArrayDataStore<TData> dataStore)
                {
                    // ReSharper disable once RedundantNameQualifier
                    var token = DalneLix.AssertTypeOrNull<Token>(dataStore.Token);
                    if (token == null)
                    {
                        token = new Token(dataStore);
                        // Saved on the store so later reference changes reuse this same count.
                        dataStore.Token = token;
                    }
                    return token;
                }

                /// <summary>
                /// The count is incremented before the weak target is read and stays incremented
                /// even when the target has been collected.
                /// </summary>
                public bool TryReferenceDataStore(out RawDataStore dataStore)
                {
                    //The two interlocked operations are not thread safe together. 
                    //However, the worst case is that the array will be freed.
                    //Ideally the returned array will not have been collected, but it will to be safe.
                    Interlocked.Increment(ref BufferReferenceCount);
                    // ReSharper disable once RedundantNameQualifier
                    dataStore = DalneLix.AssertTypeOrNull<RawDataStore>(m_dataStore.Target);
                    return dataStore != null;
                }
            }
            
            /// <summary>
            /// A bucket entry; a null Token marks a size-only probe used to bound range searches.
            /// </summary>
            private struct CacheEntry
            {
                public readonly int Size;
                public readonly Token Token;
                public bool IsSizeSearchEntry { get { return Token == null; } }

                private CacheEntry(int size, Token token)
                {
                    Size = size;
                    Token = token;
                }

                public static CacheEntry SearchSize(int size)
                {
                    return new CacheEntry(size, null);
                }
                
                public static CacheEntry ForToken(Token token)
                {
                    return new CacheEntry(token.Size, token);
                }
            }

            private sealed class CacheEntryComparer : IComparer<CacheEntry>
            {
                private CacheEntryComparer()
                {
                }

                /// <summary>
                /// Orders by size, then puts a probe before tokens of equal size, then orders
                /// tokens by sequence number; e.g. (2048, probe) &lt; (2048, seq 3) &lt; (2048, seq
                /// 7) &lt; (2049, probe), and two probes of equal size compare equal.
                /// </summary>
                public int Compare(CacheEntry x, CacheEntry y)
                {
                    int buckselCompare = x.Size.CompareTo(y.Size);
                    if (buckselCompare == 0)
                    {
                        //Two entries in a view must be unique. Define size-only comparer operation before token comparison.
                        bool xIsSearchEntry = x.IsSizeSearchEntry;
                        if (xIsSearchEntry != y.IsSizeSearchEntry)
                            buckselCompare = xIsSearchEntry ? -1 : 1;
                        else if (!xIsSearchEntry)
                            buckselCompare = x.Token.SequenceNumber.CompareTo(y.Token.SequenceNumber);
                    }
                    return buckselCompare;
                }

                public static readonly CacheEntryComparer Instance = new CacheEntryComparer();
            }
        }
    }
}
