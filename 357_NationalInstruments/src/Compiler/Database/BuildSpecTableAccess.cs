/*
 * Maps BuildSpec objects to rows of the BuildSpec table and to their symbols, which are linked
 * through the BuildSpecSymbolIntersection table, and keeps a shared BuildSpecCache in step with
 * the database. Lookups try the cache first; once LoadAndCacheAllBuildSpecs has filled the cache,
 * it is treated as complete and lookups no longer query the database. Saving inserts the row, then
 * each symbol and its intersection row, then caches the spec; deletion removes intersection rows,
 * unused symbols and then the row, inside one transaction.
 */
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Compiler.Database
{
    /// <summary>
    /// Provides services for the BuildSpec table. Queries and updates the table
    /// while maintaining a cache of objects taken from it.
    /// </summary>
    internal sealed class BuildSpecTableAccess : Disposable
    {
        #region Table and Schema

        public const string TableName = "BuildSpec";

        /// <summary>
        /// Names the id column both here and in the intersection table, whose foreign key refers
        /// back to this table through it.
        /// </summary>
        public static readonly string TableId = CompiledCodeCacheDatabaseConnection.TableId(TableName);

        private const string BuildSpecHashCode = "BuildSpecHashCode";

        /// <summary>
        /// Together with the hash this column forms the unique BuildSpecIndex, so specs with the
        /// same hash and target name share one row.
        /// </summary>
        internal const string TargetName = "TargetName";

        private const string TargetEnvoyIdentifier = "TargetEnvoyIdentifier";

        private const string BuildSpecSourceName = "BuildSpecSourceName";

        // Always bump the compiler version when changing this

        internal static readonly string TableCreationSql = $@"
CREATE TABLE IF NOT EXISTS {TableName} (
    {TableId} INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    {BuildSpecHashCode} INTEGER NOT NULL,
    {TargetName} TEXT,
    {BuildSpecSourceName} TEXT,
    {TargetEnvoyIdentifier} TEXT
);
CREATE UNIQUE INDEX IF NOT EXISTS BuildSpecIndex on {TableName} ({BuildSpecHashCode} ASC, {TargetName} ASC);

CREATE TABLE IF NOT EXISTS {SymbolIntersectionTableName} (
    {TableId} INTEGER NOT NULL,
    {SymbolTableAccess.TableId} INTEGER NOT NULL,
    PRIMARY KEY ({TableId}, {SymbolTableAccess.TableId}),
    FOREIGN KEY ({TableId}) REFERENCES {TableName} ({TableId}),
    FOREIGN KEY ({SymbolTableAccess.TableId}) REFERENCES {SymbolTableAccess.TableName} ({SymbolTableAccess.TableId})
);";

        // Columns for the BuildSpec table
        // Column Order matters for insert and query. Names don't need to be exact
        // Make sure to update To/FromDataRow when changing
        private const int BuildSpecHashCodeColumnIndex = 0;
        /// <summary>
        /// Indices follow the CREATE TABLE column order with the id at 0, so rows from Select are
        /// read by position: TargetName 2, BuildSpecSourceName 3, TargetEnvoyIdentifier 4.
        /// </summary>
        private const int TargetNameColumnIndex = 2;
        private const int BuildSpecSourceNameColumnIndex = 3;
        private const int TargetEnvoyIdentifierColumnIndex = 4;

        #endregion Table and Schema

        #region SymbolTable and SymbolIntersection Table

        internal const string SymbolIntersectionTableName = "BuildSpecSymbolIntersection";

        #endregion SymbolTable and SymbolIntersection Table

        private readonly CompiledCodeCacheDatabaseConnection _connection;

        private readonly BuildSpecCache _buildSpecCache;

        private readonly ForeignReferenceManager _referenceManager;

        internal SymbolTableAccess SymbolTable { get; }

        /// <summary>
        /// True once the cache has been initialized from the whole table; a cache miss then means
        /// the spec is not stored.
        /// </summary>
        private bool PreLoaded => _buildSpecCache.PreLoaded;

        public BuildSpecTableAccess(CompiledCodeCacheDatabaseConnection connection, BuildSpecCache buildSpecCache,
                                    ForeignReferenceManager referenceManager)
        {
            _connection = connection;
            _buildSpecCache = buildSpecCache;
            _referenceManager = referenceManager;

            // Registers the intersection table against the Symbol table with the reference
            // manager, and the SymbolTableAccess made next shares the same connection and manager.
            _referenceManager.AddForeignReference(SymbolIntersectionTableName, SymbolTableAccess.TableName);

            SymbolTable = new SymbolTableAccess(connection, referenceManager);
        }

        public long GetBuildSpecId(BuildSpec buildSpec)
        {
            // A cache hit returns the cached id; with a preloaded cache a miss returns 0, the
            // default TryGetValue leaves in the out value, without touching the database.
            if (_buildSpecCache.TryGetBuildSpecId(buildSpec, out long buildSpecId) || PreLoaded)
            {
                return buildSpecId;
            }

            // Returns 0 if not found
            buildSpecId = FindBuildSpecIdFromDatabase(buildSpec);
            // 0 means no stored row matched, so only positive ids are cached.
            if (buildSpecId > 0)
            {
                _buildSpecCache.AddBuildSpec(buildSpecId, buildSpec);
            }

            return buildSpecId;
        }

        private IEnumerable<KeyValuePair<string, object>> CreateUniqueKeySelectQuery(BuildSpec buildSpec)
        {
            // Only the hash is queried, so several rows may match; FindBuildSpecIdFromDatabase
            // compares full specs with each match.
            var buildSpecHashCodePair = GetPair(BuildSpecHashCode, buildSpec.GetHashCode());
            return new[] { buildSpecHashCodePair };
        }

        public IReadOnlySymbolTable LoadSymbols(long buildSpecId)
        {
            var buildSpecIdPair = GetPair(BuildSpecTableAccess.TableId, buildSpecId);
            // Symbols are linked to the spec through intersection rows keyed by the build spec id.
            return SymbolTable.LoadSymbolsFromIntersection(SymbolIntersectionTableName, buildSpecIdPair);
        }

        public bool TryGetCachedBuildSpec(long buildSpecId, out BuildSpec? buildSpec)
        {
            return _buildSpecCache.TryGetBuildSpec(buildSpecId, out buildSpec);
        }

        public BuildSpec? LoadBuildSpec(long buildSpecId)
        {
            // Same shortcut as GetBuildSpecId: when preloaded, a miss returns null without a
            // query.
            if (TryGetCachedBuildSpec(buildSpecId, out var cachedBuildSpec) || PreLoaded)
            {
                return cachedBuildSpec;
            }

            var row = _connection.Select(TableName, buildSpecId);
            // No row has that id.
            if (row is null)
            {
                return null;
            }

            var dbSymbolTable = LoadSymbols(buildSpecId);

            // The ! operators assume the stored strings are non-null; SaveBuildSpec writes them
            // from ToSerializedString and ToParsableString.
            var buildSpecName = QualifiedName.Parse(ConvertToString(row[TargetNameColumnIndex])!);
            var buildSpecSourceName = QualifiedName.Parse(ConvertToString(row[BuildSpecSourceNameColumnIndex])!);

            cachedBuildSpec = new BuildSpec(
                new TargetCompilerIdentity(ContentId.Parse(ConvertToString(row[TargetEnvoyIdentifierColumnIndex])!), buildSpecName),
                dbSymbolTable,
                buildSpecSourceName);

            // Caching here also lets FindBuildSpecIdFromDatabase reuse the specs it loads while
            // checking hash matches.
            _buildSpecCache.AddBuildSpec(buildSpecId, cachedBuildSpec);
            return cachedBuildSpec;
        }

        public void LoadAndCacheAllBuildSpecs()
        {
            // Rows come ordered by id, which the single forward pass over symbols below relies on;
            // ToArray reads every row before the symbol enumeration is started.
            var buildSpecStrings = _connection.SelectAllColumnsAndRowsOrderById(TableName).ToArray();
            var symbolEnumerator = LoadAllSymbolsAndStartEnumerator();
            var buildSpecInfoPairs = new List<KeyValuePair<long, BuildSpec>>();
            foreach (var dataRow in buildSpecStrings)
            {
                // Column 0 holds the row id.
                var buildSpecId = (long)dataRow[0];

                // Each call consumes the symbols for this id from the shared enumerator, so build
                // specs must be visited in ascending id order.
                var symbolTable = ReadAndConsumeSymbolTableForBuildSpec(buildSpecId, symbolEnumerator);

                var buildSpecName = QualifiedName.Parse(ConvertToString(dataRow[TargetNameColumnIndex])!);
                var buildSpecSourceName = QualifiedName.Parse(ConvertToString(dataRow[BuildSpecSourceNameColumnIndex])!);

                var buildSpec = new BuildSpec(
                    new TargetCompilerIdentity(ContentId.Parse(ConvertToString(dataRow[TargetEnvoyIdentifierColumnIndex])!), buildSpecName),
                    symbolTable,
                    buildSpecSourceName);

                buildSpecInfoPairs.Add(new(buildSpecId, buildSpec));
            }

            // Initialize replaces the cache contents and sets PreLoaded, after which id and spec
            // lookups stop querying the table.
            _buildSpecCache.Initialize(buildSpecInfoPairs);
        }

        private IEnumerator<KeyValuePair<long, Symbol>> LoadAllSymbolsAndStartEnumerator()
        {
            return StartEnumerator(SymbolTable.LoadAllSymbolsFromIntersection(SymbolIntersectionTableName, TableId));
        }

        /// <summary>
        /// MoveNext is called once so Current already holds the first item when the consume loop
        /// first reads it.
        /// </summary>
        private static IEnumerator<T> StartEnumerator<T>(IEnumerable<T> enumerable)
        {
            var enumerator = enumerable.GetEnumerator();
            enumerator.MoveNext();
            return enumerator;
        }

        private static SymbolTable ReadAndConsumeSymbolTableForBuildSpec(long currentBuildSpecId,
                                                                         IEnumerator<KeyValuePair<long, Symbol>> symbolEnumerator)
        {
            SymbolTable dbSymbolTable = NationalInstruments.Compiler.SymbolTable.Create();

            ConsumeItemsAssociatedWithBuildSpecFromOrderedEnumerator(currentBuildSpecId, symbolEnumerator, dbSymbolTable.Add);

            return dbSymbolTable;
        }

        /// <summary>
        /// Build specs consume items from an ordered enumerable while
        /// consumed keys are less than or equal to the specified buildSpecId.
        /// </summary>
        private static void ConsumeItemsAssociatedWithBuildSpecFromOrderedEnumerator<T>(long buildSpecId,
                                                                                        IEnumerator<KeyValuePair<long, T>> buildSpecKeyedItemEnumerator,
                                                                                        Action<T> addItem)
        {
            // Worked example: symbol keys 1,1,3,4 and specs 1,2,4. Spec 1 takes both 1s and stops
            // at key 3; spec 2 adds nothing since 3 > 2; spec 4 skips key 3, adds key 4, and the
            // loop ends when MoveNext returns false. Keys below the current id belong to no
            // visited spec and are dropped.
            while (buildSpecKeyedItemEnumerator.Current.Key <= buildSpecId)
            {
                if (buildSpecKeyedItemEnumerator.Current.Key == buildSpecId)
                {
                    addItem(buildSpecKeyedItemEnumerator.Current.Value);
                }

                if (!buildSpecKeyedItemEnumerator.MoveNext())
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Returns a new or existing id for the buildSpec.
        /// </summary>
        public long SaveBuildSpec(BuildSpec buildSpec)
        {
            // The cache lookup uses BuildSpec equality, so an equal spec saved earlier returns its
            // id without any write.
            if (_buildSpecCache.TryGetBuildSpecId(buildSpec, out long buildSpecId))
            {
                return buildSpecId;
            }

            var buildSpecHashCodePair = GetPair(BuildSpecHashCode, buildSpec.GetHashCode());
            var targetNamePair = GetPair(TargetName, buildSpec.TargetName.ToSerializedString());
            var buildSpecSourceNamePair = GetPair(BuildSpecSourceName, buildSpec.BuildSpecSourceName.ToSerializedString());
            var targetEnvoyIdPair = GetPair(TargetEnvoyIdentifier, buildSpec.TargetCompilerIdentity.EnvoyIdentifier.ToParsableString());
            var keyValuePairs = new[] { buildSpecHashCodePair, targetNamePair, buildSpecSourceNamePair, targetEnvoyIdPair };

            // Ignore is the conflict policy for the unique (hash, TargetName) index; an id of 0 is
            // treated as a failed write and throws.
            buildSpecId = _connection.InsertAndGetId(TableName, keyValuePairs, InsertionConflictResolution.Ignore);
            if (buildSpecId == 0)
            {
                throw new InvalidOperationException("Failed to write the buildspec to the presumably corrupt database.");
            }

            // An id the cache already holds returns early, so symbols and intersection rows are
            // written only for ids not yet cached.
            if (_buildSpecCache.ContainsBuildSpec(buildSpecId))
            {
                return buildSpecId;
            }

            // Save each new symbol intersection
            foreach (var symbol in buildSpec.CompilerSymbols)
            {
                // SaveSymbol yields the symbol's id, which the intersection row then links to this
                // spec.
                var symbolId = SymbolTable.SaveSymbol(symbol);
                SaveBuildSpecAndSymbolRelationship((long)buildSpecId, symbolId);
            }

            _buildSpecCache.AddBuildSpec(buildSpecId, buildSpec);
            return buildSpecId;
        }

        /// <summary>
        /// Inserts the intersection row for this BuildSpec and Symbol pair if it doesn't exist
        /// </summary>
        private void SaveBuildSpecAndSymbolRelationship(long buildSpecId, long symbolId)
        {
            var keyValuePairs = new[] { GetPair(TableId, buildSpecId), GetPair(SymbolTableAccess.TableId, symbolId) };
            // The composite primary key makes a repeated (build spec, symbol) pair a conflict,
            // which Ignore is set to handle.
            _connection.Insert(SymbolIntersectionTableName, keyValuePairs, InsertionConflictResolution.Ignore);
        }

        public void DeleteSymbols(long buildSpecId)
        {
            var keyValuePairs = new[] { GetPair(TableId, buildSpecId) };
            // Intersection rows go first so that symbols used only by this spec count as unused
            // when DeleteUnused runs.
            _connection.Delete(SymbolIntersectionTableName, keyValuePairs);
            SymbolTable.DeleteUnused();
        }

        public void DeleteAllUnusedBuildSpecs()
        {
            // AccessLock is held for the whole transaction so the id query and all deletes run as
            // one unit on this connection.
            lock (_connection.AccessLock)
            {
                _connection.BeginTransaction();

                foreach (var buildSpecId in _referenceManager.SelectIdsNotFoundInForeignTables(TableName))
                {
                    // Id 0 is skipped; elsewhere in this class 0 stands for no build spec.
                    if (buildSpecId != 0)
                    {
                        // Cache entry, intersection rows and unused symbols go before the
                        // BuildSpec row itself, which the intersection table's foreign key refers
                        // to.
                        _buildSpecCache.RemoveBuildSpec(buildSpecId);
                        DeleteSymbols(buildSpecId);
                        _connection.Delete(TableName, new[] { GetPair(TableId, buildSpecId) });
                    }
                }

                _connection.CommitTransaction();
            }
        }

        /// <summary>
        /// Finds a buildSpec via the table and returns its ID. If the return value is 0,
        /// that job was not found.
        /// </summary>
        private long FindBuildSpecIdFromDatabase(BuildSpec buildSpec)
        {
            // The query matches on hash only, so ids may hold several candidates.
            var ids = _connection.SelectIds(TableName, CreateUniqueKeySelectQuery(buildSpec));
            if ((ids is null) || (ids.Count == 0))
            {
                return 0;
            }
            // A single hash match is accepted only after comparing the full spec.
            if ((ids.Count == 1) && (LoadBuildSpec(ids[0]) is { } singleMatch) && buildSpec.Equals(singleMatch))
            {
                return ids[0];
            }
            // LoadBuildSpec caches each candidate it loads, so a single match that failed the
            // equality check above is retried here from the cache, not the database.
            foreach (var id in ids)
            {
                var matchingJob = LoadBuildSpec(id);

                // Make sure we found the correct, matching job and not just one with a matching hash
                if ((matchingJob is not null) && buildSpec.Equals(matchingJob))
                {
                    return id;
                }
            }

            // No candidate equals the spec, for example when only the hash collides, so 0 is
            // returned.
            return 0;
        }

        #region Static Helpers

        private static string ConvertToString(object? data)
        {
            return CompiledCodeCacheDatabaseConnection.ConvertToString(data);
        }

        private static KeyValuePair<string, object> GetPair(string key, object value)
        {
            return CompiledCodeCacheDatabaseConnection.GetPair(key, value);
        }

        #endregion Static Helpers
    }
}
