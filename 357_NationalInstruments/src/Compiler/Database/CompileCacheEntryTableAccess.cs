/*
 * Gives the compiler reads, two-phase deletes and guarded inserts on the CacheEntry table, using a
 * shared CompileCacheEntryCache of per-key holders as the in-memory view of the rows.
 * LoadAndCacheAllCompileCacheEntries fills that cache from every table row, and lookups afterwards
 * read the cache through GetHolder. A delete first marks the key's holder Deleted and returns its
 * id, then a separate call removes the row from the file. An insert first marks the holder
 * PreparedToInsert and returns an Insertion of delegates bound to that holder; the database write
 * happens only while the holder is not Deleted, and the re-read row is then stored in the holder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Compiler.Database
{
    /// <summary>
    /// Cache table access class for the cache file that allows reading from this table.
    /// </summary>
    internal sealed class CompileCacheEntryTableAccess
    {
        public const string CompileCacheEntryTableName = "CacheEntry";
        private string TableId { get; } = CompiledCodeCacheDatabaseConnection.TableId(CompileCacheEntryTableName);

        /// <summary>
        /// Zero-based positions in each row array; positions 1 and 2, the name and build spec id,
        /// are read by CompileCacheEntryCache when it builds keys.
        /// </summary>
        private const int CacheEntryIdColumn = 0;
        private const int CompileStateColumn = 3;
        private const int BuiltPackageBlobColumn = 4;
        private const int CompileSignatureBlobColumn = 5;
        private const int RevisionTokenColumn = 6;
        private const int UriColumn = 7;

        private readonly CompileCacheEntryCache _compileCacheEntryCache;
        private readonly CompiledCodeCacheDatabaseConnection _connection;
        
        internal CompileCacheEntryTableAccess(CompiledCodeCacheDatabaseConnection connection,
            CompileCacheEntryCache compileCacheEntryCache)
        {
            _connection = connection;
            _compileCacheEntryCache = compileCacheEntryCache;
        }
        
        /// <summary>
        /// Gets all compile cache entries and populates the cache.
        /// </summary>
        internal void LoadAndCacheAllCompileCacheEntries()
        {
            IEnumerable<object[]> result = _connection.SelectAllColumnsAndRows(CompileCacheEntryTableName);
            _compileCacheEntryCache.Initialize(result);
        }

        internal bool TryGetCompileCacheEntry(CompileCacheEntryTableKey key,
            out long cacheEntryId,
            out int compileState,
            out byte[] builtPackageBlob,
            out byte[] compileSignatureBlob,
            out string revisionToken,
            out string uriString)
        {
            // Reads only the in-memory cache, so a key that was never loaded, or whose holder is
            // Deleted, gives null.
            object[] row = GetOrLoadRow(key);
        
            if (row == null)
            {
                // On a miss every out value gets a default: zero id and state, null blobs and
                // empty strings.
                cacheEntryId = 0;
                compileState = default(int);
                builtPackageBlob = null;
                compileSignatureBlob = null;
                revisionToken = "";
                uriString = "";
                return false;
            }

            cacheEntryId = (long)row[CacheEntryIdColumn];
            // Convert is used rather than a cast, so any numeric type stored in the column becomes
            // an int.
            compileState = Convert.ToInt32(row[CompileStateColumn], CultureInfo.InvariantCulture);
            // Database nulls come back as DBNull, so they are mapped to null blobs before the
            // cast.
            builtPackageBlob = row[BuiltPackageBlobColumn] is DBNull ? null : (byte[])row[BuiltPackageBlobColumn];
            compileSignatureBlob = row[CompileSignatureBlobColumn] is DBNull ? null : (byte[])row[CompileSignatureBlobColumn];
            revisionToken = (string)row[RevisionTokenColumn];
            uriString = (string)row[UriColumn];
            return true;
        }
        
        private object[] GetOrLoadRow(CompileCacheEntryTableKey key)
        {
            var holder = GetHolder(key);
            return GetRow(holder);
        }

        private object[] GetRow(CompileCacheEntryCache.Holder holder)
        {
            object[] row = null;

            if (holder == null)
            {
                return row;
            }

            // Monitor locks are reentrant, so IsDeleted can take this same holder lock again
            // inside the block.
            using (holder.AcquireLock())
            {
                if (!holder.IsDeleted())
                {
                    row = holder.Row;
                }
            }

            return row;
        }

        internal long GetCompileCacheEntryId(CompileCacheEntryTableKey key)
        {
            var holder = GetHolder(key);
            return GetCompileCacheEntryId(holder);
        }
        
        private long GetCompileCacheEntryId(CompileCacheEntryCache.Holder holder)
        {
            var result = GetRow(holder);

            if (result == null)
            {
                // Zero stands for no entry, whether the key is missing or its holder is Deleted.
                return 0;
            }
            
            return (long)result[CacheEntryIdColumn];
        }

        internal long PrepareToDeleteCompileCacheEntry(CompileCacheEntryTableKey key)
        {
            var holder = GetHolder(key);
            if (holder == null)
            {
                // With no holder, Remove still creates one in the Deleted state, leaving a marker
                // for the key; there is no row id, so zero is returned.
                _compileCacheEntryCache.Remove(key);
                return 0;
            }

            // The holder's lock is held across the id read and the removal so that no insertion
            // completes in between.
            using (holder.AcquireLock())
            {
                var entryId = GetCompileCacheEntryId(holder);
                _compileCacheEntryCache.Remove(key);
                return entryId;
            }
        }

        internal void CompleteDeleteCompileCacheEntry(long cacheEntryId)
        {
            // Removes the row from the file only and leaves the cache untouched.
            DeleteCompileCacheEntryFromFile(cacheEntryId);
        }

        private void DeleteCompileCacheEntryFromFile(long cacheEntryId)
        {
            _connection.Delete(CompileCacheEntryTableName, TableId, cacheEntryId);
        }

        internal void CompleteDeleteCompileCacheEntries(IReadOnlyList<long> cacheEntryIds)
        {
            _connection.AggregateDelete(CompileCacheEntryTableName, TableId, cacheEntryIds);
        }

        internal void DeleteBeforeInsert(long cacheEntryId)
        {
            DeleteCompileCacheEntryFromFile(cacheEntryId);
        }

        /// <summary>
        /// Inserts the compile cache entry if the holder is still prepared to be inserted.
        /// </summary>
        /// <param name="holder">The holder.</param>
        /// <param name="parameters">The parameters.</param>
        private long InsertCompileCacheEntry(CompileCacheEntryCache.Holder holder,
            IEnumerable<KeyValuePair<string, object>> parameters)
            
        {
            // IsPreparedToInsert is true for every state but Deleted, so a delete between
            // PrepareToInsert and this call skips the database write and yields zero.
            if (!holder.IsPreparedToInsert())
            {
                return 0;
            }
            
            // Insert into the cache file.
            long cacheEntryId = _connection.InsertAndGetId(CompileCacheEntryTableName, parameters, InsertionConflictResolution.Default);
            
            // Get the row we just inserted.
            var row = _connection.Select(CompileCacheEntryTableName, cacheEntryId, (IEnumerable<string>)null);
            // The row is read back after insertion so the cached copy holds the id and stored
            // values from the database; Insert keeps it only if the holder is still not Deleted.
            holder.Insert(row);

            return cacheEntryId;
        }
        
        internal Insertion PrepareToInsert(CompileCacheEntryTableKey key)
        {
            // The cache creates a holder for the key if none exists and sets it to
            // PreparedToInsert, replacing an earlier Deleted state.
            var holder = _compileCacheEntryCache.PrepareToInsert(key);
            return GetInsertionFunctions(holder);
        }

        private Insertion GetInsertionFunctions(CompileCacheEntryCache.Holder holder)
        {
            // Each delegate captures this holder: the atomic operation is its lock, validity is
            // its non-Deleted state, the id comes from its cached row (zero if none), and
            // insertion runs InsertCompileCacheEntry on whichever table instance is passed in.
            return new Insertion(
                beginAtomicOperation: () => holder.AcquireLock(),
                isOperationStillValid: () => holder.IsPreparedToInsert(),
                getCacheEntryIdFunction: () =>  GetCompileCacheEntryId(holder),
                insertFunction: (table, parameters) => table.InsertCompileCacheEntry(holder, parameters));
        }

        private object[] LoadCompileCacheEntryFromDatabase(CompileCacheEntryTableKey key)
        {
            // The select filters on both key parts; reading BuildSpecId may compute it from the
            // key's build specification, and the first matching row or null is returned.
            var extendedQualifiedNameTuple = GetPair("ExtendedQualifiedName", key.ExtendedQualifiedName);
            var buildSpecTuple = GetPair(BuildSpecTableAccess.TableId, key.BuildSpecId);

            var options = SqlSelectOptions.Create(new[]
            {
                extendedQualifiedNameTuple,
                buildSpecTuple
            });
            return _connection.Select(CompileCacheEntryTableName, options).FirstOrDefault();
        }
        
        private CompileCacheEntryCache.Holder GetHolder(CompileCacheEntryTableKey key)
        {
            // Unlike the cache's GetOrCreate, this lookup never adds a holder, so reads leave the
            // cache unchanged.
            if (_compileCacheEntryCache.TryGetValue(key, out var holder))
            {
                return holder;
            }
            return null;
        }

        /* Convinience methods */
        private static KeyValuePair<string, object> GetPair(string key, object value)
        {
            return CompiledCodeCacheDatabaseConnection.GetPair(key, value);
        }
        
        private static string ConvertToString(object data)
        {
            return Convert.ToString(data, CultureInfo.InvariantCulture);
        }

        internal sealed class Insertion : CacheEntryRowOperationFunctions
        {
            public InsertFunction Insert { get; }

            public Insertion(BeginAtomicOperationFunction beginAtomicOperation,
                IsOperationStillValidFunction isOperationStillValid,
                GetCacheEntryIdFunction getCacheEntryIdFunction,
                InsertFunction insertFunction)
                : base(beginAtomicOperation, isOperationStillValid, getCacheEntryIdFunction)
            {
                Insert = insertFunction;
            }

            internal delegate long InsertFunction(CompileCacheEntryTableAccess table, IEnumerable<KeyValuePair<string, object>> parameters);
        }
    }
}
