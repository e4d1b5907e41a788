/*
 * Reads and writes dependency rows, each pointing through ids at rows in the build spec,
 * dependency type and signature tables. Saving serializes the dependency's name, build spec,
 * runtime flag and status, asks the other table accessors to save the type and signature, and
 * stores the ids they return. Loading turns a row back into DfirDependencyCreationArguments and
 * caches the results by id in _loadedDependencies; bulk preloading uses build specs that are
 * already cached. The constructor registers the three foreign references with the reference
 * manager, which DeleteUnused then uses to find unreferenced ids.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;

namespace NationalInstruments.Compiler.Database
{
    /// <summary>
    /// Manages read/write access to the dependency table within the compiled code cache
    /// </summary>
    internal sealed class DependencyTableAccess
    {
        public const string TableName = "Dependency";
        public static readonly string TableId = CompiledCodeCacheDatabaseConnection.TableId(TableName);
        /// <summary>
        /// These foreign key columns take the id column names of the tables they reference.
        /// </summary>
        private static readonly string BuildSpec = BuildSpecTableAccess.TableId;
        private static readonly string DependencyType = DependencyTypeTableAccess.TableId;
        private static readonly string Signature = DependencySignatureTableAccess.TableId;

        private const string ExtendedQualifiedName = "ExtendedQualifiedName";
        private const string IsDependencyNeededAtRuntime = "IsDependencyNeededAtRuntime";
        private const string Status = "Status";

        /// <summary>
        /// The order matches the row indices the loaders read: 0 name, 1 build spec id, 2 runtime
        /// flag, 3 status, 4 type id, 5 signature id. Each access builds a new array.
        /// </summary>
        public static IReadOnlyList<string> AllColumns => new[] { ExtendedQualifiedName, BuildSpec, IsDependencyNeededAtRuntime, Status, DependencyType, Signature };

        private readonly CompiledCodeCacheDatabaseConnection _connection;
        private readonly BuildSpecTableAccess _buildSpecTable;
        private readonly ForeignReferenceManager _referenceManager;
        private readonly DependencyTypeTableAccess _dependencyTypeTable;
        private readonly DependencySignatureTableAccess _signatureTable;

        private readonly ConcurrentDictionary<long, DfirDependencyCreationArguments?> _loadedDependencies
            = new ConcurrentDictionary<long, DfirDependencyCreationArguments?>();

        public DependencyTableAccess(
            CompiledCodeCacheDatabaseConnection connection,
            ForeignReferenceManager referenceManager,
            BuildSpecTableAccess buildSpecTable,
            DependencyTypeTableAccess dependencyTypeTable,
            DependencySignatureTableAccess dependencySignatureTable)
        {
            _connection = connection;
            _dependencyTypeTable = dependencyTypeTable;
            _signatureTable = dependencySignatureTable;
            _referenceManager = referenceManager;
            // Records this table as referring to each of the three tables, for the reference
            // manager's unused-row queries.
            _referenceManager.AddForeignReference(TableName, DependencyTypeTableAccess.TableName);
            _referenceManager.AddForeignReference(TableName, DependencySignatureTableAccess.TableName);
            _referenceManager.AddForeignReference(TableName, BuildSpecTableAccess.TableName);
            _buildSpecTable = buildSpecTable;
        }

        /// <summary>
        /// Both field sources are lazy iterators, so the build spec, type and signature are saved
        /// only when InsertAndGetId enumerates allFields. Conflicts are resolved with Ignore here,
        /// unlike the signature table's Default-plus-select approach.
        /// </summary>
        public long SaveDependency(DfirDependencyEntry dependencyEntry, GetRevisionTokenFunction getRevisionToken)
        {
            var baseFields = SerializeDfirDependencyBaseFields(dependencyEntry);
            var polymorphicFields = SerializeDependencyTypeAndSignature(dependencyEntry, getRevisionToken);

            var allFields = baseFields.Concat(polymorphicFields);

            return _connection.InsertAndGetId(TableName, allFields, InsertionConflictResolution.Ignore);
        }

        private IEnumerable<KeyValuePair<string, object?>> SerializeDfirDependencyBaseFields(DfirDependencyEntry dependencyEntry)
        {
            var dependency = dependencyEntry.Dependency;
            // The compile specification supplies both the name, serialized as an extended
            // qualified name, and the build spec whose id is stored.
            var compileSpec = DfirDependencyNameStagingUtilities.ConvertToCompileSpecificationDuringMigration(dependency.DependeeName);
            yield return GetPair(ExtendedQualifiedName, (ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(compileSpec.Name)).ToSerializedString());
            yield return GetPair(BuildSpec, _buildSpecTable.SaveBuildSpec(compileSpec.BuildSpec));
            // Stored as 0 or 1 to satisfy the CHECK constraint.
            yield return GetPair(IsDependencyNeededAtRuntime, dependency.IsDependencyNeededAtRuntime ? 1 : 0);
            yield return GetPair(Status, (long)dependencyEntry.DependencyStatus);
        }

        private IEnumerable<KeyValuePair<string, object?>> SerializeDependencyTypeAndSignature(DfirDependencyEntry dependencyEntry, GetRevisionTokenFunction getRevisionToken)
        {
            var dependency = dependencyEntry.Dependency;
            yield return GetPair(DependencyType, _dependencyTypeTable.SaveDependencyType(dependency.DependencyType));
            // The persisted signature may be null; SaveSignature still gives it a row id.
            var signature = dependency.GetPersistedInformation(new DfirDependencyPersistenceArguments(getRevisionToken));
            yield return GetPair(Signature, _signatureTable.SaveSignature(signature));
        }
        
        public IReadOnlyList<DfirDependencyCreationArguments?> LoadDependenciesFromIntersection(
            string intersectionTableName,
            KeyValuePair<string,object?> wherePair)
        {
            // Filters the join with the intersection table by the single where pair and returns
            // AllColumns in order, so rows match LoadDependencyFromRow's indices.
            var selectOptions = SqlSelectOptions.Create(new[] { wherePair }, AllColumns);
            var rows = _connection.SelectFromIntersection(TableName, intersectionTableName, selectOptions);
            return LoadDependenciesFromRows(rows);
        }

        public void PreLoadAllDependencies()
        {
            foreach (var fullRow in _connection.SelectAllColumnsAndRows(TableName))
            {
                // Column 0 of a full row is the primary key.
                var id = (long)fullRow[0];
                // load the dependency data from the rest of the columns (ignoring the primary key).
                var row = fullRow.Skip(1).ToArray();
                // A row whose build spec is not cached yields null, and that null is stored in the
                // cache as well.
                var dependencyData = LoadDependencyFromRowUsingCachedBuildSpecs(row);
                _loadedDependencies[id] = dependencyData;
            }
        }
        
        public DfirDependencyCreationArguments? LoadDependency(long dependencyId)
        {
            // A null result is cached as well, so a missing row or build spec is not
            // looked up again until the entry is removed.
            return _loadedDependencies.GetOrAdd(dependencyId,
                LoadDependencyFromTable);
        }

        public void PreLoadAllDependencySignatures()
        {
            _signatureTable.PreLoadAllSignatures();
        }

        public void PreLoadAllDependencyTypes()
        {
            _dependencyTypeTable.PreLoadAllDependencyTypes();
        }

        /// <summary>
        /// Reads the same layout as LoadDependencyFromRow, but returns null instead of loading a
        /// build spec that is not cached, so it depends on build specs having been cached
        /// beforehand.
        /// </summary>
        public DfirDependencyCreationArguments? LoadDependencyFromRowUsingCachedBuildSpecs(object[] row)
        {
            var qn = _connection.ConvertToExtendedQualifiedName(row[0]);
            var buildSpecId = (long)row[1];
            if (!_buildSpecTable.TryGetCachedBuildSpec(buildSpecId, out BuildSpec buildSpec))
            {
                return default;
            }

            var dependencyType = _dependencyTypeTable.LoadDependencyType((long)row[4]);

            return new DfirDependencyCreationArguments(
                DfirDependencyName.CreateFromExtendedQualifiedName(qn, buildSpec),
                ConvertToBoolean(row[2]),
                (DependencyStatus)ConvertToLong(row[3]),
                dependencyType!,
                _signatureTable.LoadSignature(row[5]));
        }

        public DfirDependencyCreationArguments? LoadDependencyFromRow(object[] row)
        {
            var qn = _connection.ConvertToExtendedQualifiedName(row[0]);
            var buildSpecId = (long)row[1];
            // Null means the build spec could not be loaded, and the whole row is then treated as
            // missing.
            var buildSpec = _buildSpecTable.LoadBuildSpec(buildSpecId);
            if (buildSpec == null)
            {
                return default;
            }

            var dependencyType = _dependencyTypeTable.LoadDependencyType((long)row[4]);

            return new DfirDependencyCreationArguments(
                DfirDependencyName.CreateFromExtendedQualifiedName(qn, buildSpec),
                ConvertToBoolean(row[2]),
                (DependencyStatus)ConvertToLong(row[3]),
                dependencyType!,
                _signatureTable.LoadSignature(row[5]));
        }

        private DfirDependencyCreationArguments? LoadDependencyFromTable(long dependencyId)
        {
            // The returned row begins with the primary key, which is skipped to match the
            // AllColumns layout.
            var row = _connection.Select(TableName, dependencyId, null);
            if (row == null)
            {
                return default;
            }

            var columns = row.Skip(1).ToArray();
            return LoadDependencyFromRow(columns);
        }

        private IReadOnlyList<DfirDependencyCreationArguments?> LoadDependenciesFromRows(
            IEnumerable<object[]> rows)
        {
            var dependencies = new List<DfirDependencyCreationArguments?>();
            foreach (var row in rows)
            {
                var dependency = LoadDependencyFromRow(row);
                // Rows whose build spec cannot be loaded are left out, so the list can be shorter
                // than the row set.
                if (dependency != default(DfirDependencyCreationArguments))
                {
                    dependencies.Add(dependency);
                }
            }

            return dependencies;
        }

        /// <summary>
        /// Cached entries are evicted before the rows are deleted; the signature table is cleaned
        /// last, because some of its rows lose their only reference when these dependency rows go.
        /// </summary>
        public void DeleteUnused()
        {
            var ids = _referenceManager.SelectIdsNotFoundInForeignTables(TableName);
            foreach (var id in ids)
            {
                _loadedDependencies.TryRemove(id, out _);
            }
            _referenceManager.DeleteNotReferencedInForeignTables(TableName);
            _signatureTable.DeleteUnused();
        }

        private static string? ConvertToString(object? data)
        {
            return CompiledCodeCacheDatabaseConnection.ConvertToString(data);
        }

        private static bool ConvertToBoolean(object? data)
        {
            return CompiledCodeCacheDatabaseConnection.ConvertToBoolean(data);
        }

        private static KeyValuePair<string, object?> GetPair(string key, object? value) =>
                CompiledCodeCacheDatabaseConnection.GetPair(key, value);

        /// <summary>
        /// Unboxes directly, so the value must be a boxed long.
        /// </summary>
        private static long ConvertToLong(object? longValue)
        {
            return (long)longValue!;
        }

        /// <summary>
        /// Every column except the id is in the UNIQUE constraint; the signature id is the only
        /// nullable column.
        /// </summary>
        internal static readonly string TableCreationSql =
        $@"
CREATE TABLE IF NOT EXISTS {TableName} (
    {TableId} INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    {ExtendedQualifiedName} TEXT NOT NULL,
    {BuildSpecTableAccess.TableId} INTEGER NOT NULL,
    {IsDependencyNeededAtRuntime} INTEGER NOT NULL CHECK({IsDependencyNeededAtRuntime}==0 OR {IsDependencyNeededAtRuntime}==1), 
    {Status} INTEGER NOT NULL,
    {DependencyTypeTableAccess.TableId} INTEGER NOT NULL,
    {DependencySignatureTableAccess.TableId} INTEGER,
    FOREIGN KEY ({BuildSpecTableAccess.TableId}) REFERENCES {BuildSpecTableAccess.TableName} ({BuildSpecTableAccess.TableId}),
    FOREIGN KEY ({DependencyTypeTableAccess.TableId}) REFERENCES {DependencyTypeTableAccess.TableName} ({DependencyTypeTableAccess.TableId}),
    FOREIGN KEY ({DependencySignatureTableAccess.TableId}) REFERENCES {DependencySignatureTableAccess.TableName} ({DependencySignatureTableAccess.TableId}),
    UNIQUE ({ExtendedQualifiedName}, {BuildSpecTableAccess.TableId}, {IsDependencyNeededAtRuntime}, {Status}, {DependencyTypeTableAccess.TableId}, {DependencySignatureTableAccess.TableId})
);";
    }
}
