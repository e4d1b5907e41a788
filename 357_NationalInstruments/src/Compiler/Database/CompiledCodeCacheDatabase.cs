/*
 * Stores a project's compile results in a SQLite file and loads them back. The file holds build
 * specs, dependencies, semantic cache entries with their signatures, compile cache entries with
 * serialized built packages, class hierarchy and dynamic API rows, semantic validity flags and
 * generic name usages. Create resolves the file path and calls CreateCore, which builds the
 * instance (check the file state, connect, check the version, create the tables) and then preloads
 * the table accessors' caches, unless the constructor reported an error. Loads compare each stored
 * modification token with the token from a revision-token delegate and reject stale rows, while
 * saves delete the old row and its link rows before inserting. One connection lock, shared with
 * mirror instances, serializes transactions and class hierarchy work, and several saves and
 * deletes are split into Prepare and Complete steps that touch the in-memory id caches before the
 * database.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using ExtendedQualifiedName = NationalInstruments.Linking.ExtendedQualifiedName;
using ValriTorBridge = NationalInstruments.DataTypes.ValriTor;

namespace NationalInstruments.Compiler.Database
{
    /// <summary>
    /// Class that manages interaction with a cache database file
    /// </summary>
    internal sealed class CompiledCodeCacheDatabase : IDisposable
    {
        /// <summary>
        /// These names appear both in the creation script and in every query, so a file whose
        /// tables were created under other names would not match the queries run here.
        /// </summary>
        private const string DatabaseVersionTableName = "DatabaseVersion";
        private const string BuildSpecTableName = "BuildSpec";
        private const string BuildSpecHierarchyTableName = "BuildSpecHierarchy";
        private const string AllDependenciesTableName = "AllDependencies";
        private const string IsSemanticallyValidTableName = "IsSemanticallyValid";
        private const string ClassHierarchyInformationTableName = "ClassHierarchyInformation";
        private const string DynamicApiInformationTableName = "DynamicApiInformation";
        private const string CompileCacheEntryTableName = "CacheEntry";
        private const string DependencyTableName = "Dependency";
        private const string CacheEntryDependencyIntersectionTableName = "CacheEntryDependencyIntersection";
        private const string GenericNamesTableName = "GenericNames";
        private const string SemanticCacheEntryTableName = "SemanticCacheEntry";
        private const string SemanticCacheEntrySignatureIntersectionTableName = "SemanticCacheEntrySignatureIntersection";
        private const string SemanticCacheEntryDependencyIntersectionTableName = "SemanticCacheEntryDependencyIntersection";

        /// <summary>
        /// IsDatabaseFileUpToDate compares the string stored in the DatabaseVersion table with this
        /// value, and SaveVersion writes this value back. An existing file holding any other string
        /// that is not in the prior list is reported as out of date and left unmodified.
        /// </summary>
        private const string _standardCurrentDatabaseVersion = "D6253E95-6CF7-442F-8072-68E714894F35";
        /// <summary>
        /// Empty, so the standard Create path accepts only files that carry the current version
        /// string.
        /// </summary>
        private static readonly string[] _standardSupportedPriorReleasedDatabaseVersions = new string[] { };

        /// <summary>
        /// Held per instance so that CreateDatabaseWithSpecificVersionSupport can replace both the
        /// current and the accepted prior version strings. Mirrors do not copy them and leave them
        /// null, which is harmless only because mirrors never run Initialize.
        /// </summary>
        private readonly string _currentDatabaseVersion;
        private readonly string[] _supportedPriorReleasedDatabaseVersions;

        /// <summary>
        /// Null before connecting, after DisconnectFromAndDeleteDatabaseFile and after Dispose.
        /// HasValidConnection tests it, and most members dereference it with the null-forgiving
        /// operator, so calling them without a connection throws NullReferenceException.
        /// </summary>
        private CompiledCodeCacheDatabaseConnection? DatabaseConnection;
        /// <summary>
        /// Shared by reference with every mirror made by CreateMirror and handed to the connection
        /// object. TryTransact and the class hierarchy methods lock it, and VerifyLockHeld checks
        /// that it is held.
        /// </summary>
        private readonly object _connectionAccessLock;

        /// <summary>
        /// Shared with mirrors and given to BuildSpecTableAccess, so build specs loaded through any
        /// instance become visible to all of them.
        /// </summary>
        private readonly BuildSpecCache BuildSpecCache;
        private readonly ProjectInfo _projectInfo;
        private readonly string _databaseFilePath;
        /// <summary>
        /// Returns a name's current revision token and may set a source URI through its ref
        /// parameter. It supplies the tokens written on saves and the tokens that stored values are
        /// compared against on loads.
        /// </summary>
        private readonly GetRevisionTokenFunction _getRevisionToken;
        /// <summary>
        /// Invoked by HandleDatabaseAccessException. In instances built through CreateCore this is
        /// a wrapper that also sets a flag, so that preloading is skipped when the constructor
        /// reports a problem.
        /// </summary>
        private readonly Action<Exception>? _databaseAccessExceptionAction;
        /// <summary>
        /// Captured once in the constructor from the file's read-only attribute and copied by
        /// mirrors. CreateDatabaseTables skips all writes when it is set, and
        /// ValidateFileIsWritable returns its negation.
        /// </summary>
        private readonly bool _databaseFileIsReadOnly;
        private readonly DfirDependencyFactory _dependencyFactory;
        private readonly DatabaseBlobSerializer _blobSerializer;

        /// <summary>
        /// Makes Dispose idempotent: the connection is released at most once, even when both
        /// Dispose and the finalizer run.
        /// </summary>
        private bool _alreadyDisposed;

        /// <summary>
        /// Enumeration used to specify whether the database file operation has been or can be performed.
        /// </summary>
        private enum DatabaseFileState
        {
            /// <summary>
            /// Result of EvaluateFileState. Both Exists values make the constructor connect without
            /// creating the directory, and ExistsReadOnly also blocks table creation and the
            /// version write.
            /// </summary>
            DoesNotExist,
            ExistsReadOnly,
            ExistsWritable
        }

        /// <summary>
        /// Struct that represents the project information to create a cache database from.
        /// </summary>
        internal struct ProjectInfo
        {
            /// <summary>
            /// Gets the Project.
            /// </summary>
            public Project Project { get; private set; }

            /// <summary>
            /// Gets the path to the project file.
            /// </summary>
            public string ProjectFilePath { get; private set; }

            /// <summary>
            /// Gets a value indicating whether the project is a a single directory project.
            /// </summary>
            public bool IsSingleDirectoryProject { get; private set; }

            /// <summary>
            /// Project supplies the composition host for the dependency factory and is passed to
            /// the blob serializer. The path and the single-directory flag decide where
            /// GetActualDatabasePathFromProject places the database file.
            /// </summary>
            internal ProjectInfo(Project project, string projectPath, bool isSingleDirectoryProject)
            {
                Project = project;
                ProjectFilePath = projectPath;
                IsSingleDirectoryProject = isSingleDirectoryProject;
            }
        }

        /// <summary>
        /// Names of a cache entry table, the dependency table and the intersection table joining them.
        /// </summary>
        private struct DependencyIntersectionTables
        {
            public string CacheEntryTableName { get; }
            public string DependencyTableName { get; }
            public string IntersectionTableName { get; }

            /// <summary>
            /// The dependency side always refers to the shared Dependency table, so only the entry
            /// table and the joining table vary between the three combinations.
            /// </summary>
            private DependencyIntersectionTables(string cacheEntryTableName, string intersectionTableName)
            {
                CacheEntryTableName = cacheEntryTableName;
                DependencyTableName = CompiledCodeCacheDatabase.DependencyTableName;
                IntersectionTableName = intersectionTableName;
            }

            /// <summary>
            /// Pairs the hierarchy table with AllDependencies. Unlike the two link tables, the
            /// AllDependencies rows also carry a CompilePhase column.
            /// </summary>
            public static DependencyIntersectionTables BuildSpecHierarchy => new DependencyIntersectionTables(BuildSpecHierarchyTableName, AllDependenciesTableName);

            /// <summary>
            /// Passed to CreateDependencyIntersectionTables by the creation script, producing
            /// SemanticCacheEntryDependencyIntersection.
            /// </summary>
            public static DependencyIntersectionTables SemanticCache => new DependencyIntersectionTables(SemanticCacheEntryTableName, SemanticCacheEntryDependencyIntersectionTableName);

            /// <summary>
            /// Passed to CreateDependencyIntersectionTables by the creation script, producing
            /// CacheEntryDependencyIntersection.
            /// </summary>
            public static DependencyIntersectionTables CompiledCodeCache => new DependencyIntersectionTables(CompileCacheEntryTableName, CacheEntryDependencyIntersectionTableName);
        }

        #region Database Tables
        /// <summary>
        /// Key column names computed once through the connection's naming rule. They are used when
        /// deleting rows by id from these two tables.
        /// </summary>
        private string ClassHierarchyInformationTableId { get; } = TableId(ClassHierarchyInformationTableName);
        private string BuildSpecHierarchyTableId { get; } = TableId(BuildSpecHierarchyTableName);

        /// <summary>
        /// Every accessor below is created in ConnectToDatabaseFile and bound to the current
        /// connection. BuildSpecTable and DependencyTable are internal so that code outside the
        /// class can reach them directly.
        /// </summary>
        internal BuildSpecTableAccess? BuildSpecTable { get; private set; }
        private DependencyTypeTableAccess? DependencyTypeTable { get; set; }
        private DependencySignatureTableAccess? DependencySignatureTable { get; set; }
        internal DependencyTableAccess? DependencyTable { get; set; }

        private SemanticSignatureTableAccess? SemanticSignatureTable { get; set; }
        /// <summary>
        /// The caches below are created once in the main constructor and handed by reference to
        /// mirrors. The accessors that each connection builds therefore all read and write the same
        /// in-memory state.
        /// </summary>
        private SemanticCacheEntryIdAndRevisionTokenCache SemanticCacheEntryIdAndRevisionTokenCache { get; }
        private SemanticCacheEntryTableAccess? SemanticCacheEntryTable { get; set; }
        private IntersectionCache SemanticCacheEntrySignatureIntersectionCache { get; }
        private IntersectionCache CompileCacheEntryDependencyIntersectionCache { get; }
        private IntersectionCache SemanticCacheEntryDependencyIntersectionCache { get; }
        private IntersectionTableAccess? SemanticCacheEntrySignatureIntersectionTable { get; set; }
        private IntersectionTableAccess? CompileCacheEntryDependencyIntersectionTable { get; set; }
        private IntersectionTableAccess? SemanticCacheEntryDependencyIntersectionTable { get; set; }

        private CompileCacheEntryCache CompileCacheEntryCache { get; }
        private CompileCacheEntryTableAccess? CompileCacheEntryTable { get; set; }

        /// <summary>
        /// The two maps form a two-way mapping between class compile specs and
        /// ClassHierarchyInformation row ids, filled whenever rows are read or inserted. They are
        /// guarded by this separate lock, not by the connection lock. Field initializers give every
        /// instance, mirrors included, its own empty maps.
        /// </summary>
        private readonly object _classCompileSpecificationLock = new object();
        private readonly Dictionary<CompileSpecification, long> _classCompileSpecificationToId = new Dictionary<CompileSpecification, long>();
        private readonly Dictionary<long, CompileSpecification> _classIdToCompileSpecification = new Dictionary<long, CompileSpecification>();
        /// <summary>
        /// Maps a compile spec to its BuildSpecHierarchy row id. The Prepare and Complete steps for
        /// saving and deleting hierarchies use its presence as their coordination signal.
        /// </summary>
        private CompileSpecificationToIdCache BuildSpecHierarchyIdCache { get; }
        #endregion

        /// <summary>
        /// The script runs on every writable open, not only on new files, so each statement must
        /// use IF NOT EXISTS to stay a no-op for tables and indexes that already exist. CHECK
        /// constraints bound CompilePhase to 0..2, CompileState to 0..5 and IsValid to 0 or 1, so
        /// inserting an enum value outside these ranges fails in SQLite. Statements supplied by the
        /// accessor classes are interpolated in place, so those classes must also emit idempotent
        /// SQL.
        /// </summary>
        private readonly string _sqlCreateStatements =
$@"
CREATE TABLE IF NOT EXISTS {DatabaseVersionTableName} (
    {TableId(DatabaseVersionTableName)} INTEGER PRIMARY KEY NOT NULL,
    Version TEXT
);

{SymbolTableAccess.TableCreationSql}
{BuildSpecTableAccess.TableCreationSql}

CREATE TABLE IF NOT EXISTS {BuildSpecHierarchyTableName} (
    {TableId(BuildSpecHierarchyTableName)} INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    ExtendedQualifiedName TEXT NOT NULL,
    BuildSpecId INTEGER NOT NULL,
    ModificationToken TEXT NOT NULL,
    SourceFileUri TEXT NOT NULL,
    FOREIGN KEY ({BuildSpecTableAccess.TableId}) REFERENCES {BuildSpecTableName} ({BuildSpecTableAccess.TableId}),
    UNIQUE (ExtendedQualifiedName, {BuildSpecTableAccess.TableId})
);
CREATE UNIQUE INDEX IF NOT EXISTS BuildSpecHierarchyIndex on {BuildSpecHierarchyTableName} (ExtendedQualifiedName ASC, {BuildSpecTableAccess.TableId} ASC);

CREATE TABLE IF NOT EXISTS {AllDependenciesTableName} (
    {TableId(BuildSpecHierarchyTableName)} INTEGER NOT NULL,
    {TableId(DependencyTableName)} INTEGER NOT NULL,
    CompilePhase INTEGER NOT NULL CHECK(CompilePhase>=0 AND CompilePhase<=2),
    FOREIGN KEY ({TableId(BuildSpecHierarchyTableName)}) REFERENCES {BuildSpecHierarchyTableName} ({TableId(BuildSpecHierarchyTableName)}),
    FOREIGN KEY ({TableId(DependencyTableName)}) REFERENCES {DependencyTableName} ({TableId(DependencyTableName)}),
    UNIQUE ({TableId(BuildSpecHierarchyTableName)}, {TableId(DependencyTableName)}, CompilePhase)
);
CREATE UNIQUE INDEX IF NOT EXISTS AllDependenciesIndex on {AllDependenciesTableName} ({TableId(BuildSpecHierarchyTableName)}, {TableId(DependencyTableName)}, CompilePhase);
CREATE INDEX IF NOT EXISTS AllDependenciesDependencyIdIndex on {AllDependenciesTableName} ({TableId(DependencyTableName)});

CREATE TABLE IF NOT EXISTS {IsSemanticallyValidTableName} (
    ExtendedQualifiedName TEXT NOT NULL,
    {BuildSpecTableAccess.TableId} INTEGER NOT NULL,
    IsValid INTEGER NOT NULL CHECK(IsValid==0 OR IsValid==1), /* SQLite does not have BOOL */    
    ModificationToken TEXT NOT NULL,
    SourceFileUri TEXT NOT NULL,
    PRIMARY KEY (ExtendedQualifiedName, {BuildSpecTableAccess.TableId}),
    FOREIGN KEY ({BuildSpecTableAccess.TableId}) REFERENCES {BuildSpecTableName} ({BuildSpecTableAccess.TableId})
);
CREATE UNIQUE INDEX IF NOT EXISTS IsSemanticallyValidIndex on {IsSemanticallyValidTableName} (ExtendedQualifiedName, {BuildSpecTableAccess.TableId});

CREATE TABLE IF NOT EXISTS {ClassHierarchyInformationTableName} (
    {TableId(ClassHierarchyInformationTableName)} INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    ClassExtendedQualifiedName TEXT NOT NULL,
    ClassBuildSpecId INTEGER NOT NULL,
    ParentClassId INTEGER,
    FOREIGN KEY (ClassBuildSpecId) REFERENCES {BuildSpecTableName} ({BuildSpecTableAccess.TableId}),
    FOREIGN KEY (ParentClassId) REFERENCES {ClassHierarchyInformationTableName} ({TableId(ClassHierarchyInformationTableName)}) ON DELETE SET NULL
);
CREATE UNIQUE INDEX IF NOT EXISTS ClassHierarchyInformationIndex on {ClassHierarchyInformationTableName} (ClassExtendedQualifiedName, ClassBuildSpecId);

