using System;
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.Core;

namespace NationalInstruments.Compiler.Database
{
    /// <summary>
    /// The cache entry cache database table.
    /// </summary>
    internal sealed class CompileCacheEntryCache
    {
        private const int ExtendedQualifiedNameColumn = 1;
        private const int BuildSpecIdColumn = 2;

        /// <summary>
        /// The row in the database is cached.
        /// </summary>
        private readonly Dictionary<CompileCacheEntryTableKey, Holder> _compileCacheEntryCache = new Dictionary<CompileCacheEntryTableKey, Holder>();

        internal CompileCacheEntryCache()
        {
        }

        internal bool TryGetValue(CompileCacheEntryTableKey key,
            out Holder holder)
        {
            // The dictionary itself is the lock object for every map access; holders have their
            // own separate lock for their fields.
            lock (_compileCacheEntryCache)
            {
                return _compileCacheEntryCache.TryGetValue(key, out holder);
            }
        }

        /// <summary>
        /// Populates the cache with the given results.
        /// </summary>
        /// <param name="result">The result rows.</param>
        internal void Initialize(IEnumerable<object[]> result)
        {
            lock (_compileCacheEntryCache)
            {
                // Any entries marked deleted or prepared before a reload are discarded here, so a
                // reload drops pending state.
                _compileCacheEntryCache.Clear();
                foreach (var data in result)
                {
                    var extendedQualifiedNameString = ConvertToString(data[ExtendedQualifiedNameColumn]);
                    // Keys are rebuilt from the stored build spec id and name string; the direct
                    // cast requires the column to hold a boxed long.
                    var key = new CompileCacheEntryTableKey((long)data[BuildSpecIdColumn], extendedQualifiedNameString);
                    var holder = GetOrCreate(key);
                    using (holder.AcquireLock())
                    {
                        holder.Row = data;
                        // Rows read from the database count as already inserted, so a lookup
                        // returns them without a further insert.
                        holder.State = RowState.Inserted;
                    }
                }
            }
        }

        /// <summary>
        /// Marks an entry as deleted.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>The holder.</returns>
        internal Holder Remove(CompileCacheEntryTableKey key)
        {
            // Removing a key that was never cached still creates a holder, so the key reads as
            // deleted afterwards instead of absent.
            Holder holder = GetOrCreate(key);

            using (holder.AcquireLock())
            {
                // The holder stays in the map with a null row; it is marked deleted rather than
                // removed, so a pending insertion on it can see the deletion.
                holder.Delete();
            }

            return holder;
        }
        
        /// <summary>
        /// Prepares a row to be inserted.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>The prepared holder.</returns>
        internal Holder PrepareToInsert(CompileCacheEntryTableKey key)
        {
            Holder holder = GetOrCreate(key);

            using (holder.AcquireLock())
            {
                holder.PrepareToInsert();
            }

            return holder;
        }

        internal Holder GetOrCreate(CompileCacheEntryTableKey key)
        {
            lock (_compileCacheEntryCache)
            {
                // Lookup and creation happen under one lock so two callers for the same key always
                // share one holder.
                if (!_compileCacheEntryCache.TryGetValue(key, out var holder))
                {
                    holder = new Holder();
                    _compileCacheEntryCache[key] = holder;
                }

                return holder;
            }
        }

        private static string ConvertToString(object data)
        {
            return Convert.ToString(data, CultureInfo.InvariantCulture);
        }
        
        private static Tuple<long, string> CreateKey(long buildSpecId, string extendedQualifiedNameString)
        {
            return new Tuple<long, string>(buildSpecId, extendedQualifiedNameString);
        }
        
        internal sealed class Holder
        {
            private object[] _row;
            private RowState _state;
            
            /// <summary>
            /// Must be locked if placed into the cache and accessed.
            /// </summary>
            private readonly object _lock = new object();

            /// <summary>
            /// Gets or sets the rows value array.
            /// </summary>
            public object[] Row
            {
                get
                {
                    VerifyLockHeld();
                    return _row;
                }

                set
                {
                    VerifyLockHeld();
                    _row = value;
                }
            }

            /// <summary>
            /// Gets or sets the state of the holder.
            /// </summary>
            public RowState State
            {
                get
                {
                    VerifyLockHeld();
                    return _state;
                }

                set
                {
                    VerifyLockHeld();
                    _state = value;
                }
            }
            
            /// <summary>
            /// Empty body: the property accessors below do not enforce holding the lock, so callers
            /// must take AcquireLock themselves.
            /// </summary>
            private void VerifyLockHeld()
            {
            }
            
            public IDisposable AcquireLock()
            {
                // Monitor is re-entrant, so methods such as IsPreparedToInsert can take the lock
                // again while a caller already holds it.
                System.Threading.Monitor.Enter(_lock);

                // The lock is released only when the returned object is disposed; always use it in
                // a using block on the same thread.
                return new DisposeAction(() =>
                {
                    System.Threading.Monitor.Exit(_lock);
                });
            }
            
            /// <summary>
            /// Prepares the row to be inserted.
            /// </summary>
            public void PrepareToInsert()
            {
                VerifyLockHeld();
                State = RowState.PreparedToInsert;
            }

            /// <summary>
            /// Inserts the row.
            /// </summary>
            /// <param name="row">The row.</param>
            public bool Insert(object[] row)
            {
                VerifyLockHeld();

                if (IsPreparedToInsert())
                {
                    Row = row;
                    // A holder moves from prepared to inserted only if no delete arrived first; a
                    // deleted holder rejects the insert and returns false.
                    State = RowState.Inserted;
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Determines whether this instance is prepared to be inserted.
            /// </summary>
            public bool IsPreparedToInsert()
            {
                using (AcquireLock())
                {
                    // Any state other than deleted counts as prepared, so an already inserted
                    // holder also reports true here.
                    return State != RowState.Deleted;
                }
            }
            
            /// <summary>
            /// Deletes the row in the cache.
            /// </summary>
            public void Delete()
            {
                VerifyLockHeld();
                Row = null;
                State = RowState.Deleted;
            }

            /// <summary>
            /// Determines whether this instance is deleted.
            /// </summary>
            public bool IsDeleted()
            {
                using (AcquireLock())
                {
                    return State == RowState.Deleted;
                }
            }
        }

        internal enum RowState
        {
            PreparedToInsert,
            Inserted,
            Deleted
        }
    }
}
