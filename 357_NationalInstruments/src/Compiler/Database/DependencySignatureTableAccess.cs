/*
 * Stores dependency signatures as serialized blobs and gives each distinct signature one row id.
 * Saving goes through _savedSignatures, so a signature equal to one already saved gets its cached
 * id back. A null signature is stored as a sentinel string so that it also gets a row. Loading
 * returns a Lazy that deserializes on first access and turns the sentinel back into null; these
 * are cached by id and can be preloaded in bulk. DeleteUnused removes rows the reference manager
 * reports as unreferenced and evicts them from both caches.
 */
using NationalInstruments.Core;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Compiler.Database
{
    /// <summary>
    /// Manages read/write access to the dependency signatures table within the compiled code cache
    /// </summary>
    internal sealed class DependencySignatureTableAccess
    {
        public const string TableName = "DependencySignature";
        public static readonly string TableId = CompiledCodeCacheDatabaseConnection.TableId(TableName);
        private const string Signature = "Signature";

        private readonly CompiledCodeCacheDatabaseConnection _connection;
        private readonly ForeignReferenceManager _referenceManager;
        private readonly DatabaseBlobSerializer _blobSerializer;
        /// <summary>
        /// Stored in place of a null signature; the deserialized value is compared with Equals, so
        /// a round trip yields null again.
        /// </summary>
        private readonly object _nullSignatureObject = "NullSignatureObject";

        /// <summary>
        /// The database read happens when the entry is added; deserialization waits until Value is
        /// first read.
        /// </summary>
        private readonly ConcurrentDictionary<long, Lazy<object?>> _loadedSignatures
            = new ConcurrentDictionary<long, Lazy<object?>>();

        /// <summary>
        /// Shared result for a DBNull signature id.
        /// </summary>
        private readonly Lazy<object?> _nullLazy = new Lazy<object?>(() => null);

        /// <summary>
        /// Keyed by the signature object itself, so reuse depends on that type's Equals and
        /// GetHashCode.
        /// </summary>
        private readonly ConcurrentDictionary<object, long> _savedSignatures
            = new ConcurrentDictionary<object, long>();

        public DependencySignatureTableAccess(
            CompiledCodeCacheDatabaseConnection connection,
            ForeignReferenceManager referenceManager,
            DatabaseBlobSerializer serializer)
        {
            _connection = connection;
            _referenceManager = referenceManager;
            _blobSerializer = serializer;
        }

        public Lazy<object?> LoadSignature(object? signatureId)
        {
            // DBNull means the dependency row has no signature; any other value must be a boxed
            // long id.
            if (signatureId == DBNull.Value)
            {
                return _nullLazy;
            }

            return _loadedSignatures.GetOrAdd(
                (long)signatureId!,
                LoadAndDeserializeDependencySignature);
        }

        public void PreLoadAllSignatures()
        {
            foreach (var row in _connection.SelectAllColumnsAndRows(TableName))
            {
                // Row layout: column 0 is the id and column 1 the blob; any existing cache entry
                // is overwritten.
                var signatureId = (long)row[0];
                var signatureDataBlob = row[1];
                _loadedSignatures[signatureId] = DeserializeDependencySignatureBlob(signatureDataBlob);
            }
        }

        private Lazy<object?> LoadAndDeserializeDependencySignature(long signatureId)
        {
            // Selects only the Signature column of that row, so index 0 is the blob.
            var serializedSignature = _connection.Select(TableName, signatureId, Signature.ToEnumerable())[0];
            return DeserializeDependencySignatureBlob(serializedSignature);
        }

        private Lazy<object?> DeserializeDependencySignatureBlob(object? serializedSignature)
        {
            return new Lazy<object?>(() =>
            {
                object? result = _blobSerializer.DeserializeObjectFromByteArray(
                    (byte[])serializedSignature!,
                    true,
                    "DeserializeDependencySignatureBlob");

                if (_nullSignatureObject.Equals(result))
                {
                    result = null;
                }
                return result;
            });
        }

        private object? SerializeDependencySignature(object? signature)
        {
            // Null gives null, but SaveSignature never passes null because it substitutes the
            // sentinel first.
            return signature != null ? _blobSerializer.SerializeObjectToByteArray(signature, true, "SerializeDependencySignature") : null;
        }

        public long SaveSignature(object? signature)
        {
            if (signature == null)
            {
                signature = _nullSignatureObject;
            }
            try
            {
                // Save in local dictionary - this is to avoid saving the same signature multiple times (up to 2.8 seconds apart),
                // because the database insert takes 1.4 seconds.  There are 5000 calls to this method in some cases (LVIMPERF-2677).
                return _savedSignatures.GetOrAdd(signature, (sig) => InsertSignatureIntoDatabase(sig));
            }
            catch (Exception ex) when (ex.ShouldExceptionBeCaught())
            {
                // Expected exception if this signature used to exist, no longer exists, and was partially removed
                // from _savedSignatures (LVIMPERF-2752)
                return InsertSignatureIntoDatabase(signature);
            }
        }

        /// <summary>
        /// Inserts with default conflict resolution; if the insert throws, the id of the row
        /// holding the same serialized value is selected instead.
        /// </summary>
        private long InsertSignatureIntoDatabase(object signature)
        {
            var pair = GetPair(Signature, SerializeDependencySignature(signature));
            try
            {
                return _connection.InsertAndGetId(
                    TableName,
                    pair.ToEnumerable(),
                    InsertionConflictResolution.Default);
            }
            catch (Exception ex) when (ex.ShouldExceptionBeCaught())
            {
                return _connection.SelectId(TableName, pair.ToEnumerable());
            }
        }

        /// <summary>
        /// After deleting the rows, drops their ids from the load cache and removes every saved
        /// signature mapped to one of them, so a later save inserts it again.
        /// </summary>
        public void DeleteUnused()
        {
            var ids = _referenceManager.SelectIdsNotFoundInForeignTables(TableName);
            if (ids.Count == 0)
            {
                return;
            }
            _connection.Delete(TableName, TableId, ids);

            foreach (var id in ids)
            {
                _loadedSignatures.TryRemove(id, out _);
            }

            var unusedSet = ids.ToHashSet();
            var unusedSignatures = _savedSignatures
                .Where(kv => unusedSet.Contains(kv.Value)).Select(kv => kv.Key).ToHashSet();

            _savedSignatures.RemoveKeysWhere(key => unusedSignatures.Contains(key));
        }

        private static string TableUniqueIndex(string tableName) => CompiledCodeCacheDatabaseConnection.TableUniqueIndex(tableName);

        private static KeyValuePair<string, object?> GetPair(string key, object? value) =>
                CompiledCodeCacheDatabaseConnection.GetPair(key, value);

        /// <summary>
        /// A UNIQUE constraint and a unique index on the blob keep one row per serialized
        /// signature, which the insert fallback relies on to find the existing id.
        /// </summary>
        internal static readonly string TableCreationSql =
        $@"
CREATE TABLE IF NOT EXISTS {TableName} (
    {TableId} INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    {Signature} BLOB,
    UNIQUE ({Signature})
);

CREATE UNIQUE INDEX IF NOT EXISTS {TableUniqueIndex(TableName)} on {TableName} ({Signature} ASC);";
    }
}