CREATE TABLE IF NOT EXISTS {DynamicApiInformationTableName} (
    DynamicApiExtendedQualifiedName TEXT NOT NULL,
    DynamicApiBuildSpecId INTEGER NOT NULL,
    DeclaringClassId INTEGER NOT NULL,
    PRIMARY KEY (DynamicApiExtendedQualifiedName, DynamicApiBuildSpecId),
    FOREIGN KEY (DynamicApiBuildSpecId) REFERENCES {BuildSpecTableName} ({BuildSpecTableAccess.TableId}),
    FOREIGN KEY (DeclaringClassId) REFERENCES {ClassHierarchyInformationTableName} ({TableId(ClassHierarchyInformationTableName)}) ON DELETE CASCADE
);
CREATE UNIQUE INDEX IF NOT EXISTS DynamicApiInformationIndex on {DynamicApiInformationTableName} (DynamicApiExtendedQualifiedName, DynamicApiBuildSpecId);

CREATE TABLE IF NOT EXISTS {CompileCacheEntryTableName} (
    {TableId(CompileCacheEntryTableName)} INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    ExtendedQualifiedName TEXT NOT NULL,
    {BuildSpecTableAccess.TableId} INTEGER NOT NULL,
    CompileState INTEGER CHECK(CompileState>=0 AND CompileState<=5),
    BuiltPackage BLOB,
    CompileSignature BLOB,
    ModificationToken TEXT NOT NULL,
    SourceFileUri TEXT NOT NULL,
    FOREIGN KEY ({BuildSpecTableAccess.TableId}) REFERENCES {BuildSpecTableName} ({BuildSpecTableAccess.TableId}),
    UNIQUE (ExtendedQualifiedName, {BuildSpecTableAccess.TableId})
);
CREATE UNIQUE INDEX IF NOT EXISTS CacheEntryIndex on {CompileCacheEntryTableName} (ExtendedQualifiedName ASC, {BuildSpecTableAccess.TableId} ASC);

{DependencyTypeTableAccess.TableCreationSql}
{DependencySignatureTableAccess.TableCreationSql}
{DependencyTableAccess.TableCreationSql}

{CreateDependencyIntersectionTables(DependencyIntersectionTables.CompiledCodeCache)}

CREATE TABLE IF NOT EXISTS {GenericNamesTableName} (
    {TableId(GenericNamesTableName)} INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    GenericName TEXT NOT NULL,
    InputAndOutputTypes BLOB NOT NULL,
    UNIQUE (GenericName)
);
CREATE UNIQUE INDEX IF NOT EXISTS GenericNameIndex on {GenericNamesTableName} (GenericName ASC);

CREATE TABLE IF NOT EXISTS {SemanticCacheEntryTableName} (
    {TableId(SemanticCacheEntryTableName)} INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    ExtendedQualifiedName TEXT NOT NULL,
    {BuildSpecTableAccess.TableId} INTEGER NOT NULL,
    ModificationToken TEXT NOT NULL,
    SourceFileUri TEXT NOT NULL,
    FOREIGN KEY ({BuildSpecTableAccess.TableId}) REFERENCES {BuildSpecTableName} ({BuildSpecTableAccess.TableId}),
    UNIQUE (ExtendedQualifiedName, {BuildSpecTableAccess.TableId})
);
CREATE UNIQUE INDEX IF NOT EXISTS SemanticCacheEntryIndex on {SemanticCacheEntryTableName} (ExtendedQualifiedName ASC, {BuildSpecTableAccess.TableId} ASC);

{SemanticSignatureTableAccess.TableCreationSql}

CREATE TABLE IF NOT EXISTS {SemanticCacheEntrySignatureIntersectionTableName} (
    {TableId(SemanticCacheEntryTableName)} INTEGER NOT NULL,
    {SemanticSignatureTableAccess.TableId} INTEGER NOT NULL,
    PRIMARY KEY ({TableId(SemanticCacheEntryTableName)}, {SemanticSignatureTableAccess.TableId}),
    FOREIGN KEY ({TableId(SemanticCacheEntryTableName)}) REFERENCES {SemanticCacheEntryTableName} ({TableId(SemanticCacheEntryTableName)}),
    FOREIGN KEY ({SemanticSignatureTableAccess.TableId}) REFERENCES SemanticSignature ({SemanticSignatureTableAccess.TableId})
);

{CreateDependencyIntersectionTables(DependencyIntersectionTables.SemanticCache)}
";

        /// <summary>
        /// Emits, for one entry table, a unique index on the Dependency table, a link table keyed
        /// on (entry id, dependency id) with foreign keys to both sides, and an index on the link
        /// table's dependency id column. For CompiledCodeCache the link table is
        /// CacheEntryDependencyIntersection, joining CacheEntry to Dependency. The script calls
        /// this twice, so the unique index on Dependency is emitted twice under the same name, and
        /// the second copy is skipped by IF NOT EXISTS.
        /// </summary>
        private static string CreateDependencyIntersectionTables(DependencyIntersectionTables dependencyTables)
        {
            string dependencyTableName = dependencyTables.DependencyTableName;
            string intersectionTableName = dependencyTables.IntersectionTableName;
            string cacheEntryTableName = dependencyTables.CacheEntryTableName;
            return
$@"
CREATE UNIQUE INDEX IF NOT EXISTS {TableUniqueIndex(dependencyTableName)} on {dependencyTableName} 
    (ExtendedQualifiedName ASC, {BuildSpecTableAccess.TableId} ASC, IsDependencyNeededAtRuntime ASC, Status ASC, {DependencyTypeTableAccess.TableId}  ASC, {DependencySignatureTableAccess.TableId} ASC);

CREATE TABLE IF NOT EXISTS {intersectionTableName} (
    {TableId(cacheEntryTableName)} INTEGER NOT NULL,
    {TableId(dependencyTableName)} INTEGER NOT NULL,
    PRIMARY KEY ({TableId(cacheEntryTableName)}, {TableId(dependencyTableName)}),
    FOREIGN KEY ({TableId(cacheEntryTableName)}) REFERENCES {cacheEntryTableName} ({TableId(cacheEntryTableName)}),
    FOREIGN KEY ({TableId(dependencyTableName)}) REFERENCES {dependencyTableName} ({TableId(dependencyTableName)})
);
CREATE INDEX IF NOT EXISTS {intersectionTableName}{TableId(dependencyTableName)}Index on {intersectionTableName} ({TableId(dependencyTableName)});
";
        }

        /// <summary>
        /// Goes through the connection's naming rule so that the schema text and the queries agree
        /// on the key column names.
        /// </summary>
        private static string TableId(string tableName)
        {
            return CompiledCodeCacheDatabaseConnection.TableId(tableName);
        }

        private static string TableUniqueIndex(string tableName)
        {
            return CompiledCodeCacheDatabaseConnection.TableUniqueIndex(tableName);
        }

        /// <summary>
        /// Any SQLiteException raised while checking the table or reading the version counts as out
        /// of date instead of propagating. The version is read again when it is not the current
        /// one, to test it against the prior list.
        /// </summary>
        private bool IsDatabaseFileUpToDate()
        {
            // We return true only if the database version table exists and the stored version is the current or a supported prior version
            try
            {
                return DoesDatabaseVersionTableExist() && (GetVersionFromDatabase() == _currentDatabaseVersion
                    || _supportedPriorReleasedDatabaseVersions.Contains(GetVersionFromDatabase()));
            }
            catch (SQLiteException)
            {
                return false;
            }
        }

        private bool DoesDatabaseVersionTableExist()
        {
            return DatabaseConnection!.DoesTableExist(DatabaseVersionTableName);
        }

        /// <summary>
        /// Column 0 is the fixed key and column 1 is Version. Single throws
        /// InvalidOperationException when the table holds zero rows or more than one, and that
        /// exception is not caught by IsDatabaseFileUpToDate. SaveVersion writes key 1 with
        /// Replace, so files written here hold exactly one row.
        /// </summary>
        private string GetVersionFromDatabase()
        {
            return ConvertToString(DatabaseConnection!.SelectAllColumnsAndRows(DatabaseVersionTableName).Single()[1]);
        }

        /// <summary>
        /// Empties the shared build spec cache and the class-id maps, drops the table accessors and
        /// closes the connection before deleting the file, so the file is no longer held open.
        /// Returns false when the delete fails with an I/O or access error. In either case the
        /// instance ends without a connection, so HasValidConnection becomes false.
        /// </summary>
        internal bool DisconnectFromAndDeleteDatabaseFile()
        {
            BuildSpecCache.ClearLoadedBuildSpecs();
            lock (_classCompileSpecificationLock)
            {
                _classCompileSpecificationToId.Clear();
                _classIdToCompileSpecification.Clear();
            }
            BuildSpecTable?.Dispose();
            BuildSpecTable = null;
            DependencyTable = null;
            DependencyTypeTable = null;
            DependencySignatureTable = null;
            SemanticSignatureTable = null;
            DatabaseConnection?.Dispose();
            DatabaseConnection = null;

            try
            {
                LongPathFile.Delete(_databaseFilePath);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// With no callback supplied, errors routed here produce nothing beyond whatever logging
        /// the caller already did.
        /// </summary>
        private void HandleDatabaseAccessException(Exception exception)
        {
            _databaseAccessExceptionAction?.Invoke(exception);
        }

        private NationalInstruments.Composition.ICompositionHost Host => _projectInfo.Project.Host;

        /// <summary>
        /// Checks whether the file for this database is writable.  Throws an exception if the file does not exist.
        /// </summary>
        public bool ValidateFileIsWritable()
        {
            // Returns true straight away when a connection is open and the file was writable when
            // the constructor ran, without touching the disk.
            if (DatabaseConnection != null && !_databaseFileIsReadOnly)
            {
                return true;
            }
            // Re-checks the file only to throw when it is missing. The answer returned still comes
            // from the read-only flag captured at construction, not from the state just read.
            var fileState = EvaluateFileState();
            if (fileState == DatabaseFileState.DoesNotExist)
            {
                throw new InvalidStateException("The .lvcodedb file does not exist.");
            }
            return !_databaseFileIsReadOnly;
        }

        /// <summary>
        /// For a project at C:\p\Demo.proj, the file is named Demo plus
        /// CompiledCodeCacheService.FileExtension. It is placed in C:\p\.cache, or in the folder
        /// named by Project.SingleDirectoryName when the project is a single-directory project.
        /// </summary>
        private static string GetActualDatabasePathFromProject(ProjectInfo projectInfo)
        {
            // The actual database file path is under a special directory.
            // Using LongPath already resolves any slashes/backslashes mixed in the previous path
            var projectPath = projectInfo.ProjectFilePath;
            var projectDirectory = LongPath.GetDirectoryName(projectPath);
            var projectNameWithoutExtension = LongPath.GetFileNameWithoutExtension(projectPath);
            var databaseFileName = projectNameWithoutExtension + CompiledCodeCacheService.FileExtension;
            if (projectInfo.IsSingleDirectoryProject)
            {
                return LongPath.Combine(projectDirectory, Project.SingleDirectoryName, databaseFileName);
            }
            else
            {
                return LongPath.Combine(projectDirectory, $".cache", databaseFileName);
            }
        }

        /// <summary>
        /// Create a new CodeDatabaseCache from a project.
        /// </summary>
        /// <param name="projectInfo">ProjectFile to create database file from</param>
        /// <param name="getRevisionToken">delegate to check for revision token</param>
        /// <param name="databaseAccessExceptionAction">Callback to perform if there is an issue with accessing the database</param>
        /// <returns>returns compiled code cache database or null if exception occurred</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope",
            Justification = @"
            The object returned by this method must be disposed by the caller next.
            See added suppression section SuppressMessage(""Microsoft.Design"", ""CA1031:DoNotCatchGeneralExceptionTypes"") below for our review of the exceptions caught for CompiledCodeCacheDatabase.Create() method.
          ")]
        internal static CompiledCodeCacheDatabase? Create(ProjectInfo projectInfo,
            GetRevisionTokenFunction getRevisionToken,
            Action<Exception>? databaseAccessExceptionAction = null)
        {
            // The actual db file path may be chosen differently depending on the project and options.
            var path = GetActualDatabasePathFromProject(projectInfo);
            // Uses the standard version strings. A null result means a caught exception during
            // creation, already passed to the callback. A non-null result can still be unusable,
            // for example an out-of-date file, where the callback fired and preloading was
            // skipped.
            return CreateCore(projectInfo, getRevisionToken, path, databaseAccessExceptionAction,
                _standardCurrentDatabaseVersion, _standardSupportedPriorReleasedDatabaseVersions);
        }

        /// <summary>
        /// Create a new CodeDatabaseCache from a project with a specific database version support.
        /// </summary>
        /// <param name="projectInfo">ProjectFile to create database file from</param>
        /// <param name="getRevisionToken">delegate to check for revision token</param>
        /// <param name="currentDatabaseVersion">Current version string that needs to be the same to access the database</param>
        /// <param name="supportedPriorReleasedDatabaseVersions">Prior version strings of database that can be upgraded to the current version</param>
        /// <returns>returns compiled code cache database or null if exception occurred</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope",
            Justification = @"
            The object returned by this method must be disposed by the caller next.
            See added suppression section SuppressMessage(""Microsoft.Design"", ""CA1031:DoNotCatchGeneralExceptionTypes"") below for our review of the exceptions caught for CompiledCodeCacheDatabase.Create() method.
          ")]
        internal static CompiledCodeCacheDatabase? CreateDatabaseWithSpecificVersionSupport(ProjectInfo projectInfo,
            GetRevisionTokenFunction getRevisionToken,
            string currentDatabaseVersion,
            string[] supportedPriorReleasedDatabaseVersions)
        {
            // The actual db file path may be chosen differently depending on the project and options.
            var path = GetActualDatabasePathFromProject(projectInfo);
            // No callback is passed, so problems the constructor reports without throwing leave no
            // trace apart from the skipped preload. Callers should check HasValidConnection and
            // the state of the tables.
            return CreateCore(projectInfo, getRevisionToken, path, null,
                currentDatabaseVersion, supportedPriorReleasedDatabaseVersions);
        }

        /// <summary>
        /// Reads only the in-memory build spec cache and does not query the database.
        /// </summary>
        internal IEnumerable<NationalInstruments.Dfir.BuildSpec> GetAllLoadedBuildSpecs()
        {
            return BuildSpecCache.GetAllLoadedBuildSpecs();
        }

        /// <summary>
        /// Create a new CodeDatabaseCache from a project.
        /// </summary>
        /// <param name="projectInfo">ProjectFile to create database file from</param>
        /// <param name="getRevisionToken">delegate to check for revision token</param>
        /// <param name="databaseFilePath">the actual path to the database file</param>
        /// <param name="databaseAccessExceptionAction">Callback to perform if there is an issue with accessing the database, the database will also not be created</param>
        /// <param name="currentDatabaseVersion">Current version string that needs to be the same to access the database</param>
        /// <param name="supportedPriorReleasedDatabaseVersions">Prior version strings of database that can be upgraded to the current version</param>
        /// <returns>returns compiled code cache database or null if exception occurred</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = @"Shared code used for testing, release code should never use this overload
                    although there were no dispose concerns with the new database object itself from the return, which is always disposed by caller of the public create")]
        private static CompiledCodeCacheDatabase? CreateCore(ProjectInfo projectInfo, GetRevisionTokenFunction getRevisionToken,
            string databaseFilePath, Action<Exception>? databaseAccessExceptionAction,
            string currentDatabaseVersion, string[] supportedPriorReleasedDatabaseVersions)
        {
            // Runs the preloads only when the connection exists and no error was reported during
            // construction. Build specs are loaded first, then dependencies, semantic entries,
            // signatures, link tables and compile entries. Each loader logs, reports and rethrows,
            // so the first failure skips the remaining loaders and reaches the catch below only if
            // ShouldCatchDuringDatabaseCreate accepts its type.
            void LoadAndCacheTables(CompiledCodeCacheDatabase? database, bool exceptionOccurred)
            {
                if (database != null && database.HasValidConnection && !exceptionOccurred)
                {
                    database.LoadAndCacheAllBuildSpecs();
                    database.LoadAndCacheAllDependencies();
                    database.LoadAndCacheAllSemanticEntryInfo();
                    database.LoadAndCacheAllSemanticSignatures();
                    database.LoadAndCacheIntersectionTables();
                    database.LoadAndCacheAllCompileCacheEntries();
                }
            }
            // Declared outside the try so that the catch can dispose an instance whose constructor
            // succeeded but whose preload threw.
            CompiledCodeCacheDatabase? database = null;
            try
            {
                // Create a wrapper for the action to set a boolean if an exception occurs
                var exceptionOccurred = false;
                // The lambda captures the local variable, so once the constructor returns,
                // exceptionOccurred reflects any error the constructor reported through the
                // callback without throwing, such as an out-of-date version.
                Action<Exception>? actionWrapper = (exception) =>
                {
                    databaseAccessExceptionAction?.Invoke(exception);
                    exceptionOccurred = true;
                };

                database = new CompiledCodeCacheDatabase(projectInfo, getRevisionToken,
                    databaseFilePath, actionWrapper, currentDatabaseVersion, supportedPriorReleasedDatabaseVersions);
                LoadAndCacheTables(database, exceptionOccurred);
                return database;
            }
            catch (Exception e) when (ShouldCatchDuringDatabaseCreate(e))
            {
                // Closes any connection that was opened before the failure, then passes the
                // exception to the caller's callback (not to the wrapper) and returns null.
                database?.Dispose();
                databaseAccessExceptionAction?.Invoke(e);
            }
            return null;
        }

        /// <summary>
        /// Loader errors (DllNotFoundException, BadImageFormatException), file and access errors,
        /// ArgumentException and SQLiteException are absorbed during creation. ArgumentException is
        /// what ConnectToDatabaseFile throws for an unusable path. Every other type propagates out
        /// of Create and CreateMirror.
        /// </summary>
        private static bool ShouldCatchDuringDatabaseCreate(Exception e)
        {
            // If any of the following exceptions occur, we can keep the dll loaded.
            // We should log these errors as well, such as in the databaseAccessExceptionAction.
            return e is System.DllNotFoundException
                || e is System.UnauthorizedAccessException
                || e is System.BadImageFormatException
                || e is System.IO.IOException
                || e is System.ArgumentException
                || e is SQLiteException;
        }

        /// <summary>
        /// Gets whether this instance is holding a valid database connection.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "The nullable annotations are imprecise, if this passes then Database Connection is not null")]
        public bool HasValidConnection => DatabaseConnection != null;

        /// <summary>
        /// Creates a new instance of this database from another instance.  See ctor for more info on
        /// nuances to its usage.
        /// </summary>
        /// <param name="original">The database instance to create a mirror of</param>
        /// <returns>A new instance of the database class</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope",
            Justification = @"The object returned by this method must be disposed by the caller next.
             See added suppression section SuppressMessage(""Microsoft.Design"", ""CA1031:DoNotCatchGeneralExceptionTypes"") below for our review of the exceptions caught for CreateMirror() method.")]
        internal static CompiledCodeCacheDatabase? CreateMirror(CompiledCodeCacheDatabase original)
        {
            // Construct a database instance, then attempt to make and validate
            // the connection to the sqlite db file
            // Exception caught in order to be able to recover in case there are issues
            // building a new database object.
            try
            {
                // Connects with databaseFileExists set to true, so no directory is created and no
                // tables or version are written. When the SQLite open fails, the mirror is
                // disposed and null is returned, and exceptions of the accepted types are dropped
                // without reaching any callback.
                var database = new CompiledCodeCacheDatabase(original);
                if (database.ConnectToDatabaseFile(true))
                {
                    return database;
                }
                database.Dispose();
            }
            catch (Exception e) when (ShouldCatchDuringDatabaseCreate(e))
            {
                // Ignoring if there is an issue building the database object, we need to ignore
                // since the mirror attempts to connect to an existing database and it may fail
            }
            return null;
        }

        /// <summary>
        /// Instances created by this ctor should not have another call made to their "Initialize"
        /// since they're assumed to be in an 'initialized' state.  Also they should only be used
        /// to create a new connection to the sqlite database (i.e. 'ConnectToDatabaseFile()' or
        /// 'ConnectToDatabaseFile(true)'), for all other purposes only the original instance should
        /// be used.  What differentiates mirrored instances from other CompiledCodeCacheDatabases is
        /// the fact that things like hierarchy information, locks, etc. are all shared between
        /// the two objects.
        /// </summary>
        /// <param name="original">The original instance to create a mirror of</param>
        private CompiledCodeCacheDatabase(CompiledCodeCacheDatabase original)
        {
            Verifier.VerifyArgumentIsNotNull(original, "The database being mirrored cannot be null.");

            // Copies references, not contents. The caches, serializer, dependency factory,
            // revision-token delegate, exception callback and connection lock are all shared with
            // the original, so work done through either instance is visible to the other and
            // serialized on the same lock. The mirror has no connection until CreateMirror calls
            // ConnectToDatabaseFile.
            _databaseFilePath = original._databaseFilePath;
            _projectInfo = original._projectInfo;
            _dependencyFactory = original._dependencyFactory;
            _getRevisionToken = original._getRevisionToken;
            _connectionAccessLock = original._connectionAccessLock;
            _databaseAccessExceptionAction = original._databaseAccessExceptionAction;

            BuildSpecCache = original.BuildSpecCache;
            SemanticCacheEntryIdAndRevisionTokenCache = original.SemanticCacheEntryIdAndRevisionTokenCache;
            SemanticCacheEntrySignatureIntersectionCache = original.SemanticCacheEntrySignatureIntersectionCache;
            CompileCacheEntryDependencyIntersectionCache = original.CompileCacheEntryDependencyIntersectionCache;
            SemanticCacheEntryDependencyIntersectionCache = original.SemanticCacheEntryDependencyIntersectionCache;
            CompileCacheEntryCache = original.CompileCacheEntryCache;
            BuildSpecHierarchyIdCache = original.BuildSpecHierarchyIdCache;
            _blobSerializer = original._blobSerializer;
            _databaseFileIsReadOnly = original._databaseFileIsReadOnly;

            // The original must already have connected, because these accessors are read with the
            // null-forgiving operator. ConnectToDatabaseFile, which CreateMirror calls next,
            // replaces all three with accessors bound to the mirror's own connection and the
            // shared caches.
            CreateIntersectionTables(original);
        }

        /// <summary>
        /// Create a new CompiledCodeCacheDatabase from a database file name
        /// </summary>
        /// <param name="projectInfo">projectInfo containing project file to create database file from</param>
        /// <param name="getRevisionToken">delegate to check for revision token</param>
        /// <param name="databaseFilePath">Database file path</param>
        /// <param name="databaseAccessExceptionAction">Callback to perform if trying to access the database fails</param>
        /// <param name="currentDatabaseVersion">Current version string that needs to be the same to access the database</param>
        /// <param name="supportedPriorReleasedDatabaseVersions">Prior version strings of database that can be upgraded to the current version</param>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope",
            Justification = @"The object returned by this method must be disposed by the caller next.
             See added suppression section SuppressMessage(""Microsoft.Design"", ""CA1031:DoNotCatchGeneralExceptionTypes"") below for our review of the exceptions caught for CreateCore() method.")]
        private CompiledCodeCacheDatabase(ProjectInfo projectInfo, GetRevisionTokenFunction getRevisionToken,
            string databaseFilePath,
            Action<Exception>? databaseAccessExceptionAction,
            string currentDatabaseVersion, string[] supportedPriorReleasedDatabaseVersions)

        {
            // Every argument check runs before any field is set. projectInfo is a struct and
            // cannot be null here.
            Verifier.VerifyArgumentIsNotNull(getRevisionToken, "The delegate cannot be null.");
            Verifier.VerifyArgumentIsNotNull(databaseFilePath, "The path cannot be null.");
            Verifier.VerifyArgumentIsNotNull(currentDatabaseVersion, "currentDatabaseVersion cannot be null.");
            Verifier.VerifyArgumentIsNotNull(supportedPriorReleasedDatabaseVersions, "supportedPriorReleasedDatabaseVersions cannot be null.");
            _currentDatabaseVersion = currentDatabaseVersion;
            _supportedPriorReleasedDatabaseVersions = supportedPriorReleasedDatabaseVersions;

            _databaseFilePath = databaseFilePath;
            _projectInfo = projectInfo;
            // The factory turns loaded dependency creation arguments into dependency objects in
            // TryLoadDependencies and IsOutOfDateRecursive.
            _dependencyFactory = new DfirDependencyFactory(Host);
            _getRevisionToken = getRevisionToken;
            _databaseAccessExceptionAction = databaseAccessExceptionAction;
            _connectionAccessLock = new object();

            // Fresh caches for this instance. Mirrors later built from it receive these same
            // objects.
            BuildSpecCache = new BuildSpecCache();
            _blobSerializer = new DatabaseBlobSerializer(_projectInfo.Project);
            SemanticCacheEntrySignatureIntersectionCache = new IntersectionCache();
            CompileCacheEntryDependencyIntersectionCache = new IntersectionCache();
            SemanticCacheEntryDependencyIntersectionCache = new IntersectionCache();
            SemanticCacheEntryIdAndRevisionTokenCache = new SemanticCacheEntryIdAndRevisionTokenCache();
            CompileCacheEntryCache = new CompileCacheEntryCache();
            BuildSpecHierarchyIdCache = new CompileSpecificationToIdCache();

            // The read-only status is fixed here for the life of the instance, so a change to the
            // file attribute made later is not seen by CreateDatabaseTables.
            var fileState = EvaluateFileState();
            _databaseFileIsReadOnly = fileState == DatabaseFileState.ExistsReadOnly;

            // The projectInfo could represent a project that does not yet have any database,
            // so we can't always expect the database file to exist yet, but if it exists, take it as it is.
            var shouldConnectToExistingDatabaseFile = (fileState == DatabaseFileState.ExistsReadOnly || fileState == DatabaseFileState.ExistsWritable);
            // Passing false makes ConnectToDatabaseFile create the parent directory first.
            // Initialize then writes the tables and the current version into the new file.
            Initialize(shouldConnectToExistingDatabaseFile);
        }

        private void Initialize(bool initializeToExistingDatabaseFile)
        {
            // Connect to an existing SQLite database or create an empty one.
            if (!ConnectToDatabaseFile(initializeToExistingDatabaseFile))
            {
                HandleDatabaseAccessException(new System.IO.FileFormatException("SqlLite exception when opening database"));
                return;
            }
            // Read the version from the database or make sure our tables exist, depending on whether we initialized
            // against an existing database or a new database
            if (initializeToExistingDatabaseFile && !IsDatabaseFileUpToDate())
            {
                HandleDatabaseAccessException(new System.IO.FileFormatException("Database version out of date"));
                return;
            }
            // Runs for new files and for existing writable files. For a file at a supported prior
            // version, the idempotent script adds any missing tables and SaveVersion overwrites
            // the stored version with the current string.
            CreateDatabaseTables();
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Opening the database opens LVSQLiteInterop.dll, which may throw import library errors which are unreachable by the managed compiler.")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Creating database table accesses is dependent on DatabaseConnection state, Dispose will be called on everything when the database is disposed.")]
        private bool ConnectToDatabaseFile(bool databaseFileExists)
        {
            try
            {
                // create the directory for the database first if it doesn't exist
                if (!databaseFileExists)
                {
                    LongPathDirectory.CreateDirectory(LongPath.GetDirectoryName(_databaseFilePath));
                }

                // Every accessor below is bound to this connection and, where given, to the shared
                // caches. Building them again on a later connect replaces the previous set.
                DatabaseConnection = new CompiledCodeCacheDatabaseConnection(_databaseFilePath, _connectionAccessLock);

                // Collects foreign-reference relations as each accessor is built and is passed to
                // the BuildSpec, DependencySignature, Dependency and SemanticSignature accessors.
                var referenceManager = new ForeignReferenceManager(DatabaseConnection);
                BuildSpecTable = new BuildSpecTableAccess(DatabaseConnection, BuildSpecCache, referenceManager);
                AddForeignReferencesToBuildSpecTable(referenceManager);

                DependencyTypeTable = new DependencyTypeTableAccess(DatabaseConnection);
                referenceManager.AddForeignReference(DependencyTableName, "DependencyType");

                DependencySignatureTable = new DependencySignatureTableAccess(DatabaseConnection, referenceManager, _blobSerializer);
                referenceManager.AddForeignReference(DependencyTableName, "DependencySignature");

                DependencyTable = new DependencyTableAccess(DatabaseConnection, referenceManager, BuildSpecTable, DependencyTypeTable, DependencySignatureTable);

                // Rebuilt on every connect so that the link accessors use this connection and keep
                // sharing the three link caches.
                CreateIntersectionTables();
                SemanticCacheEntryTable = new SemanticCacheEntryTableAccess(DatabaseConnection, BuildSpecTable, SemanticCacheEntryIdAndRevisionTokenCache);

                SemanticSignatureTable = new SemanticSignatureTableAccess(DatabaseConnection, referenceManager, _blobSerializer, Host);
                // The link table's foreign key names SemanticSignature literally, and this
                // registration uses the same name.
                referenceManager.AddForeignReference(SemanticCacheEntrySignatureIntersectionTableName, "SemanticSignature");

                CompileCacheEntryTable = new CompileCacheEntryTableAccess(DatabaseConnection, CompileCacheEntryCache);
            }
            catch (SQLiteException)
            {
                return false;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                throw new ArgumentException(System.FormattableString.Invariant($"Invalid path for the database file: {_databaseFilePath}"));
            }
            return true;
        }

        /// <summary>
        /// The second table name passed to each accessor becomes its LeftTableName, which
        /// IsOutOfDateRecursive hands to GetCacheEntryId. For the two dependency links it must
        /// therefore be SemanticCacheEntry or CacheEntry, the only names that switch accepts.
        /// </summary>
        private void CreateIntersectionTables()
        {
            SemanticCacheEntrySignatureIntersectionTable = new IntersectionTableAccess(DatabaseConnection!, SemanticCacheEntrySignatureIntersectionCache,
                    SemanticCacheEntrySignatureIntersectionTableName, SemanticCacheEntryTableName, "SemanticSignature");

            SemanticCacheEntryDependencyIntersectionTable = new IntersectionTableAccess(DatabaseConnection!, SemanticCacheEntryDependencyIntersectionCache,
                SemanticCacheEntryDependencyIntersectionTableName, SemanticCacheEntryTableName, DependencyTableName);

            CompileCacheEntryDependencyIntersectionTable = new IntersectionTableAccess(DatabaseConnection!, CompileCacheEntryDependencyIntersectionCache,
                    CacheEntryDependencyIntersectionTableName, CompileCacheEntryTableName, DependencyTableName);
        }

        private void CreateIntersectionTables(CompiledCodeCacheDatabase original)
        {
            SemanticCacheEntrySignatureIntersectionTable = new IntersectionTableAccess(original.SemanticCacheEntrySignatureIntersectionTable!);
            SemanticCacheEntryDependencyIntersectionTable = new IntersectionTableAccess(original.SemanticCacheEntryDependencyIntersectionTable!);
            CompileCacheEntryDependencyIntersectionTable = new IntersectionTableAccess(original.CompileCacheEntryDependencyIntersectionTable!);
        }

        /// <summary>
        /// Registers BuildSpec as the table referenced through the BuildSpec id column of
        /// CacheEntry, BuildSpecHierarchy, SemanticCacheEntry and Dependency.
        /// </summary>
        private void AddForeignReferencesToBuildSpecTable(ForeignReferenceManager referenceManager)
        {
            string[] tableNames = new string[] { CompileCacheEntryTableName, BuildSpecHierarchyTableName, SemanticCacheEntryTableName, DependencyTableName };
            foreach (string tableName in tableNames)
            {
                referenceManager.AddForeignReference(new TableNameAndColumn(tableName, BuildSpecTableAccess.TableId), BuildSpecTableName);
            }
        }

        /// <summary>
        /// A missing file gives DoesNotExist; otherwise the read-only attribute decides between the
        /// two Exists states.
        /// </summary>
        private DatabaseFileState EvaluateFileState()
        {
            if (LongPathFile.Exists(_databaseFilePath))
            {
                return LongPathFile.IsReadOnly(_databaseFilePath) ? DatabaseFileState.ExistsReadOnly : DatabaseFileState.ExistsWritable;
            }
            return DatabaseFileState.DoesNotExist;
        }

        /// <summary>
        /// Skipped for read-only files, so a read-only file must already hold every table. The
        /// script and the version write share one transaction, so a failure rolls both back. That
        /// failure is logged and sent to the event source, not to the access callback, and its
        /// false result is not checked here.
        /// </summary>
        private void CreateDatabaseTables()
        {
            if (_databaseFileIsReadOnly)
            {
                return;
            }
            TryTransact(db =>
            {
                DatabaseConnection!.ExecuteCommand(_sqlCreateStatements);
                SaveVersion();
            });
        }

        private void SaveVersion()
        {
            // The key is fixed at 1 and inserted with Replace, so repeated saves overwrite a
            // single row, which GetVersionFromDatabase then reads with Single.
            var database_version_key = GetPair(TableId(DatabaseVersionTableName), 1);
            var version = GetPair("Version", _currentDatabaseVersion);
            DatabaseConnection!.Insert(DatabaseVersionTableName, CompiledCodeCacheDatabaseConnection.ColumnNamesAndValues(
                database_version_key, version), InsertionConflictResolution.Replace);
        }

        #region IDisposable Members
        /// <summary>
        /// Only the connection is released. When called from the finalizer (isDisposing false)
        /// nothing is touched, because the connection is a managed object that may already have
        /// been finalized.
        /// </summary>
        private void Dispose(bool isDisposing)
        {
            if (_alreadyDisposed)
            {
                return;
            }
            if (isDisposing)
            {
                // get rid of managed resources
                DatabaseConnection?.Dispose();
                DatabaseConnection = null;
            }
            // get rid of unmanaged resources.
            _alreadyDisposed = true;
        }

        public void Dispose()
        {
            // After an explicit dispose the finalizer no longer needs to run.
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Motivation for finalizer design (http://msdn.microsoft.com/en-us/library/system.idisposable.aspx)")]
        ~CompiledCodeCacheDatabase()
        {
            Dispose(false);
        }
        #endregion

        /// <summary>
        /// Column name and value pair in the format the connection's insert, select and delete
        /// helpers accept.
        /// </summary>
        private static KeyValuePair<string, object> GetPair(string key, object value)
        {
            return CompiledCodeCacheDatabaseConnection.GetPair(key, value);
        }

        /// <summary>
        /// Invariant culture keeps the conversion independent of the machine's regional settings.
        /// </summary>
        private static string ConvertToString(object data)
        {
            return Convert.ToString(data, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A null or empty stored URI string becomes a null Uri. Saves write string.Empty when the
        /// delegate gives no URI, so an empty string reads back as null. The delegate may replace
        /// the URI through its ref parameter, and the returned pair carries the possibly updated
        /// value.
        /// </summary>
        private RevisionTokenAndUri GetRevisionTokenAndUri(CompilableEnvoyName name, string? uriString)
        {
            Uri? uri = null;
            if (!string.IsNullOrEmpty(uriString))
            {
                uri = new Uri(uriString);
            }
            else
            {
                uri = null;
            }
            var functionInvocation = _getRevisionToken.Invoke(name, ref uri);
            return new RevisionTokenAndUri(functionInvocation, uri);
        }

        // Caches the revision token for each name+uri pair to avoid repeating expensive revision token calls.
        internal delegate RevisionTokenAndUri GetRevisionTokenAndUriFunction(CompilableEnvoyName name, string? uriString);
        /// <summary>
        /// Each call creates a new dictionary, so memoizing lasts only as long as the returned
        /// function, typically one LoadAllSemanticValidity or InitializeBuildSpecHierarchyCache
        /// pass. Within that pass, rows sharing the same name and URI string cost a single delegate
        /// call, for example ten rows for one name result in one token lookup.
        /// </summary>
        internal GetRevisionTokenAndUriFunction GetCachedRevisionTokenAndUriFunction()
        {
            var cache = new Dictionary<Tuple<CompilableEnvoyName, string?>, RevisionTokenAndUri>();
            return (name, uriString) =>
            {
                var key = new Tuple<CompilableEnvoyName, string?>(name, uriString);
                if (!cache.TryGetValue(key, out RevisionTokenAndUri result))
                {
                    result = GetRevisionTokenAndUri(name, uriString);
                    cache[key] = result;
                }
                return result;
            };
        }

        private bool CheckRevisionToken(string tableName, CompilableEnvoyName name, string? revisionTokenString, string? uriString,
            GetRevisionTokenAndUriFunction getRevisionTokenAndUri)
        {
            // The stored URI is used only to ask for the current token. The comparison below
            // involves tokens alone.
            var revisionTokenAndUri = getRevisionTokenAndUri(name, uriString);
            var actualRevisionToken = revisionTokenAndUri.RevisionToken;
            var revisionTokenUri = revisionTokenAndUri.Uri;
            // A null or unparsable stored token is treated as RevisionToken.Invalid, so it matches
            // only when the current token is Invalid too.
            if (!NationalInstruments.CommonModel.RevisionToken.TryParse(revisionTokenString, out NationalInstruments.CommonModel.RevisionToken cachedRevisionToken))
            {
                cachedRevisionToken = NationalInstruments.CommonModel.RevisionToken.Invalid;
            }

            // On a mismatch the table, name, URI and both tokens are logged, and false is
            // returned. Every caller treats false as a stale row and skips or rejects it.
            if (cachedRevisionToken != actualRevisionToken)
            {
                CompilerEventSource.Log.DatabaseLoadRevisionTokenOutOfDate(tableName, name, revisionTokenUri, cachedRevisionToken, actualRevisionToken);
                return false;
            }

            return true;
        }

        #region GenericName Migration Persistence
        /// <summary>
        /// Returns null when no row holds this name. GenericName is unique, so there is at most one
        /// row. The blob is deserialized and cast, and a blob holding another type throws
        /// InvalidCastException here.
        /// </summary>
        internal List<KeyValuePair<IList<ValriTorBridge>, IList<ValriTorBridge>>>? GetGenericNameUsages(string genericName)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(genericName, nameof(genericName));

            var genericNameKeyPair = GetPair("GenericName", genericName);
            var selectOptions = SqlSelectOptions.Create(new[] { genericNameKeyPair }, new[] { "InputAndOutputTypes" });
            object[]? firstRow = DatabaseConnection!.Select(GenericNamesTableName, selectOptions).FirstOrDefault();
            if (firstRow == null)
            {
                return null;
            }
            var blob = firstRow[0];
            return (List<KeyValuePair<IList<ValriTorBridge>, IList<ValriTorBridge>>>)_blobSerializer.DeserializeObjectFromByteArray((byte[])blob, true, nameof(GetGenericNameUsages));
        }

        /// <summary>
        /// Deletes any row for the name and then inserts a new one, so the returned row id changes
        /// on every save. The two steps do not run in their own transaction here.
        /// </summary>
        internal long SetGenericNameUsages(string genericName, List<KeyValuePair<IList<ValriTorBridge>, IList<ValriTorBridge>>> usages)
        {
            var nameKeyValuePair = GetPair("GenericName", genericName);
            DatabaseConnection!.Delete(GenericNamesTableName, new[] { nameKeyValuePair });

            var byteArrayBlob = _blobSerializer.SerializeObjectToByteArray(usages, true, nameof(SetGenericNameUsages));
            var usagesKeyValuePair = GetPair("InputAndOutputTypes", byteArrayBlob);

            var columnsAndValues = new KeyValuePair<string, object>[] { nameKeyValuePair, usagesKeyValuePair };
            return DatabaseConnection!.InsertAndGetId(GenericNamesTableName, columnsAndValues, InsertionConflictResolution.Default);
        }
        #endregion

        #region LoadCompileCacheEntries
        /// <summary>
        /// The key resolves the build spec id through BuildSpecTable, and the lookup goes to the
        /// compile-entry accessor and its shared cache. IsOutOfDateRecursive treats a result of 0
        /// as no entry.
        /// </summary>
        internal long GetCompileCacheEntryId(CompileSpecification compileSpecification)
        {
            var cacheEntryTableKey = CreateCompileCacheEntryTableKey(compileSpecification);
            return CompileCacheEntryTable!.GetCompileCacheEntryId(cacheEntryTableKey);
        }

        private CompileCacheEntryTableKey CreateCompileCacheEntryTableKey(CompileSpecification compileSpecification)
        {
            // The key receives a function rather than an id, so it resolves the build spec id
            // through BuildSpecTable itself.
            return new CompileCacheEntryTableKey(compileSpecification, buildSpec => BuildSpecTable!.GetBuildSpecId(buildSpec));
        }

        /// <summary>
        /// Chooses the id lookup by the table an intersection accessor joins from, and throws for
        /// any name other than the two entry tables.
        /// </summary>
        private long GetCacheEntryId(string cacheTableName, CompileSpecification compileSpecification)
        {
            switch (cacheTableName)
            {
                case SemanticCacheEntryTableName:
                    return GetSemanticCacheEntryId(compileSpecification);
                case CompileCacheEntryTableName:
                    return GetCompileCacheEntryId(compileSpecification);
                default:
                    throw new ArgumentOutOfRangeException("Invalid value for cacheTableName: " + cacheTableName);
            }
        }

#pragma warning disable CA1062 // Validate arguments of public methods
        internal long GetDependencyId(CompileSpecification compileSpecification)
        {
            // GetBuildSpecId is the lookup used on loads. LoadCompileCacheEntry shows that it
            // returns 0 for a build spec with no row, while the save paths call SaveBuildSpec
            // instead.
            var buildSpecEntryId = BuildSpecTable!.GetBuildSpecId(compileSpecification.BuildSpec);
            var compilableDefinitionName = (ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(compileSpecification.Name)).ToSerializedString();
            var compilableDefinitionNameKeyValuePair = GetPair("ExtendedQualifiedName", compilableDefinitionName);
            var buildSpecEntryIdKeyValuePair = GetPair(BuildSpecTableAccess.TableId, buildSpecEntryId);
            return DatabaseConnection!.SelectId(DependencyTableName, new[] { compilableDefinitionNameKeyValuePair, buildSpecEntryIdKeyValuePair });
        }

        /// <summary>
        /// Looks up the hierarchy row id for a definition name through the connection's SelectId.
        /// </summary>
        internal long GetBuildSpecHierarchyId(NationalInstruments.ExecutionFramework.CompilableDefinitionName compilableDefinitionName)
        {
            var extendedQualifiedName = ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(compilableDefinitionName);
            var compilableDefinitionNameKeyValuePair = GetPair("ExtendedQualifiedName", extendedQualifiedName);
            return DatabaseConnection!.SelectId(BuildSpecHierarchyTableName, new[] { compilableDefinitionNameKeyValuePair });
        }
#pragma warning restore CA1062 // Validate arguments of public methods

        /// <summary>
        /// Like every preload method, it logs, reports and rethrows, so CreateCore's filter decides
        /// whether creation fails quietly or the exception escapes.
        /// </summary>
        private void LoadAndCacheAllCompileCacheEntries()
        {
            try
            {
                CompileCacheEntryTable!.LoadAndCacheAllCompileCacheEntries();
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                CompileHelper.LogException(ex, "Exception loading all compile cache entry");
                HandleDatabaseAccessException(ex);
                throw;
            }
        }

        internal DatabaseCacheEntry LoadCompileCacheEntry(CompileSpecification compileSpecification)
        {
            try
            {
                // Build spec id 0 means no row exists for the build spec, which is reported before
                // the entry is looked up.
                var buildSpecId = BuildSpecTable!.GetBuildSpecId(compileSpecification.BuildSpec);
                if (buildSpecId == 0)
                {
                    return DatabaseCacheEntry.CreateFailedEntry(CacheEntryLoadResult.BuildSpecCannotBeFound);
                }

                var compileCacheEntryTableKey = new CompileCacheEntryTableKey(buildSpecId, (ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(compileSpecification.Name)).ToSerializedString());
                // Reads the cached entry row for the (build spec id, serialized name) key. Each
                // later step can reject the entry with its own CacheEntryLoadResult.
                var found = CompileCacheEntryTable!.TryGetCompileCacheEntry(compileCacheEntryTableKey,
                    out long compileCacheEntryId,
                    out int compileState, out byte[]? builtPackageAsByteArray, out byte[]? compileSignatureAsByteArray,
                    out string revisionTokenString, out string uriString);

                if (!found)
                {
                    return DatabaseCacheEntry.CreateFailedEntry(CacheEntryLoadResult.CacheEntryCannotBeFound);
                }

                // Uses the uncached GetRevisionTokenAndUri, so each load makes its own delegate
                // call instead of sharing a memo as the batch loaders do.
                if (!CheckRevisionToken(CompileCacheEntryTableName, compileSpecification.EnvoyName, revisionTokenString, uriString, GetRevisionTokenAndUri))
                {
                    return DatabaseCacheEntry.CreateFailedEntry(CacheEntryLoadResult.RevisionTokenMismatch);
                }

                // A missing blob and a blob that deserializes to null both yield NullBuiltPackage.
                // A missing compile signature, by contrast, is allowed and passed on as null.
                var builtPackage = (builtPackageAsByteArray == null) ? null
                    : (NationalInstruments.ExecutionFramework.IBuiltPackage)_blobSerializer.DeserializeObjectFromByteArray(builtPackageAsByteArray, false, "Reading built package");
                if (builtPackage == null)
                {
                    return DatabaseCacheEntry.CreateFailedEntry(CacheEntryLoadResult.NullBuiltPackage);
                }

                var compileSignature = (compileSignatureAsByteArray == null) ? null
                    : (CompileSignature)_blobSerializer.DeserializeObjectFromByteArray(compileSignatureAsByteArray, false, "Reading compile signature");

                // Each linked dependency is checked recursively, and one stale dependency rejects
                // the whole entry with CodeDependenciesOutOfDate.
                if (!TryLoadCompiledCacheDependenciesForCacheEntry(compileCacheEntryId, out List<DfirDependencyEntry>? dependencies))
                {
                    return DatabaseCacheEntry.CreateFailedEntry(CacheEntryLoadResult.CodeDependenciesOutOfDate);
                }

                // The table has no column for the semantic revision, so the entry starts from
                // SemanticRevisionId.InitialValue. The built package supplies the token.
                var compileCacheEntry = new CompileCacheEntry((CompileState)compileState, dependencies,
                    builtPackage.Token, SemanticRevisionId.InitialValue);

                return DatabaseCacheEntry.Create(compileCacheEntry, compileSignature, builtPackage);
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                CompileHelper.LogException(ex, "Exception on LoadCompileCacheEntry in compiled code database");
                HandleDatabaseAccessException(ex);
                return DatabaseCacheEntry.CreateFailedEntry(CacheEntryLoadResult.Exception);
            }
        }

        /// <summary>
        /// Pairs every dependency linked to a compile cache entry with the compile spec of the
        /// entry that holds it. Only build specs already present in BuildSpecTable's cache are
        /// used, so rows whose caller build spec or dependency is not loaded are skipped instead of
        /// queried.
        /// </summary>
        private sealed class CallerFinder
        {
            private CompiledCodeCacheDatabaseConnection Connection { get; }
            private DependencyTableAccess DependencyTable { get; }
            private BuildSpecTableAccess BuildSpecTable { get; }

            public CallerFinder(CompiledCodeCacheDatabaseConnection connection, DependencyTableAccess dependencyTable,
                BuildSpecTableAccess buildSpecTable)
            {
                Verifier.VerifyArgumentIsNotNull(connection, nameof(connection));
                Verifier.VerifyArgumentIsNotNull(dependencyTable, nameof(dependencyTable));
                Verifier.VerifyArgumentIsNotNull(buildSpecTable, nameof(buildSpecTable));
                Connection = connection;
                DependencyTable = dependencyTable;
                BuildSpecTable = buildSpecTable;
            }

            /// <summary>
            /// An iterator, so the query runs on the first enumeration and not when FindAllCallers
            /// returns. The connection and accessors captured at construction must still be open
            /// while the results are read.
            /// </summary>
            public IEnumerable<KeyValuePair<DfirDependencyCreationArguments, CompileSpecification>> FindCallers()
            {
                var rows = Connection.Select(CreateCommandText());
                foreach (var row in rows)
                {
                    // Skip the first three elements because
                    // they're being returned only for debugging purposes
                    var dependencyRow = row.Skip(3).ToArray();
                    var callerCompileSpec = CreateCallerCompileSpecificationFromRow(row);
                    if (callerCompileSpec == null)
                    {
                        continue;
                    }
                    var dependencyCreationArgs = DependencyTable.LoadDependencyFromRowUsingCachedBuildSpecs(dependencyRow);
                    if (dependencyCreationArgs == null)
                    {
                        continue;
                    }
                    yield return new KeyValuePair<DfirDependencyCreationArguments, CompileSpecification>(dependencyCreationArgs, callerCompileSpec);
                }
            }

            /// <summary>
            /// Index 1 is the caller's extended name and index 2 its build spec id, matching the
            /// first columns of the SELECT below. A build spec id that is not cached gives null,
            /// and the row is skipped.
            /// </summary>
            private CompileSpecification? CreateCallerCompileSpecificationFromRow(object[] row)
            {
                var buildSpecRowValue = row[2];
                var callerNameRowValue = row[1];
                if (!BuildSpecTable.TryGetCachedBuildSpec((long)buildSpecRowValue, out var cachedBuildSpec))
                {
                    return null;
                }
                return new CompileSpecification(ExtendedQualifiedNameHelper.CreateCompilableDefinitionName(Connection.ConvertToExtendedQualifiedName(callerNameRowValue)), cachedBuildSpec);
            }

            /// <summary>
            /// The dependency columns come from DependencyTableAccess.AllColumns, so their order
            /// always follows that accessor. The first join is written with ==, which SQLite treats
            /// the same as =.
            /// </summary>
            private string CreateCommandText()
            {
                var allDependencyRowNames = new List<string>();
                foreach (var name in DependencyTableAccess.AllColumns)
                {
                    allDependencyRowNames.Add("d." + name);
                }
                var allDependencyRowNamesText = string.Join(", ", allDependencyRowNames);
                return
                $@"
SELECT d.{TableId(DependencyTableName)}, ce.ExtendedQualifiedName, ce.{BuildSpecTableAccess.TableId}, {allDependencyRowNamesText}
FROM {CacheEntryDependencyIntersectionTableName} i
INNER JOIN {CompileCacheEntryTableName} ce ON ce.{TableId(CompileCacheEntryTableName)} == i.{TableId(CompileCacheEntryTableName)}
INNER JOIN {DependencyTableName} d ON i.{TableId(DependencyTableName)} = d.{TableId(DependencyTableName)}
";
            }
        }

        /// <summary>
        /// Captures the current connection and accessors at call time, so the null-forgiving
        /// dereferences throw here, not later, when there is no connection.
        /// </summary>
        internal IEnumerable<KeyValuePair<DfirDependencyCreationArguments, CompileSpecification>> FindAllCallers()
        {
            var callerFinder = new CallerFinder(DatabaseConnection!, DependencyTable!, BuildSpecTable!);
            return callerFinder.FindCallers();
        }

        #endregion

        #region SemanticValidity
        /// <summary>
        /// Creates a new memoized token function, so repeated names within this pass cost one
        /// revision-token call each.
        /// </summary>
        internal Dictionary<CompileSpecification, SemanticValidity> LoadAllSemanticValidity()
        {
            var revisionTokenCache = GetCachedRevisionTokenAndUriFunction();
            return LoadAllSemanticValidity(revisionTokenCache);
        }

        /// <summary>
        /// Rows follow the IsSemanticallyValid column order: name, build spec id, IsValid, token,
        /// URI. Rows whose build spec cannot be loaded or whose token is stale are left out, so a
        /// missing key in the result means unknown rather than invalid. Add throws on a duplicate
        /// compile spec, and the table's primary key keeps stored (name, build spec id) pairs
        /// distinct.
        /// </summary>
        internal Dictionary<CompileSpecification, SemanticValidity> LoadAllSemanticValidity(GetRevisionTokenAndUriFunction getRevisionTokenAndUri)
        {
            var result = new Dictionary<CompileSpecification, SemanticValidity>();
            try
            {
                foreach (var dbRow in DatabaseConnection!.SelectAllColumnsAndRows(IsSemanticallyValidTableName))
                {
                    var extendedQualifiedName = ConvertToExtendedQualifiedName(dbRow[0]);
                    var buildSpec = BuildSpecTable!.LoadBuildSpec((long)dbRow[1]);
                    if (buildSpec == null)
                    {
                        continue;
                    }

                    var compileSpec = new CompileSpecification(ExtendedQualifiedNameHelper.CreateCompilableDefinitionName(extendedQualifiedName), buildSpec);

                    var modificationToken = (string?)dbRow[3];
                    var sourceFileUri = (string?)dbRow[4];
                    // The token is checked against the envoy name derived from the stored extended
                    // name, using the caller's memoized function.
                    if (!CheckRevisionToken(IsSemanticallyValidTableName, ExtendedQualifiedNameHelper.GetNameOfCompilableEnvoy(extendedQualifiedName),
                       modificationToken, sourceFileUri,
                       getRevisionTokenAndUri))
                    {
                        continue;
                    }

                    // IsValid is stored as 0 or 1 because SQLite has no boolean type, and the
                    // CHECK constraint rejects any other value.
                    var sourceDatabaseSpecifiedIsValid = CompiledCodeCacheDatabaseConnection.ConvertToBoolean(dbRow[2]);
                    result.Add(compileSpec, sourceDatabaseSpecifiedIsValid ? SemanticValidity.Valid : SemanticValidity.Invalid);
                }
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                CompileHelper.LogException(ex, "Exception loading all semantic validity");
                HandleDatabaseAccessException(ex);
                throw;
            }
            return result;
        }
        #endregion

        #region Semantic Cache Entry Rows
        private void LoadAndCacheAllSemanticEntryInfo()
        {
            try
            {
                // Fills the shared id and revision-token cache that
                // TryGetSemanticCacheEntryIdAndRevisionToken later reads without querying.
                SemanticCacheEntryTable!.LoadAndCacheAllSemanticCacheEntryIdAndRevisionToken();
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                CompileHelper.LogException(ex, "Exception loading all semantic cache entry");
                HandleDatabaseAccessException(ex);
                throw;
            }
        }

        /// <summary>
        /// False covers four cases: no entry, a stale entry token, a stale dependency, or a caught
        /// exception. The out value is null in each case, and only a full success builds the entry.
        /// </summary>
        internal bool TryLoadSemanticCacheEntry(CompileSpecification compileSpecification,
            out SemanticCacheEntry? semanticCacheEntry)
        {
            semanticCacheEntry = null;
            try
            {
                if (!TryGetSemanticCacheEntryId(compileSpecification, out long semanticCacheEntryId))
                {
                    return false;
                }

                // Signatures are resolved before the dependency check, so they are discarded if a
                // dependency turns out to be stale.
                IEnumerable<ValriTorBridge>? signatures = LoadSemanticSignaturesForCacheEntry(semanticCacheEntryId);
                if (!TryLoadSemanticCacheDependenciesForCacheEntry(semanticCacheEntryId, out List<DfirDependencyEntry>? dependencies))
                {
                    return false;
                }
                // SelectDependencies turns the loaded dependency entries into the form the
                // semantic entry holds. The revision restarts from its initial value, as it does
                // for compile entries.
                semanticCacheEntry = new SemanticCacheEntry(signatures, dependencies.SelectDependencies(), SemanticRevisionId.InitialValue);
                return true;
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                CompileHelper.LogException(ex, "exception in TryLoadSemanticCacheEntry in compiled code database");
                HandleDatabaseAccessException(ex);
                return false;
            }
        }

        /// <summary>
        /// On a token mismatch the id is still written to the out parameter even though false is
        /// returned, and TryLoadSemanticCacheEntry ignores it in that case.
        /// </summary>
        private bool TryGetSemanticCacheEntryId(CompileSpecification compileSpecification, out long semanticCacheEntryId)
        {
            if (!SemanticCacheEntryTable!.TryGetSemanticCacheEntryIdAndRevisionToken(compileSpecification, out SemanticCacheEntryIdAndRevisionToken idAndRevisionTokenPair))
            {
                semanticCacheEntryId = 0;
                return false;
            }
            semanticCacheEntryId = idAndRevisionTokenPair.SemanticCacheEntryId;
            var name = compileSpecification.EnvoyName;
            if (!CheckRevisionToken(SemanticCacheEntryTableName, name, idAndRevisionTokenPair.RevisionTokenString,
                idAndRevisionTokenPair.UriString,
                GetRevisionTokenAndUri))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The link table maps the entry id to signature ids, and the signature accessor turns
        /// those ids into signature objects.
        /// </summary>
        private IEnumerable<ValriTorBridge> LoadSemanticSignaturesForCacheEntry(long semanticCacheEntryId)
        {
            var semanticSignatureIds = SemanticCacheEntrySignatureIntersectionTable!.LoadIntersection(semanticCacheEntryId);
            return SemanticSignatureTable!.LoadSemanticSignatures(semanticSignatureIds);
        }

        /// <summary>
        /// Preloads the three link tables into their shared caches. CreateCore runs this after the
        /// entries and signatures those links point at have been loaded.
        /// </summary>
        private void LoadAndCacheIntersectionTables()
        {
            SemanticCacheEntrySignatureIntersectionTable!.PreloadAllIntersections();
            SemanticCacheEntryDependencyIntersectionTable!.PreloadAllIntersections();
            CompileCacheEntryDependencyIntersectionTable!.PreloadAllIntersections();
        }
        #endregion

        #region Semantic Cache Signatures
        private void LoadAndCacheAllSemanticSignatures()
        {
            // Loads every stored signature into the signature accessor up front, so per-entry
            // loads avoid separate queries.
            SemanticSignatureTable!.PreLoadAllSignatures();
        }
        #endregion

        #region Class Hierarchy Information
        /// <summary>
        /// Two passes let a parent that appears later in the table still be resolved. Example: rows
        /// (1, A, NULL) and (2, B, 1). The first pass sets result[A] to null, queues (B, 1) and
        /// maps 1↔A and 2↔B; the second pass sets result[B] to A. A class whose parent id is not in
        /// the maps is left out of the result entirely.
        /// </summary>
        internal Dictionary<CompileSpecification, CompileSpecification?> LoadClassHierarchyInformationTable()
        {
            lock (_connectionAccessLock)
            {
                var result = new Dictionary<CompileSpecification, CompileSpecification?>();
                foreach (var (classCompileSpec, parentClassId) in GetClassAndParentInformation(result))
                {
                    if (TryGetClassCompileSpecificationForClassId(parentClassId, out var foundParentCompileSpec))
                    {
                        result[classCompileSpec] = foundParentCompileSpec;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Must run with the connection lock held, and VerifyLockHeld throws
        /// InvalidOperationException otherwise. The row order is id, name, build spec id, parent
        /// id. A NULL parent is read back as DBNull and marks a root class.
        /// </summary>
        private List<Tuple<CompileSpecification, long>> GetClassAndParentInformation(Dictionary<CompileSpecification, CompileSpecification?> classToParentDictionary)
        {
            VerifyLockHeld(_connectionAccessLock, nameof(_connectionAccessLock));
            try
            {
                var classParentPairs = new List<Tuple<CompileSpecification, long>>();
                foreach (var dbRow in DatabaseConnection!.SelectAllColumnsAndRows(ClassHierarchyInformationTableName))
                {
                    var extendedQualifiedName = ConvertToExtendedQualifiedName(dbRow[1]);
                    var buildSpec = BuildSpecTable!.LoadBuildSpec((long)dbRow[2])!;
                    var compileSpec = new CompileSpecification(ExtendedQualifiedNameHelper.CreateCompilableDefinitionName(extendedQualifiedName), buildSpec);

                    if (dbRow[3] is DBNull)
                    {
                        classToParentDictionary[compileSpec] = null;
                    }
                    else
                    {
                        var parentId = (long)dbRow[3];
                        classParentPairs.Add(new Tuple<CompileSpecification, long>(compileSpec, parentId));
                    }

                    // Mapping an already known spec to a different id throws ArgumentException,
                    // which is then logged, reported and rethrown.
                    AddClassCompileSpecificationToIdMapping(compileSpec, (long)dbRow[0]);
                }
                return classParentPairs;
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                CompileHelper.LogException(ex, "Exception loading Class hierarchy information table");
                HandleDatabaseAccessException(ex);
                throw;
            }
        }

        internal CompileSpecification? LoadClassHierarchyInformation(CompileSpecification className)
        {
            lock (_connectionAccessLock)
            {
                try
                {
                    // Uses GetBuildSpecId, not SaveBuildSpec, so an unknown build spec gives id 0,
                    // matches no row and makes First throw.
                    var nameKeyPair = GetPair("ClassExtendedQualifiedName", (ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(className.Name)).ToSerializedString());
                    var buildSpecKeyPair = GetPair("ClassBuildSpecId", BuildSpecTable!.GetBuildSpecId(className.BuildSpec));
                    var options = SqlSelectOptions.Create(new[] { nameKeyPair, buildSpecKeyPair });

                    // The function should return one CompileSpecification since it's uniquely identified by name and buildSpec
                    object[] dbRow = DatabaseConnection!.Select(ClassHierarchyInformationTableName, options).First();
                    // Column 0 is the row id. Recording it here lets later dynamic API lookups
                    // find the class without querying again.
                    var dbEntryId = (long)dbRow[0];
                    AddClassCompileSpecificationToIdMapping(className, dbEntryId);
                    if (dbRow[3] is DBNull)
                    {
                        // null value for parentCompileSpec indicates the class has no parent
                        return null;
                    }
                    // The parent is resolved through the id maps first and queried by id only when
                    // it is not yet mapped.
                    return LoadClassCompileSpecificationById((long)dbRow[3]);
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    CompileHelper.LogException(ex, "Exception loading Class hierarchy information by name");
                    HandleDatabaseAccessException(ex);
                    throw;
                }
            }
        }

        internal IEnumerable<CompileSpecification> LoadClassDynamicApiInformation(CompileSpecification className)
        {
            lock (_connectionAccessLock)
            {
                try
                {
                    var dynamicApiList = new List<CompileSpecification>();
                    // When the class id is unknown, loading the class's hierarchy row fills the
                    // maps, or throws if there is no row. The second lookup therefore succeeds
                    // whenever execution reaches it. Nested locking works because C# lock is
                    // reentrant on the same thread.
                    if (!TryGetClassIdForClassCompileSpecification(className, out long id))
                    {
                        LoadClassHierarchyInformation(className);
                        TryGetClassIdForClassCompileSpecification(className, out id);
                    }
                    var idKeyPair = GetPair("DeclaringClassId", id);
                    var options = SqlSelectOptions.Create(new[] { idKeyPair });
                    foreach (object[] dbRow in DatabaseConnection!.Select(DynamicApiInformationTableName, options))
                    {
                        var extendedQualifiedName = ConvertToExtendedQualifiedName(dbRow[0]);
                        var buildSpec = BuildSpecTable!.LoadBuildSpec((long)dbRow[1])!;
                        dynamicApiList.Add(new CompileSpecification(ExtendedQualifiedNameHelper.CreateCompilableDefinitionName(extendedQualifiedName), buildSpec));
                    }
                    return dynamicApiList;
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    CompileHelper.LogException(ex, "Exception loading Class DynamicApi information");
                    HandleDatabaseAccessException(ex);
                    throw;
                }
            }
        }

        private CompileSpecification? LoadClassCompileSpecificationById(long classHierarchyInformationId)
        {
            lock (_connectionAccessLock)
            {
                // A cached id avoids the query entirely. Otherwise one row is selected by primary
                // key and its name and build spec are rebuilt into a compile spec.
                if (TryGetClassCompileSpecificationForClassId(classHierarchyInformationId, out var foundCompileSpec))
                {
                    return foundCompileSpec;
                }
                try
                {
                    // The function should return one CompileSpecification since it's uniquely identified by Id
                    object[] dbRow = DatabaseConnection!.Select(ClassHierarchyInformationTableName, classHierarchyInformationId, (IEnumerable<string>?)null)!;
                    var extendedQualifiedName = ConvertToExtendedQualifiedName(dbRow[1]);
                    var buildSpec = BuildSpecTable!.LoadBuildSpec((long)dbRow[2])!;
                    var compileSpec = new CompileSpecification(ExtendedQualifiedNameHelper.CreateCompilableDefinitionName(extendedQualifiedName), buildSpec);
                    AddClassCompileSpecificationToIdMapping(compileSpec, classHierarchyInformationId);
                    return compileSpec;
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    CompileHelper.LogException(ex, "Exception loading Class CompileSpecification by Id");
                    HandleDatabaseAccessException(ex);
                    throw;
                }
            }
        }
        #endregion

        #region BuildSpec Caches
        private void LoadAndCacheAllBuildSpecs()
        {
            try
            {
                // Fills the shared build spec cache from the BuildSpec table, which later code
                // reads through TryGetCachedBuildSpec and LoadBuildSpec.
                BuildSpecTable!.LoadAndCacheAllBuildSpecs();
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                CompileHelper.LogException(ex, "Exception loading all target compilers");
                HandleDatabaseAccessException(ex);
                throw;
            }
        }

        public void ClearBuildSpecCache()
        {
            // The cache is shared, so clearing it also affects every mirror of this instance.
            BuildSpecCache.ClearLoadedBuildSpecs();
        }

        #endregion

        #region Dependency Information

        private void LoadAndCacheAllDependencies()
        {
            try
            {
                // Signatures and types are loaded before the dependency rows, which refer to both
                // through the foreign references registered in ConnectToDatabaseFile.
                DependencyTable!.PreLoadAllDependencySignatures();
                DependencyTable.PreLoadAllDependencyTypes();
                DependencyTable.PreLoadAllDependencies();
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                CompileHelper.LogException(ex, "Exception loading all dependencies");
                HandleDatabaseAccessException(ex);
                throw;
            }
        }
        #endregion

        #region BuildSpecHierarchy
        /// <summary>
        /// Joins each hierarchy row to its AllDependencies rows. The result has seven columns:
        /// hierarchy id, name, build spec id, token, URI, dependency id and compile phase.
        /// </summary>
        private IEnumerable<object[]> SelectBuildSpecHierarchyDependencyRows()
        {
            var columnNames = new List<string>
            {
                BuildSpecHierarchyTableName + "." + TableId(BuildSpecHierarchyTableName),
                BuildSpecHierarchyTableName + ".ExtendedQualifiedName",
                BuildSpecHierarchyTableName + "." + BuildSpecTableAccess.TableId,
                BuildSpecHierarchyTableName + ".ModificationToken",
                BuildSpecHierarchyTableName + ".SourceFileUri",
                AllDependenciesTableName + "." + TableId(DependencyTableName),
                AllDependenciesTableName + ".CompilePhase"
            };
            string[] tables = new[] { BuildSpecHierarchyTableName, AllDependenciesTableName };
            string joinCondition = $"{BuildSpecHierarchyTableName}.{TableId(BuildSpecHierarchyTableName)} = {AllDependenciesTableName}.{TableId(BuildSpecHierarchyTableName)}";
            var options = SqlSelectOptions.Create(columnNames);
            return DatabaseConnection!.Select(tables, options, joinCondition);
        }

        /// <summary>
        /// Reloads the dependency caches first, so that LoadDependency sees the current Dependency
        /// rows, then uses a new memoized token function for this pass.
        /// </summary>
        internal void InitializeBuildSpecHierarchyCache(BuildSpecHierarchyCache cache)
        {
            LoadAndCacheAllDependencies();
            var revisionTokenCache = GetCachedRevisionTokenAndUriFunction();
            InitializeBuildSpecHierarchyCache(cache, revisionTokenCache);
        }

        /// <summary>
        /// Clears the target cache before loading and again on failure, so a thrown load never
        /// leaves it half filled. Each AllDependencies row is matched in memory to its hierarchy
        /// row. Example: hierarchy 7 passes its token check and hierarchy 9 fails. Rows (7, 42, 1)
        /// and (9, 43, 0) then add only dependency 42 under phase 1 for row 7's compile spec.
        /// </summary>
        internal void InitializeBuildSpecHierarchyCache(BuildSpecHierarchyCache cache, GetRevisionTokenAndUriFunction getRevisionTokenAndUri)
        {
            cache.ClearLoadedDependencies();
            try
            {
                var compileSpecMap = LoadBuildSpecHierarchiesAndCheckRevisionTokens(getRevisionTokenAndUri);
                foreach (var dbRow in DatabaseConnection!.SelectAllColumnsAndRows(AllDependenciesTableName))
                {
                    var buildSpecEntryId = (long)dbRow[0];
                    if (!compileSpecMap.TryGetValue(buildSpecEntryId, out var compileSpecData) || !compileSpecData.Passed)
                    {
                        continue;
                    }
                    var compileSpec = compileSpecData.CompileSpecification;
                    var dependencyEntryId = (long)dbRow[1];
                    // Convert.ToInt32 accepts whichever numeric type the column comes back as
                    // before the cast to CompilePhase.
                    var compilePhase = (CompilePhase)Convert.ToInt32(dbRow[2], CultureInfo.InvariantCulture);
                    var dependency = DependencyTable!.LoadDependency(dependencyEntryId);
                    if (dependency == null)
                    {
                        // Dependencies that LoadDependency cannot rebuild are skipped, and the
                        // rest of the hierarchy still loads.
                        continue;
                    }
                    cache.AddDependencyCreationArgs(compileSpec, dependency, compilePhase);
                }
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                CompileHelper.LogException(ex, "Exception on compiled code database load");
                cache.ClearLoadedDependencies();
                HandleDatabaseAccessException(ex);
                throw;
            }
        }

        /// <summary>
        /// Keeps the token check result next to the compile spec, so that failed hierarchy rows can
        /// be told apart from missing ones.
        /// </summary>
        private struct CompileSpecificationAndRevisionTokenCheckResult
        {
            public CompileSpecification CompileSpecification { get; }
            public bool Passed { get; }

            public CompileSpecificationAndRevisionTokenCheckResult(CompileSpecification compileSpecification, bool passed)
            {
                CompileSpecification = compileSpecification;
                Passed = passed;
            }
        }

        /// <summary>
        /// Every hierarchy row with a loadable build spec is recorded in BuildSpecHierarchyIdCache,
        /// even when its token check fails. PrepareToDeleteBuildSpecHierarchy can therefore still
        /// find the id of a stale row.
        /// </summary>
        private IReadOnlyDictionary<long, CompileSpecificationAndRevisionTokenCheckResult> LoadBuildSpecHierarchiesAndCheckRevisionTokens(GetRevisionTokenAndUriFunction getRevisionTokenAndUri)
        {
            var dbRows = DatabaseConnection!.SelectAllColumnsAndRows(BuildSpecHierarchyTableName);
            var buildSpecEntryIdToCompileSpecAndPassedToken = new Dictionary<long, CompileSpecificationAndRevisionTokenCheckResult>();
            foreach (var dbRow in dbRows)
            {
                // Null rows are skipped rather than dereferenced.
                if (dbRow == null)
                {
                    continue;
                }
                var buildSpecEntryId = (long)dbRow[0];
                var extendedQualifiedName = ConvertToExtendedQualifiedName(dbRow[1]);
                var modificationToken = (string?)dbRow[3];
                var sourceFileUri = (string?)dbRow[4];
                var buildSpec = BuildSpecTable!.LoadBuildSpec((long)dbRow[2]);
                if (buildSpec == null)
                {
                    continue;
                }
                var compileSpec = new CompileSpecification(ExtendedQualifiedNameHelper.CreateCompilableDefinitionName(extendedQualifiedName), buildSpec);
                BuildSpecHierarchyIdCache.AddOrUpdate(compileSpec, buildSpecEntryId);
                var passedRevisionTokenCheck = CheckRevisionToken(BuildSpecHierarchyTableName, ExtendedQualifiedNameHelper.GetNameOfCompilableEnvoy(extendedQualifiedName),
                    modificationToken, sourceFileUri,
                    getRevisionTokenAndUri);
                buildSpecEntryIdToCompileSpecAndPassedToken.Add(buildSpecEntryId, new CompileSpecificationAndRevisionTokenCheckResult(compileSpec, passedRevisionTokenCheck));
            }
            return buildSpecEntryIdToCompileSpecAndPassedToken;
        }
        #endregion

        #region Save Methods

        private long SaveCompileCacheEntry(
            CompileSpecification compileSpecification,
            CompileCacheEntry compileCacheEntry,
            CompileSignature? compileSignature,
            NationalInstruments.ExecutionFramework.IBuiltPackage? builtPackage,
            GetRevisionTokenFunction getRevisionToken,
            CompileCacheEntryTableAccess.Insertion insertion)
        {
            long compileCacheEntryRowId = 0;

            // Saves call SaveBuildSpec where loads call GetBuildSpecId.
            var buildSpecId = BuildSpecTable!.SaveBuildSpec(compileSpecification.BuildSpec);

            var name = (ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(compileSpecification.Name)).ToSerializedString();
            var compileCacheEntryTableKey = new CompileCacheEntryTableKey(buildSpecId, name);

            // When the insertion prepared earlier reports it is no longer valid, nothing is
            // written and 0 is returned. The check repeats inside the atomic section below,
            // because validity can change while the blobs are serialized.
            if (!insertion.IsStillValid.Invoke())
            {
                return compileCacheEntryRowId;
            }
            var nameKeyValuePair = GetPair("ExtendedQualifiedName", name);
            var buildSpecEntryIdKeyValuePair = GetPair(BuildSpecTableAccess.TableId, buildSpecId);
            var compileStateKeyValuePair = GetPair("CompileState", compileCacheEntry.CompileState);
            // Both blob columns allow NULL, so a missing signature or package is stored as NULL
            // and reads back as null.
            var compileSignatureKeyValuePair = GetPair("CompileSignature", compileSignature == null ? null : _blobSerializer.SerializeObjectToByteArray(compileSignature, false, "Writing compile signature"));
            var builtPackageKeyValuePair = GetPair("BuiltPackage", builtPackage == null ? null : _blobSerializer.SerializeObjectToByteArray(builtPackage, false, "Writing built package"));

            var name2 = compileSpecification.EnvoyName;
            Uri? modificationUri = null;
            // The token comes from the delegate passed in, not from the instance's delegate. A
            // null URI is stored as an empty string, which GetRevisionTokenAndUri turns back into
            // null.
            var token = getRevisionToken(name2, ref modificationUri);
            var revisionTokenKeyValuePair = GetPair("ModificationToken", token.ToString());
            var uriKeyValuePair = GetPair("SourceFileUri", modificationUri != null ? modificationUri.ToString() : string.Empty);

            var columnsAndValues = new KeyValuePair<string, object>[] { nameKeyValuePair, buildSpecEntryIdKeyValuePair, compileStateKeyValuePair, builtPackageKeyValuePair, compileSignatureKeyValuePair, revisionTokenKeyValuePair, uriKeyValuePair };

            using (insertion.BeginAtomicOperation.Invoke())
            {
                if (!insertion.IsStillValid.Invoke())
                {
                    return compileCacheEntryRowId;
                }

                // The previous row for this key and its link rows are removed inside the same
                // atomic section as the insert, so the UNIQUE (name, build spec) constraint on
                // CacheEntry is not hit.
                DeleteCompileCacheEntryBeforeInsert(insertion.GetCacheEntryId.Invoke());
                compileCacheEntryRowId = insertion.Insert.Invoke(CompileCacheEntryTable, columnsAndValues);
            }

            // Dependencies are written after the atomic section closes. Each one is saved or
            // matched in Dependency and linked to the new entry row.
            foreach (var dependency in compileCacheEntry.DependencyEntries)
            {
                var dependencyRowId = DependencyTable!.SaveDependency(dependency, getRevisionToken);
                CompileCacheEntryDependencyIntersectionTable!.SaveIntersection(compileCacheEntryRowId, dependencyRowId);
            }
            return compileCacheEntryRowId;
        }

        /// <summary>
        /// The database parameter lets the prepared save run against an instance other than the one
        /// that prepared it, for example a mirror sharing the same compile entry cache.
        /// </summary>
        internal delegate long SaveCompileCacheEntryFunction(CompiledCodeCacheDatabase database,
            CompileCacheEntry compileCacheEntry,
            CompileSignature? compileSignature,
            NationalInstruments.ExecutionFramework.IBuiltPackage? builtPackage,
            GetRevisionTokenFunction getRevisionToken);


        /// <summary>
        /// Splits a save into two steps. The key and the insertion are fixed now against the shared
        /// compile entry cache, and the returned function performs the write later on whichever
        /// instance it is given.
        /// </summary>
        internal SaveCompileCacheEntryFunction PrepareToSaveCompileCacheEntry(CompileSpecification compileSpecification)
        {
            var cacheEntryTableKey = CreateCompileCacheEntryTableKey(compileSpecification);
            var insertion = CompileCacheEntryTable!.PrepareToInsert(cacheEntryTableKey);
            return (database, compileCacheEntry, compileSignature, builtPackage, getRevisionToken) =>
            {
                return database.SaveCompileCacheEntry(compileSpecification, compileCacheEntry, compileSignature, builtPackage, getRevisionToken, insertion);
            };
        }

        internal void SaveIsSemanticallyValid(CompileSpecification compileSpecification, bool isValid)
        {
            // Stores the token from the instance's own revision-token delegate.
            SaveIsSemanticallyValid(compileSpecification, isValid, _getRevisionToken);
        }

        internal void SaveIsSemanticallyValid(CompileSpecification compileSpecification, bool isValid, GetRevisionTokenFunction getRevisionToken)
        {
            // Removes any row for this name and build spec first. Ignore on the insert below only
            // matters if a row with the same key appears between the delete and the insert.
            DeleteIsSemanticallyValid(compileSpecification);

            Uri? modificationUri = null;
            var nameKeyValuePair = GetPair("ExtendedQualifiedName", (ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(compileSpecification.Name)).ToSerializedString());
            var buildSpecEntryIdKeyValuePair = GetPair(BuildSpecTableAccess.TableId, BuildSpecTable!.SaveBuildSpec(compileSpecification.BuildSpec));
            var name = compileSpecification.EnvoyName;
            // Records the source's current token, so the row passes LoadAllSemanticValidity's
            // check only until the source changes.
            var revisionTokenKeyValuePair = GetPair("ModificationToken", getRevisionToken(name, ref modificationUri).ToString());
            var uriKeyValuePair = GetPair("SourceFileUri", modificationUri != null ? modificationUri.ToString() : string.Empty);
            var isValidKeyValuePair = GetPair("IsValid", isValid ? 1 : 0);

            DatabaseConnection!.Insert(IsSemanticallyValidTableName, new[] { nameKeyValuePair, buildSpecEntryIdKeyValuePair, isValidKeyValuePair, revisionTokenKeyValuePair, uriKeyValuePair }, InsertionConflictResolution.Ignore);
        }

        internal void DeleteIsSemanticallyValid(CompileSpecification compileSpecification)
        {
            // Resolves the build spec id with SaveBuildSpec, the same way the save path does, so
            // both use the same key.
            var nameKeyValuePair = GetPair("ExtendedQualifiedName", (ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(compileSpecification.Name)).ToSerializedString());
            var buildSpecEntryIdKeyValuePair = GetPair(BuildSpecTableAccess.TableId,
                BuildSpecTable!.SaveBuildSpec(compileSpecification.BuildSpec));
            DatabaseConnection!.Delete(IsSemanticallyValidTableName, new[] { nameKeyValuePair, buildSpecEntryIdKeyValuePair });
        }

        /// <summary>
        /// Replaces the whole entry. The old links and row go first, then a new id is saved with
        /// the current token, followed by signature links and then dependency links. The returned
        /// id therefore differs from the previous entry's id.
        /// </summary>
        internal long SaveSemanticCacheEntry(CompileSpecification compileSpecification,
            SemanticCacheEntry semanticCacheEntry,
            GetRevisionTokenFunction getRevisionToken)
        {
            DeleteSemanticCacheEntry(compileSpecification);

            var cacheEntryId = SemanticCacheEntryTable!.SaveSemanticCacheEntryIdAndRevisionToken(compileSpecification, getRevisionToken);
            SaveSemanticCacheEntrySignatures(semanticCacheEntry, cacheEntryId);

            foreach (var dependency in CreateDfirDependencyEntries(semanticCacheEntry))
            {
                var dependencyId = SaveSemanticCacheDependency(dependency, getRevisionToken);
                SemanticCacheEntryDependencyIntersectionTable!.SaveIntersection(cacheEntryId, dependencyId);
            }
            return cacheEntryId;
        }

        private void SaveSemanticCacheEntrySignatures(SemanticCacheEntry semanticCacheEntry, long cacheEntryId)
        {
            foreach (var signature in semanticCacheEntry.Signatures)
            {
                var signatureId = SemanticSignatureTable!.SaveSemanticSignature(signature);
                SemanticCacheEntrySignatureIntersectionTable!.SaveIntersection(cacheEntryId, signatureId);
            }
        }

        private static IEnumerable<DfirDependencyEntry> CreateDfirDependencyEntries(SemanticCacheEntry cacheEntry)
        {
            // The dependency entries come from CreateEnabledDfirDependencyEntries on the semantic
            // entry's dependencies.
            return cacheEntry.Dependencies.CreateEnabledDfirDependencyEntries();
        }

        private long SaveSemanticCacheDependency(DfirDependencyEntry dependency,
            GetRevisionTokenFunction getRevisionToken)
        {
            // Shares the Dependency table with compile entries and hierarchies, so rows are reused
            // rather than owned by one entry.
            return DependencyTable!.SaveDependency(dependency, getRevisionToken);
        }

        /// <summary>
        /// Id 0 means there is no entry, and nothing happens. Link rows are removed before the
        /// entry row they reference. Dependency rows themselves remain until
        /// CleanupDependencyTables removes the ones no longer linked.
        /// </summary>
        internal void DeleteSemanticCacheEntry(CompileSpecification compileSpecification)
        {
            var cacheEntryId = GetSemanticCacheEntryId(compileSpecification);
            if (cacheEntryId == 0)
            {
                return;
            }
            DeleteSemanticSignatures(cacheEntryId);
            DeleteCacheEntryDependencies(SemanticCacheEntryDependencyIntersectionTable!, cacheEntryId);
            SemanticCacheEntryTable!.Remove(cacheEntryId, compileSpecification);
        }

        /// <summary>
        /// Reads the cache without a token check, so it also returns the ids of stale entries,
        /// unlike TryGetSemanticCacheEntryId, and returns 0 when there is no entry.
        /// </summary>
        internal long GetSemanticCacheEntryId(CompileSpecification compileSpecification)
        {
            if (SemanticCacheEntryTable!.TryGetSemanticCacheEntryIdAndRevisionToken(compileSpecification, out SemanticCacheEntryIdAndRevisionToken idAndRevisionTokenPair))
            {
                return idAndRevisionTokenPair.SemanticCacheEntryId;
            }
            return 0;
        }

        /// <summary>
        /// Signature rows are purged only after this entry's links are gone, so DeleteUnused can
        /// see which signatures remain referenced.
        /// </summary>
        private void DeleteSemanticSignatures(long cacheEntryId)
        {
            SemanticCacheEntrySignatureIntersectionTable!.RemoveIntersection(cacheEntryId);
            SemanticSignatureTable!.DeleteUnused();
        }
        #endregion

        #region SaveClassInformation
        /// <summary>
        /// Re-mapping a spec to the same id is a harmless rewrite, while mapping it to a different
        /// id throws ArgumentException. Both dictionaries are updated under one lock so they change
        /// together.
        /// </summary>
        private void AddClassCompileSpecificationToIdMapping(CompileSpecification classCompileSpecification, long classId)
        {
            lock (_classCompileSpecificationLock)
            {
                if (_classCompileSpecificationToId.TryGetValue(classCompileSpecification, out var foundId) && foundId != classId)
                {
                    throw new ArgumentException("A duplicate Class CompileSpecification entry was made to the ClassHierarchyInformation table");
                }
                _classCompileSpecificationToId[classCompileSpecification] = classId;
                _classIdToCompileSpecification[classId] = classCompileSpecification;
            }
        }

        /// <summary>
        /// Throws ArgumentException unless both directions are present, then removes both.
        /// </summary>
        private void RemoveClassCompileSpecificationToIdMapping(CompileSpecification classCompileSpecification, long classId)
        {
            lock (_classCompileSpecificationLock)
            {
                if (!_classCompileSpecificationToId.ContainsKey(classCompileSpecification) ||
                    !_classIdToCompileSpecification.ContainsKey(classId))
                {
                    throw new ArgumentException("Class CompileSpecification entry or ClassId information was not found for removal in the ClassHierarchyInformation table");
                }
                _classCompileSpecificationToId.Remove(classCompileSpecification);
                _classIdToCompileSpecification.Remove(classId);
            }
        }

        /// <summary>
        /// Takes only the small map lock, so it can run with or without the connection lock.
        /// </summary>
        private bool TryGetClassCompileSpecificationForClassId(long classId, out CompileSpecification classCompileSpecification)
        {
            lock (_classCompileSpecificationLock)
            {
                return _classIdToCompileSpecification.TryGetValue(classId, out classCompileSpecification);
            }
        }

        private bool TryGetClassIdForClassCompileSpecification(CompileSpecification classCompileSpecification, out long classId)
        {
            lock (_classCompileSpecificationLock)
            {
                return _classCompileSpecificationToId.TryGetValue(classCompileSpecification, out classId);
            }
        }

        /// <summary>
        /// Both saves run under a single hold of the connection lock, so the hierarchy row and its
        /// dynamic API rows are written without other locked work interleaving.
        /// </summary>
        internal void SaveClassInformation(CompileSpecification classCompileSpecification, CompileSpecification? parentCompileSpecification, IEnumerable<CompileSpecification> allDynamicApi)
        {
            lock (_connectionAccessLock)
            {
                SaveClassHierarchyInformation(classCompileSpecification, parentCompileSpecification);
                SaveClassDynamicApiInformation(classCompileSpecification, allDynamicApi);
            }
        }

        internal void RemoveClassInformation(CompileSpecification classCompileSpecification)
        {
            // Holds the connection lock so the delete and the map update happen together.
            lock (_connectionAccessLock)
            {
                RemoveClassHierarchyInformation(classCompileSpecification);
            }
        }
        /// <summary>
        /// The parent is resolved first and, if unknown, saved as a root row, so the child's
        /// ParentClassId always refers to an existing id. Example: saving B with parent A when
        /// neither is mapped inserts A with a NULL parent as id 1, then B with parent 1 as id 2.
        /// Known classes are updated in place by their mapped id.
        /// </summary>
        internal void SaveClassHierarchyInformation(CompileSpecification classCompileSpecification, CompileSpecification? parentCompileSpecification)
        {
            lock (_connectionAccessLock)
            {
                var nameKeyPair = GetPair("ClassExtendedQualifiedName", (ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(classCompileSpecification.Name)).ToSerializedString());
                var buildSpecKeyPair = GetPair("ClassBuildSpecId", BuildSpecTable!.SaveBuildSpec(classCompileSpecification.BuildSpec));
                var parentClassIdPair = GetPair("ParentClassId", GetOrCreateClassIdForCompileSpecification(parentCompileSpecification));
                var tableValuePairs = new[] { nameKeyPair, buildSpecKeyPair, parentClassIdPair };

                if (TryGetClassIdForClassCompileSpecification(classCompileSpecification, out long id))
                {
                    DatabaseConnection!.Update(ClassHierarchyInformationTableName, (int)id, tableValuePairs);
                    return;
                }

                // This function may be called multiple times ensure old contents are removed, even if they hash collide with earlier entries.
                var id2 = DatabaseConnection!.InsertAndGetId(ClassHierarchyInformationTableName, tableValuePairs, InsertionConflictResolution.Replace);
                AddClassCompileSpecificationToIdMapping(classCompileSpecification, id2);
            }
        }

        /// <summary>
        /// Only mapped classes are deleted, and an unknown class is a no-op. The schema declares ON
        /// DELETE CASCADE for the class's dynamic API rows and ON DELETE SET NULL for children's
        /// parent ids.
        /// </summary>
        internal void RemoveClassHierarchyInformation(CompileSpecification classCompileSpecification)
        {
            lock (_connectionAccessLock)
            {
                if (TryGetClassIdForClassCompileSpecification(classCompileSpecification, out long id))
                {
                    DatabaseConnection!.Delete(ClassHierarchyInformationTableName, ClassHierarchyInformationTableId, id);
                    RemoveClassCompileSpecificationToIdMapping(classCompileSpecification, id);
                }
            }
        }

        /// <summary>
        /// A null spec yields NULL for the parent column. An unknown spec is saved as a root class
        /// so that it gets an id, and the lock must already be held, as VerifyLockHeld checks.
        /// </summary>
        private long? GetOrCreateClassIdForCompileSpecification(CompileSpecification? classCompileSpecification)
        {
            VerifyLockHeld(_connectionAccessLock, nameof(_connectionAccessLock));
            if (classCompileSpecification == null)
            {
                return null;
            }
            if (!TryGetClassIdForClassCompileSpecification(classCompileSpecification, out long id))
            {
                SaveClassHierarchyInformation(classCompileSpecification, null);
                TryGetClassIdForClassCompileSpecification(classCompileSpecification, out id);
            }
            return id;
        }

        /// <summary>
        /// Monitor.IsEntered is true only when the current thread holds the lock, so holding it on
        /// another thread does not pass the check.
        /// </summary>
        private void VerifyLockHeld(object lockObj, string lockName)
        {
            if (!System.Threading.Monitor.IsEntered(lockObj))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "This operation must be called while holding a {0} lock", lockName));
            }
        }

        internal void SaveClassDynamicApiInformation(CompileSpecification classCompileSpecification, IEnumerable<CompileSpecification> dynamicApiList)
        {
            // Checked before the lock is taken, so a null spec fails with ArgumentException before
            // any row is touched.
            if (classCompileSpecification == null)
            {
                throw new ArgumentException("Class CompileSpecification cannot be default");
            }
            lock (_connectionAccessLock)
            {
                // We must remove any existing entries for the given declaring class
                // since we are establishing what the dynamic api is, rather than tracking mutations
                var declaringClassIdKeyPair = GetPair("DeclaringClassId", GetOrCreateClassIdForCompileSpecification(classCompileSpecification));
                DatabaseConnection!.Delete(DynamicApiInformationTableName, declaringClassIdKeyPair.ToEnumerable());
                foreach (var dynamicApi in dynamicApiList)
                {
                    var dynamicApiNameKeyPair = GetPair("DynamicApiExtendedQualifiedName", (ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(dynamicApi.Name)).ToSerializedString());
                    var dynamicApiBuildSpecKeyPair = GetPair("DynamicApiBuildSpecId", BuildSpecTable!.SaveBuildSpec(dynamicApi.BuildSpec));
                    var keyValuePairs = new[] { dynamicApiNameKeyPair, dynamicApiBuildSpecKeyPair, declaringClassIdKeyPair };
                    // Replace on the (name, build spec) primary key moves an API that was declared
                    // by another class onto this one instead of failing.
                    DatabaseConnection!.Insert(DynamicApiInformationTableName, keyValuePairs, InsertionConflictResolution.Replace);
                }
            }
        }
        #endregion

        #region BuildSpecHierarchy persistence

        /// <summary>
        /// Runs both steps back to back with the instance's own revision-token delegate.
        /// </summary>
        internal long SaveBuildSpecHierarchy(CompileSpecification compileSpecification, AllDependencies allDependencies)
        {
            PrepareToSaveBuildSpecHierarchy(compileSpecification);
            return CompleteSaveBuildSpecHierarchy(compileSpecification, allDependencies, _getRevisionToken);
        }

        internal void PrepareToSaveBuildSpecHierarchy(CompileSpecification compileSpecification)
        {
            // Marks the spec as pending in the id cache. CompleteSaveBuildSpecHierarchy writes
            // only while that mark is present, so a PrepareToDeleteBuildSpecHierarchy call in
            // between cancels the save.
            BuildSpecHierarchyIdCache.EnsureEntryExists(compileSpecification);
        }

        /// <summary>
        /// A protection against an improper call sequence in CompleteSaveBuildSpecHierarchy
        /// See its documentation.
        /// </summary>
        private bool IsBuildSpecHierarchyPreparedToSave(CompileSpecification compileSpecification)
        {
            return BuildSpecHierarchyIdCache.Contains(compileSpecification);
        }

        internal long CompleteSaveBuildSpecHierarchy(CompileSpecification compileSpecification, AllDependencies allDependencies, GetRevisionTokenFunction getRevisionToken)
        {
            // The check, the delete of the old row and its AllDependencies rows, and the insert
            // all run inside one atomic section of the id cache. A save whose mark was removed
            // returns 0 and writes nothing.
            using (BuildSpecHierarchyIdCache.BeginAtomicOperation())
            {
                if (!IsBuildSpecHierarchyPreparedToSave(compileSpecification))
                {
                    return 0;
                }
                DeleteBuildSpecHierarchy(compileSpecification);
                var nameKeyPair = GetPair("ExtendedQualifiedName", (ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(compileSpecification.Name)).ToSerializedString());
                var buildSpecKeyPair = GetPair(BuildSpecTableAccess.TableId, BuildSpecTable!.SaveBuildSpec(compileSpecification.BuildSpec));
                var name = compileSpecification.EnvoyName;
                Uri? modificationUri = null;
                var revisionTokenKeyPair = GetPair("ModificationToken", getRevisionToken(name, ref modificationUri).ToString());
                var uriKeyValuePair = GetPair("SourceFileUri", modificationUri != null ? modificationUri.ToString() : string.Empty);

                long id;
                // Holds the monitor of the dependencies object while its per-phase lists are
                // enumerated and written, so other code locking the same object waits.
                lock (allDependencies)
                {
                    var buildSpecHierarchyKeyPairs = new[] { nameKeyPair, buildSpecKeyPair, revisionTokenKeyPair, uriKeyValuePair };
                    id = DatabaseConnection!.InsertAndGetId(BuildSpecHierarchyTableName, buildSpecHierarchyKeyPairs, InsertionConflictResolution.Default);
                    // The dependency rows saved from here carry RevisionToken.Invalid rather than
                    // the source's current token.
                    SaveAllDependencies(allDependencies, id, GenerateInvalidRevisionToken);
                }
                // Re-adds the id that DeleteBuildSpecHierarchy removed, now pointing at the new
                // row.
                BuildSpecHierarchyIdCache.AddOrUpdate(compileSpecification, id);
                return id;
            }
        }

        private static NationalInstruments.CommonModel.RevisionToken GenerateInvalidRevisionToken(CompilableEnvoyName name, ref Uri? sourceFileUri)
        {
            return NationalInstruments.CommonModel.RevisionToken.Invalid;
        }

        private void SaveAllDependencies(AllDependencies allDependencies, long buildSpecHierarchyId, GetRevisionTokenFunction getRevisionToken)
        {
            var buildSpecHierarchyKeyPair = GetPair(TableId(BuildSpecHierarchyTableName), buildSpecHierarchyId);
            // Covers every CompilePhase value. The CHECK constraint on AllDependencies allows only
            // 0..2, so adding a phase value above 2 would make these inserts fail.
            var compilePhaseValues = (CompilePhase[])Enum.GetValues(typeof(CompilePhase));
            // For each CompilePhase, save the dependencies with that CompilePhase
            foreach (var compilePhase in compilePhaseValues)
            {
                var compilePhaseKeyValuePair = GetPair("CompilePhase", compilePhase);
                foreach (var dependency in allDependencies[compilePhase])
                {
                    var dependencyEntryId = DependencyTable!.SaveDependency(dependency, getRevisionToken);
                    var dependencyIdKeyValuePair = GetPair(TableId(DependencyTableName), dependencyEntryId);
                    DatabaseConnection!.Insert(AllDependenciesTableName, new[] { buildSpecHierarchyKeyPair, dependencyIdKeyValuePair, compilePhaseKeyValuePair }, InsertionConflictResolution.Default);
                }
            }
        }

        private void DeleteCacheEntryDependencies(IntersectionTableAccess intersectionTable, long cacheEntryId)
        {
            intersectionTable.RemoveIntersection(cacheEntryId);
        }

        private void DeleteCacheEntryDependencies(IntersectionTableAccess intersectionTable, IReadOnlyList<long> cacheEntryIds)
        {
            intersectionTable.RemoveIntersections(cacheEntryIds);
        }

        /// <summary>
        /// Dependencies are purged first, because signatures can become unused only once the
        /// dependency rows using them are gone.
        /// </summary>
        internal void CleanupDependencyTables()
        {
            DeleteDependenciesIfNotUsedByAnyCacheEntry();
            DependencySignatureTable!.DeleteUnused();
        }

        private void DeleteDependenciesIfNotUsedByAnyCacheEntry()
        {
            // A Dependency row survives only while at least one of the three link tables still
            // refers to it. Example: a dependency linked only from a deleted compile entry is
            // removed.
            var foreignTableNames =
                new[]
                {
                    new TableNameAndColumn(CacheEntryDependencyIntersectionTableName, TableId(DependencyTableName)),
                    new TableNameAndColumn(SemanticCacheEntryDependencyIntersectionTableName, TableId(DependencyTableName)),
                    new TableNameAndColumn(AllDependenciesTableName, TableId(DependencyTableName)),
                };
            DatabaseConnection!.DeleteNotFoundInForeignTable(DependencyTableName, TableId(DependencyTableName), foreignTableNames);
        }

        /// <summary>
        /// Runs the Prepare and Complete steps back to back, then purges dependency and signature
        /// rows left without links.
        /// </summary>
        internal void DeleteCompileCacheEntry(CompileSpecification compileSpecification)
        {
            var compileCacheEntryId = PrepareToDeleteCompileCacheEntry(compileSpecification);
            CompleteDeleteCompileCacheEntry(compileCacheEntryId);
            CleanupDependencyTables();
        }

        private void DeleteCompileCacheEntryBeforeInsert(long cacheEntryId)
        {
            // Id 0 means there is no previous row to remove before the insert.
            if (cacheEntryId == 0)
            {
                return;
            }
            DeleteCacheEntryDependencies(CompileCacheEntryDependencyIntersectionTable!, cacheEntryId);
            CompileCacheEntryTable!.DeleteBeforeInsert(cacheEntryId);
        }

        /// <summary>
        /// Resolves the entry id through the shared cache for the caller to pass to
        /// CompleteDeleteCompileCacheEntry. An id of 0 makes that step a no-op.
        /// </summary>
        internal long PrepareToDeleteCompileCacheEntry(CompileSpecification compileSpecification)
        {
            var cacheEntryTableKey = CreateCompileCacheEntryTableKey(compileSpecification);
            return CompileCacheEntryTable!.PrepareToDeleteCompileCacheEntry(cacheEntryTableKey);
        }

        internal void CompleteDeleteCompileCacheEntry(long cacheEntryId)
        {
            if (cacheEntryId == 0)
            {
                return;
            }
            // Link rows go before the entry row they reference.
            DeleteCacheEntryDependencies(CompileCacheEntryDependencyIntersectionTable!, cacheEntryId);
            CompileCacheEntryTable!.CompleteDeleteCompileCacheEntry(cacheEntryId);
        }

        /// <summary>
        /// Batch form of the complete step. Links are removed first, for the same reason.
        /// </summary>
        internal void CompleteDeleteCompileCacheEntries(IReadOnlyList<long> cacheEntryIds)
        {
            DeleteCacheEntryDependencies(CompileCacheEntryDependencyIntersectionTable!, cacheEntryIds);
            CompileCacheEntryTable!.CompleteDeleteCompileCacheEntries(cacheEntryIds);
        }

        internal void DeleteBuildSpecHierarchy(CompileSpecification compileSpecification)
        {
            // PrepareToDeleteBuildSpecHierarchy removes the spec from the id cache, which also
            // cancels any save prepared but not yet completed.
            var buildSpecHierarchyId = PrepareToDeleteBuildSpecHierarchy(compileSpecification);
            CompleteDeleteBuildSpecHierarchy(buildSpecHierarchyId);
        }

        internal long PrepareToDeleteBuildSpecHierarchy(CompileSpecification compileSpecification)
        {
            using (BuildSpecHierarchyIdCache.BeginAtomicOperation())
            {
                var buildSpecHierarchyId = BuildSpecHierarchyIdCache.GetId(compileSpecification);
                BuildSpecHierarchyIdCache.Remove(compileSpecification);
                return buildSpecHierarchyId;
            }
        }

        internal void CompleteDeleteBuildSpecHierarchy(long buildSpecHierarchyId)
        {
            // AllDependencies rows are removed before the hierarchy row they reference.
            DatabaseConnection!.Delete(AllDependenciesTableName, BuildSpecHierarchyTableId, buildSpecHierarchyId);
            DatabaseConnection!.Delete(BuildSpecHierarchyTableName, BuildSpecHierarchyTableId, buildSpecHierarchyId);
        }

        internal void CompleteDeleteBuildSpecHierarchies(IReadOnlyList<long> buildSpecHierarchyIds)
        {
            DatabaseConnection!.Delete(AllDependenciesTableName, BuildSpecHierarchyTableId, buildSpecHierarchyIds);
            DatabaseConnection!.Delete(BuildSpecHierarchyTableName, BuildSpecHierarchyTableId, buildSpecHierarchyIds);
        }

        #endregion

        #region Get All Compile Specifications

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Caught to log message and throw distinct exception type for clients.")]
        internal HashSet<CompileSpecification> GetAllLoadedCompileSpecifications()
        {
            try
            {
                // Collects the union of distinct (build spec id, name) pairs from three tables. On
                // a caught exception an empty set is returned after reporting, so callers cannot
                // tell that case from an empty database.
                var result = new HashSet<CompileSpecification>();
                AddAllCompileSpecificationsFromTableUsingCachedBuildSpecs(SemanticCacheEntryTableName, result);
                AddAllCompileSpecificationsFromTableUsingCachedBuildSpecs(CompileCacheEntryTableName, result);
                AddAllCompileSpecificationsFromTableUsingCachedBuildSpecs(DependencyTableName, result);
                return result;
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                CompileHelper.LogException(ex, "Exception on GetAllCompileSpecifications in compiled code database");
                HandleDatabaseAccessException(ex);
                return new HashSet<CompileSpecification>();
            }
        }

        private void AddAllCompileSpecificationsFromTableUsingCachedBuildSpecs(string tableName, HashSet<CompileSpecification> allCompileSpecifications)
        {
            // The table name comes only from the constants passed in by the caller above, and is
            // concatenated into the query.
            var selectCommand = "SELECT DISTINCT " + BuildSpecTableAccess.TableId + ", ExtendedQualifiedName FROM " + tableName;
            foreach (object[] dbRow in DatabaseConnection!.Select(selectCommand))
            {
                var buildSpecEntryId = Convert.ToInt64(dbRow[0], CultureInfo.InvariantCulture);
                var extendedQualifiedName = ConvertToExtendedQualifiedName(dbRow[1]);
                // Ids at or below 0 and build specs that are not cached are skipped rather than
                // loaded.
                if (buildSpecEntryId <= 0 || !BuildSpecTable!.TryGetCachedBuildSpec(buildSpecEntryId, out var compiler))
                {
                    continue;
                }
                allCompileSpecifications.Add(new CompileSpecification(ExtendedQualifiedNameHelper.CreateCompilableDefinitionName(extendedQualifiedName), compiler));
            }
        }
        #endregion

        internal IEnumerable<NationalInstruments.ExecutionFramework.CompilableDefinitionName> GetAllNamesAssociatedWithCompiler(TargetCompiler compiler)
        {
            try
            {
                // Finds the ids of BuildSpec rows whose TargetName matches the compiler's target.
                // Only compile cache entries are then searched for names, so names that appear
                // only in semantic entries are not returned.
                return GetAllNamesAssociatedWithCompilerFromTable(compiler, BuildSpecTableName);
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                CompileHelper.LogException(ex, "Exception on GetAllNamesAssociatedWithCompiler in CompiledCodeCacheDatabase");
                HandleDatabaseAccessException(ex);
                return new HashSet<NationalInstruments.ExecutionFramework.CompilableDefinitionName>();
            }
        }

        private IEnumerable<NationalInstruments.ExecutionFramework.CompilableDefinitionName> GetAllNamesAssociatedWithCompilerFromTable(TargetCompiler compiler, string tableName)
        {
            var allNames = new HashSet<NationalInstruments.ExecutionFramework.CompilableDefinitionName>();
            var options = SqlSelectOptions.Create(new[] { GetPair("TargetName", compiler.TargetName.ToSerializedString()) }, new[] { BuildSpecTableAccess.TableId }, true);

            foreach (object[] dbRow in DatabaseConnection!.Select(tableName, options))
            {
                var buildSpecEntryId = Convert.ToInt64(dbRow[0], CultureInfo.InvariantCulture);
                if (buildSpecEntryId <= 0)
                {
                    continue;
                }
                var buildSpecEntryIdKeyValuePair = GetPair(BuildSpecTableAccess.TableId, buildSpecEntryId);
                var compileSpecTable = CompileCacheEntryTableName;
                var compileCacheEntryOptions = SqlSelectOptions.Create(new[] { buildSpecEntryIdKeyValuePair }, new[] { "ExtendedQualifiedName" });
                foreach (object[] dbRowCompileDependencyCacheTable in DatabaseConnection!.Select(compileSpecTable, compileCacheEntryOptions))
                {
                    allNames.Add(ExtendedQualifiedNameHelper.CreateCompilableDefinitionName(ConvertToExtendedQualifiedName(dbRowCompileDependencyCacheTable[0])));
                }
            }

            return allNames;
        }

        /// <summary>
        /// Executes the operation within a database transaction and returns whether the transaction committed successfully.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exceptions are wraped and rethrown at the users boundary.")]
        internal bool TryTransact(Action<CompiledCodeCacheDatabase> operation)
        {
            // The connection lock is held for the whole transaction, so other locked work on this
            // instance or its mirrors waits. Exceptions accepted by ExceptionHelper are logged,
            // roll the transaction back and produce false, while other exceptions propagate.
            bool transacted = false;
            lock (_connectionAccessLock)
            {
                DatabaseConnection!.BeginTransaction();
                try
                {
                    transacted = true;
                    operation(this);
                    DatabaseConnection!.CommitTransaction();
                    return true;
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    HandleTransactionException(e, transacted);
                }
            }
            return false;
        }

        /// <summary>
        /// A failure to roll back is logged and not thrown, so the original failure stays the one
        /// reported.
        /// </summary>
        private void HandleTransactionException(Exception exception, bool isInTransaction)
        {
            CompileHelper.LogException(exception, "Exception during database transaction.");
            CompilerEventSource.Log.ExceptionWhileModifyingDatabase(exception);
            try
            {
                if (isInTransaction)
                {
                    DatabaseConnection!.RollbackCurrentTransaction();
                }
            }
            catch (Exception rollbackException) when (ExceptionHelper.ShouldExceptionBeCaught(rollbackException))
            {
                CompileHelper.LogException(rollbackException, "Exception trying to roll back after write exception");
                CompilerEventSource.Log.ExceptionWhileModifyingDatabase(rollbackException);
            }
        }

        /// <summary>
        /// Exposes the SQLite result code of an exception.
        /// </summary>
        private SQLiteErrorCode GetSqliteErrorCode(SQLiteException exception) => exception.ResultCode;

        #region Dependency Load Helpers

        internal bool TryLoadSemanticCacheDependenciesForCacheEntry(long semanticCacheEntryId, out List<DfirDependencyEntry>? dependencies)
        {
            // Resolves through the semantic entry link table, so any recursive checks also look up
            // semantic entries.
            return TryLoadDependencies(SemanticCacheEntryDependencyIntersectionTable!, semanticCacheEntryId, out dependencies);
        }

        internal bool TryLoadCompiledCacheDependenciesForCacheEntry(long cacheEntryId, out List<DfirDependencyEntry>? dependencies)
        {
            return TryLoadDependencies(CompileCacheEntryDependencyIntersectionTable!, cacheEntryId, out dependencies);
        }

        /// <summary>
        /// Loads the linked dependency rows, dropping any that LoadDependency cannot rebuild, and
        /// throws through Verifier if one lacks a build spec. It then creates the dependency
        /// objects and checks them recursively. False means at least one is stale, although
        /// dependencies is still set.
        /// </summary>
        private bool TryLoadDependencies(IntersectionTableAccess intersectionTable, long cacheEntryId, out List<DfirDependencyEntry>? dependencies)
        {
            var dependencyEntryArgsList = LoadDependencyArgsList(intersectionTable, cacheEntryId);
            VerifyNoNullBuildSpecs(dependencyEntryArgsList.Select(args => args.DependeeName));
            dependencies = dependencyEntryArgsList.Select(args => _dependencyFactory.Create(args)).ToList();
            // Zip pairs each created entry with its creation arguments by position, which holds
            // because both lists come from the same sequence.
            return !AreAnyDependenciesOutOfDate(EnumerableHelper.Zip<DfirDependencyEntry, DfirDependencyCreationArguments>(dependencies, dependencyEntryArgsList), intersectionTable);
        }

        /// <summary>
        /// Selects the link table by entry kind, and throws for any other kind.
        /// </summary>
        internal bool TryLoadDependenciesForCacheEntry(long cacheEntryId, CacheEntryType entryType, out List<DfirDependencyEntry>? dependencies)
        {
            switch (entryType)
            {
                case CacheEntryType.Semantic:
                    return TryLoadSemanticCacheDependenciesForCacheEntry(cacheEntryId, out dependencies);

                case CacheEntryType.TargetCompile:
                    return TryLoadCompiledCacheDependenciesForCacheEntry(cacheEntryId, out dependencies);

                default:
                    throw new ArgumentOutOfRangeException($"Invalid value for {nameof(entryType)}: {entryType}");
            }
        }

        /// <summary>
        /// Ids that do not resolve to a dependency are left out instead of failing the whole list.
        /// </summary>
        private IEnumerable<DfirDependencyCreationArguments> LoadDependencyArgsList(IntersectionTableAccess intersectionTable, long cacheEntryId)
        {
            var dependenciesIds = intersectionTable.LoadIntersection(cacheEntryId);
            var dependencyArgsList = new List<DfirDependencyCreationArguments>();

            foreach (var dependencyId in dependenciesIds)
            {
                var dependencyCreationArguments = DependencyTable!.LoadDependency(dependencyId);
                if (dependencyCreationArguments != null)
                {
                    dependencyArgsList.Add(dependencyCreationArguments);
                }
            }

            return dependencyArgsList;
        }

        /// <summary>
        /// Throws through Verifier when any loaded dependency name lacks a build spec.
        /// </summary>
        private static void VerifyNoNullBuildSpecs(IEnumerable<DfirDependencyName> loadedNames)
        {
            foreach (var name in loadedNames)
            {
                Verifier.VerifyValueIsNotNull(name.BuildSpec, BuildSpecTableName);
            }
        }

        /// <summary>
        /// Each top-level dependency gets a fresh visited set, so a sub-dependency shared by two
        /// roots is checked once for each root. Cycles within a single walk still stop.
        /// </summary>
        private bool AreAnyDependenciesOutOfDate(IEnumerable<KeyValuePair<DfirDependencyEntry, DfirDependencyCreationArguments>> dependencies, IntersectionTableAccess intersectionTable)
        {
            foreach (var pair in dependencies)
            {
                var visited = new HashSet<DfirDependencyName>();
                if (IsOutOfDateRecursive(pair.Key.Dependency, pair.Value, intersectionTable, visited))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Invalid stops the walk with true. Valid returns false without descending.
        /// ValidButDependenciesNeedToBeChecked descends into the dependency's own entry in the same
        /// left table. Example: A depends on B, which depends on A. The walk adds A, descends into
        /// B, then finds A already visited and returns false, so a cycle counts as up to date. The
        /// instance's own token delegate is used, not a memoized one.
        /// </summary>
        private bool IsOutOfDateRecursive(DfirDependency dependency, DfirDependencyCreationArguments creationArguments, IntersectionTableAccess intersectionTable, HashSet<DfirDependencyName> visited)
        {
            // Check to see if we already visited this dependency.
            // If we've already visited this node, we have found a cycle and
            // need to treat the dependency as up to date to avoid infinite recursion.
            if (!visited.Add(dependency.DependeeName))
            {
                return false;
            }
            var args = new DfirDependencyPersistenceArguments(_getRevisionToken);
            var result = dependency.VerifyPersistedInformation(args, creationArguments.PersistedInformation);
            if (result == PersistentInformationValidity.Invalid)
            {
                CompilerEventSource.Log.CacheEntryCodeDependencyInvalid(dependency.DependeeName.QualifiedName);
                return true;
            }
            else if (result == PersistentInformationValidity.ValidButDependenciesNeedToBeChecked)
            {
                // Converts the dependee name to a compile spec and finds its entry in the table
                // this link joins from. A missing entry yields 0.
                var dependencyCacheEntryId = GetCacheEntryId(intersectionTable.LeftTableName, DfirDependencyNameStagingUtilities.ConvertToCompileSpecificationDuringMigration(dependency.DependeeName));
                // If we can't find a cache entry, this dependency is out of date
                // This can happen if we have an invalid BuildSpec or the dependency
                // itself isn't saved.
                if (dependencyCacheEntryId == 0)
                {
                    CompilerEventSource.Log.CacheEntryCodeDependencyInvalid(dependency.DependeeName.QualifiedName);
                    return true;
                }
                var dependencyCreationArgsList = LoadDependencyArgsList(intersectionTable, dependencyCacheEntryId);
                var dependencies = dependencyCreationArgsList.Select(creationArgs => _dependencyFactory.Create(creationArgs)).ToList();
                foreach (var pair in EnumerableHelper.Zip<DfirDependencyEntry, DfirDependencyCreationArguments>(dependencies, dependencyCreationArgsList))
                {
                    if (IsOutOfDateRecursive(pair.Key.Dependency, pair.Value, intersectionTable, visited))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion
        #region Database-Specific Value Conversion Methods

        public ExtendedQualifiedName ConvertToExtendedQualifiedName(object nameValue)
        {
            // Needs an open connection, because the conversion is delegated to it.
            return DatabaseConnection!.ConvertToExtendedQualifiedName(nameValue);
        }

        public long ReadLong(object longValue)
        {
            // A direct unbox, so the value must be a boxed long. A boxed int throws
            // InvalidCastException.
            return (long)longValue;
        }
        #endregion
    }
}
