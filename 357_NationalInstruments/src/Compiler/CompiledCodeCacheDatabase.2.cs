using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Dfir;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Cache database for caching MSIL code compiled from FunctionalLanguage code
    /// </summary>
    internal sealed partial class CompiledCodeCacheDatabase : IDisposable
    {
        /// <summary>
        /// The SQL to create the database tables.
        /// </summary>
        /// <remarks>
        /// Note that there cannot be an "s" at the end of a table name or else the pluralization
        /// service will pluralize it when attempting to convert an entity into a row.  This will
        /// cause tests to fail because the entity -> sql property mapping will not be found.
        /// </remarks>
        private readonly string _sqlCreateStatements = $@"
CREATE TABLE IF NOT EXISTS {DatabaseVersionTableName} (
    {TableId(DatabaseVersionTableName)} INTEGER PRIMARY KEY NOT NULL,
    Version TEXT
);

CREATE TABLE IF NOT EXISTS BuildSpec (
    {TableId("BuildSpec")} INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    BuildSpecHashCode INTEGER NOT NULL,
    OutputName TEXT,
    ComponentTypeIdentifier TEXT,
    TargetCompiler TEXT,
    BuildSpecSourceName TEXT
);
CREATE UNIQUE INDEX IF NOT EXISTS BuildSpecIndex on BuildSpec (BuildSpecHashCode ASC, OutputName ASC);

CREATE TABLE IF NOT EXISTS BuildSpecHierarchy (
    {TableId("BuildSpecHierarchy")} INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    ExtendedQualifiedName TEXT NOT NULL,
    BuildSpecId INTEGER NOT NULL,
    ModificationToken TEXT NOT NULL,
    SourceFileUri TEXT NOT NULL,
    FOREIGN KEY ({TableId("BuildSpec")}) REFERENCES BuildSpec ({TableId("BuildSpec")}),
    UNIQUE (ExtendedQualifiedName, {TableId("BuildSpec")})
);
CREATE UNIQUE INDEX IF NOT EXISTS BuildSpecHierarchyIndex on BuildSpecHierarchy (ExtendedQualifiedName ASC, {TableId("BuildSpec")} ASC);

CREATE TABLE IF NOT EXISTS AllDependencies (
    {TableId("BuildSpecHierarchy")} INTEGER NOT NULL,
    DependencyType INTEGER NOT NULL CHECK(DependencyType>=0 AND DependencyType<=4),
    CompilePhase INTEGER NOT NULL CHECK(CompilePhase>=0 AND CompilePhase<=2),
    ExtendedQualifiedName TEXT NOT NULL,
    {TableId("BuildSpec")} INTEGER NOT NULL,
    Status INTEGER NOT NULL CHECK(Status>=0 AND Status<=2),
    FOREIGN KEY ({TableId("BuildSpecHierarchy")}) REFERENCES BuildSpecHierarchy ({TableId("BuildSpecHierarchy")}),
    FOREIGN KEY ({TableId("BuildSpec")}) REFERENCES BuildSpec ({TableId("BuildSpec")}),
    UNIQUE ({TableId("BuildSpecHierarchy")}, DependencyType, CompilePhase, ExtendedQualifiedName, {TableId("BuildSpec")}, Status)
);
CREATE UNIQUE INDEX IF NOT EXISTS AllDependenciesIndex on AllDependencies ({TableId("BuildSpecHierarchy")}, DependencyType, CompilePhase, ExtendedQualifiedName, {TableId("BuildSpec")}, Status);

CREATE TABLE IF NOT EXISTS IsSemanticallyValid (
    ExtendedQualifiedName TEXT NOT NULL,
    {TableId("BuildSpec")} INTEGER NOT NULL,
    IsValid INTEGER NOT NULL CHECK(IsValid==0 OR IsValid==1), /* SQLite does not have BOOL */    
    ModificationToken TEXT NOT NULL,
    SourceFileUri TEXT NOT NULL,
    PRIMARY KEY (ExtendedQualifiedName, {TableId("BuildSpec")}),
    FOREIGN KEY ({TableId("BuildSpec")}) REFERENCES BuildSpec ({TableId("BuildSpec")})
);
CREATE UNIQUE INDEX IF NOT EXISTS IsSemanticallyValidIndex on IsSemanticallyValid (ExtendedQualifiedName, {TableId("BuildSpec")});

CREATE TABLE IF NOT EXISTS ClassHierarchyInformation (
    {TableId("ClassHierarchyInformation")} INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    ClassExtendedQualifiedName TEXT NOT NULL,
    ClassBuildSpecId INTEGER NOT NULL,
    ParentClassId INTEGER,
    FOREIGN KEY (ClassBuildSpecId) REFERENCES BuildSpec ({TableId("BuildSpec")}),
    FOREIGN KEY (ParentClassId) REFERENCES ClassHierarchyInformation ({TableId("ClassHierarchyInformation")})
);
CREATE UNIQUE INDEX IF NOT EXISTS ClassHierarchyInformationIndex on ClassHierarchyInformation (ClassExtendedQualifiedName, ClassBuildSpecId);

CREATE TABLE IF NOT EXISTS DynamicApiInformation (
    DynamicApiExtendedQualifiedName TEXT NOT NULL,
    DynamicApiBuildSpecId INTEGER NOT NULL,
    DeclaringClassId INTEGER NOT NULL,
    PRIMARY KEY (DynamicApiExtendedQualifiedName, DynamicApiBuildSpecId),
    FOREIGN KEY (DynamicApiBuildSpecId) REFERENCES BuildSpec ({TableId("BuildSpec")}),
    FOREIGN KEY (DeclaringClassId) REFERENCES ClassHierarchyInformation ({TableId("ClassHierarchyInformation")})
);
CREATE UNIQUE INDEX IF NOT EXISTS DynamicApiInformationIndex on DynamicApiInformation (DynamicApiExtendedQualifiedName, DynamicApiBuildSpecId);

CREATE TABLE IF NOT EXISTS CacheEntry (
    {TableId("CacheEntry")} INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    ExtendedQualifiedName TEXT NOT NULL,
    {TableId("BuildSpec")} INTEGER NOT NULL,
    CompileState INTEGER CHECK(CompileState>=0 AND CompileState<=5),
    BuiltPackage BLOB,
    CompileSignature BLOB,
    ModificationToken TEXT NOT NULL,
    SourceFileUri TEXT NOT NULL,
    FOREIGN KEY ({TableId("BuildSpec")}) REFERENCES BuildSpec ({TableId("BuildSpec")}),
    UNIQUE (ExtendedQualifiedName, {TableId("BuildSpec")})
);
CREATE UNIQUE INDEX IF NOT EXISTS CacheEntryIndex on CacheEntry (ExtendedQualifiedName ASC, {TableId("BuildSpec")} ASC);

CREATE TABLE IF NOT EXISTS Symbol (
    {TableId("Symbol")} INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    SymbolKey TEXT NOT NULL,
    SymbolValue TEXT NOT NULL,
    SymbolType TEXT NOT NULL,
    UNIQUE (SymbolKey, SymbolValue, SymbolType)
);
CREATE UNIQUE INDEX IF NOT EXISTS SymbolIndex on Symbol (SymbolKey ASC, SymbolValue ASC, SymbolType ASC);

CREATE TABLE IF NOT EXISTS TopLevelSourceModel (
    {TableId("TopLevelSourceModel")} INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    ExtendedQualifiedName TEXT UNIQUE NOT NULL
);
CREATE UNIQUE INDEX IF NOT EXISTS TopLevelSourceModelIndex on TopLevelSourceModel (ExtendedQualifiedName ASC);

CREATE TABLE IF NOT EXISTS CodeDependency (
    {TableId("CodeDependency")} INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    ExtendedQualifiedName TEXT NOT NULL,
    {TableId("BuildSpec")} INTEGER NOT NULL,
    IsDependencyNeededAtRuntime INTEGER NOT NULL CHECK(IsDependencyNeededAtRuntime==0 OR IsDependencyNeededAtRuntime==1), /* SQLite does not have BOOL */
    ModificationToken TEXT NOT NULL,
    SourceFileUri TEXT NOT NULL,
    FOREIGN KEY ({TableId("BuildSpec")}) REFERENCES BuildSpec ({TableId("BuildSpec")}),
    UNIQUE (ExtendedQualifiedName, {TableId("BuildSpec")}, isDependencyNeededAtRuntime, ModificationToken, SourceFileUri)
);
CREATE UNIQUE INDEX IF NOT EXISTS CodeDependencyIndex on CodeDependency (ExtendedQualifiedName ASC, {TableId("BuildSpec")} ASC, IsDependencyNeededAtRuntime ASC, ModificationToken ASC, SourceFileUri ASC);

CREATE TABLE IF NOT EXISTS RunnableExistenceDependency (
    {TableId("RunnableExistenceDependency")} INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    ExtendedQualifiedName TEXT NOT NULL,
    {TableId("BuildSpec")} INTEGER NOT NULL,
    Status INTEGER NOT NULL,
    FOREIGN KEY ({TableId("BuildSpec")}) REFERENCES BuildSpec ({TableId("BuildSpec")}),
    UNIQUE (ExtendedQualifiedName, {TableId("BuildSpec")}, Status)
);
CREATE UNIQUE INDEX IF NOT EXISTS REDIndex on RunnableExistenceDependency (ExtendedQualifiedName ASC, {TableId("BuildSpec")} ASC, Status ASC);

CREATE TABLE IF NOT EXISTS ExistenceDependency (
    {TableId("ExistenceDependency")} INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    ExtendedQualifiedName TEXT NOT NULL,
    {TableId("BuildSpec")} INTEGER NOT NULL,
    FOREIGN KEY ({TableId("BuildSpec")}) REFERENCES BuildSpec ({TableId("BuildSpec")}),
    UNIQUE (ExtendedQualifiedName, {TableId("BuildSpec")})
);
CREATE UNIQUE INDEX IF NOT EXISTS ExistenceDependencyIndex on ExistenceDependency (ExtendedQualifiedName ASC, {TableId("BuildSpec")} ASC);

CREATE TABLE IF NOT EXISTS SignatureDependency (
    {TableId("SignatureDependency")} INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    ExtendedQualifiedName TEXT NOT NULL,
    {TableId("BuildSpec")} INTEGER NOT NULL,
    CompileSignature BLOB,
    Status INTEGER NOT NULL,
    FOREIGN KEY ({TableId("BuildSpec")}) REFERENCES BuildSpec ({TableId("BuildSpec")}),
    UNIQUE (ExtendedQualifiedName, {TableId("BuildSpec")}, CompileSignature, Status)
);
CREATE UNIQUE INDEX IF NOT EXISTS SignatureDependencyIndex on SignatureDependency (ExtendedQualifiedName ASC, {TableId("BuildSpec")} ASC, CompileSignature ASC, Status ASC);

CREATE TABLE IF NOT EXISTS BuildSpecSymbolIntersection (
    {TableId("BuildSpec")} INTEGER NOT NULL,
    {TableId("Symbol")} INTEGER NOT NULL,
    PRIMARY KEY ({TableId("BuildSpec")}, SymbolId),
    FOREIGN KEY ({TableId("BuildSpec")}) REFERENCES BuildSpec ({TableId("BuildSpec")}),
    FOREIGN KEY ({TableId("Symbol")}) REFERENCES Symbol ({TableId("Symbol")})
);
CREATE TABLE IF NOT EXISTS BuildSpecTopLevelSourceModelIntersection (
    {TableId("BuildSpec")} INTEGER NOT NULL,
    {TableId("TopLevelSourceModel")} INTEGER NOT NULL,
    PRIMARY KEY ({TableId("BuildSpec")}, {TableId("TopLevelSourceModel")}),
    FOREIGN KEY ({TableId("BuildSpec")}) REFERENCES BuildSpec ({TableId("BuildSpec")}),
    FOREIGN KEY ({TableId("TopLevelSourceModel")}) REFERENCES TopLevelSourceModel ({TableId("TopLevelSourceModel")})
);
CREATE TABLE IF NOT EXISTS CacheEntryCodeDependencyIntersection (
    {TableId("CacheEntry")} INTEGER NOT NULL,
    {TableId("CodeDependency")} INTEGER NOT NULL,
    PRIMARY KEY ({TableId("CacheEntry")}, {TableId("CodeDependency")}),
    FOREIGN KEY ({TableId("CacheEntry")}) REFERENCES CacheEntry ({TableId("CacheEntry")}),
    FOREIGN KEY ({TableId("CodeDependency")}) REFERENCES CodeDependency ({TableId("CodeDependency")})
);
CREATE TABLE IF NOT EXISTS CacheEntryRunnableExistenceDependencyIntersection (
    {TableId("CacheEntry")} INTEGER NOT NULL,
    {TableId("RunnableExistenceDependency")} INTEGER NOT NULL,
    PRIMARY KEY ({TableId("CacheEntry")}, {TableId("RunnableExistenceDependency")}),
    FOREIGN KEY ({TableId("CacheEntry")}) REFERENCES CacheEntry ({TableId("CacheEntry")}),
    FOREIGN KEY ({TableId("RunnableExistenceDependency")}) REFERENCES RunnableExistenceDependency ({TableId("RunnableExistenceDependency")})
);
CREATE TABLE IF NOT EXISTS CacheEntryExistenceDependencyIntersection (
    {TableId("CacheEntry")} INTEGER NOT NULL,
    {TableId("ExistenceDependency")} INTEGER NOT NULL,
    PRIMARY KEY ({TableId("CacheEntry")}, {TableId("ExistenceDependency")}),
    FOREIGN KEY ({TableId("CacheEntry")}) REFERENCES CacheEntry ({TableId("CacheEntry")}),
    FOREIGN KEY ({TableId("ExistenceDependency")}) REFERENCES ExistenceDependency ({TableId("ExistenceDependency")})
);
CREATE TABLE IF NOT EXISTS CacheEntrySignatureDependencyIntersection (
    {TableId("CacheEntry")} INTEGER NOT NULL,
    {TableId("SignatureDependency")} INTEGER NOT NULL,
    PRIMARY KEY ({TableId("CacheEntry")}, {TableId("SignatureDependency")}),
    FOREIGN KEY ({TableId("CacheEntry")}) REFERENCES CacheEntry ({TableId("CacheEntry")}),
    FOREIGN KEY ({TableId("SignatureDependency")} ) REFERENCES SignatureDependency ({TableId("SignatureDependency")})
);
CREATE TABLE IF NOT EXISTS GenericNames (
    {TableId("GenericNames")} INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    GenericName TEXT NOT NULL,
    InputAndOutputTypes BLOB NOT NULL,
    UNIQUE (GenericName)
);
CREATE UNIQUE INDEX IF NOT EXISTS GenericNameIndex on GenericNames (GenericName ASC);

CREATE TABLE IF NOT EXISTS SemanticCacheEntry (
    {TableId("SemanticCacheEntry")} INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    ExtendedQualifiedName TEXT NOT NULL,
    {TableId("BuildSpec")} INTEGER NOT NULL,
    ModificationToken TEXT NOT NULL,
    SourceFileUri TEXT NOT NULL,
    FOREIGN KEY ({TableId("BuildSpec")}) REFERENCES BuildSpec ({TableId("BuildSpec")}),
    UNIQUE (ExtendedQualifiedName, {TableId("BuildSpec")})
);
CREATE UNIQUE INDEX IF NOT EXISTS SemanticCacheEntryIndex on SemanticCacheEntry (ExtendedQualifiedName ASC, {TableId("BuildSpec")} ASC);

CREATE TABLE IF NOT EXISTS SemanticSignature (
    {TableId("SemanticSignature")} INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    SemanticSignatureXmlBinary BLOB NOT NULL,
    SemanticSignatureTypeId TEXT NOT NULL,
    UNIQUE (SemanticSignatureTypeId)
);
CREATE UNIQUE INDEX IF NOT EXISTS SemanticSignatureIndex on SemanticSignature (SemanticSignatureTypeId ASC);

CREATE TABLE IF NOT EXISTS SemanticCacheEntrySignatureIntersection (
    {TableId("SemanticCacheEntry")} INTEGER NOT NULL,
    {TableId("SemanticSignature")} INTEGER NOT NULL,
    PRIMARY KEY ({TableId("SemanticCacheEntry")}, {TableId("SemanticSignature")}),
    FOREIGN KEY ({TableId("SemanticCacheEntry")}) REFERENCES SemanticCacheEntry ({TableId("SemanticCacheEntry")}),
    FOREIGN KEY ({TableId("SemanticSignature")}) REFERENCES SemanticSignature ({TableId("SemanticSignature")})
);

CREATE TABLE IF NOT EXISTS SemanticSignatureDependency (
    {TableId("SemanticSignatureDependency")} INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    ExtendedQualifiedName TEXT NOT NULL,
    {TableId("BuildSpec")} INTEGER NOT NULL,
    {TableId("SemanticSignature")} INTEGER NOT NULL,
    FOREIGN KEY ({TableId("BuildSpec")}) REFERENCES BuildSpec ({TableId("BuildSpec")}),
    FOREIGN KEY ({TableId("SemanticSignature")}) REFERENCES SemanticSignature ({TableId("SemanticSignature")}),
    UNIQUE (ExtendedQualifiedName, {TableId("BuildSpec")}, {TableId("SemanticSignature")})
);
CREATE UNIQUE INDEX IF NOT EXISTS SemanticSignatureDependencyIndex on SemanticSignatureDependency (ExtendedQualifiedName ASC, {TableId("BuildSpec")} ASC, {TableId("SemanticSignature")} ASC);

CREATE TABLE IF NOT EXISTS SemanticCacheEntrySignatureDependencyIntersection (
    {TableId("SemanticCacheEntry")} INTEGER NOT NULL,
    {TableId("SemanticSignatureDependency")} INTEGER NOT NULL,
    PRIMARY KEY ({TableId("SemanticCacheEntry")}, {TableId("SemanticSignatureDependency")}),
    FOREIGN KEY ({TableId("SemanticCacheEntry")}) REFERENCES SemanticCacheEntry ({TableId("SemanticCacheEntry")}),
    FOREIGN KEY ({TableId("SemanticSignatureDependency")} ) REFERENCES SemanticSignatureDependency ({TableId("SemanticSignatureDependency")})
);

CREATE TABLE IF NOT EXISTS SemanticCacheEntryCodeDependencyIntersection (
    {TableId("SemanticCacheEntry")} INTEGER NOT NULL,
    {TableId("CodeDependency")} INTEGER NOT NULL,
    PRIMARY KEY ({TableId("SemanticCacheEntry")}, {TableId("CodeDependency")}),
    FOREIGN KEY ({TableId("SemanticCacheEntry")}) REFERENCES SemanticCacheEntry ({TableId("SemanticCacheEntry")}),
    FOREIGN KEY ({TableId("CodeDependency")}) REFERENCES CodeDependency ({TableId("CodeDependency")})
);

CREATE TABLE IF NOT EXISTS SemanticRunnableExistenceDependency (
    {TableId("SemanticRunnableExistenceDependency")} INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    ExtendedQualifiedName TEXT NOT NULL,
    {TableId("BuildSpec")} INTEGER NOT NULL,
    FOREIGN KEY ({TableId("BuildSpec")}) REFERENCES BuildSpec ({TableId("BuildSpec")}),
    UNIQUE (ExtendedQualifiedName, {TableId("BuildSpec")})
);
CREATE UNIQUE INDEX IF NOT EXISTS SemanticRunnableExistenceDependencyIndex on SemanticRunnableExistenceDependency (ExtendedQualifiedName ASC, {TableId("BuildSpec")} ASC);

CREATE TABLE IF NOT EXISTS SemanticCacheEntryRunnableExistenceDependencyIntersection (
    {TableId("SemanticCacheEntry")} INTEGER NOT NULL,
    {TableId("SemanticRunnableExistenceDependency")} INTEGER NOT NULL,
    PRIMARY KEY ({TableId("SemanticCacheEntry")}, {TableId("SemanticRunnableExistenceDependency")}),
    FOREIGN KEY ({TableId("SemanticCacheEntry")}) REFERENCES SemanticCacheEntry ({TableId("SemanticCacheEntry")}),
    FOREIGN KEY ({TableId("SemanticRunnableExistenceDependency")}) REFERENCES SemanticRunnableExistenceDependency ({TableId("SemanticRunnableExistenceDependency")})
);
";

        /// <summary>
        /// The locker for lookup or insert of class spec and qname id into <see cref="_classSpecAndQNameToId"/> and <see cref="_classIdToSpecAndQName"/>.
        /// </summary>
        private readonly object _classSpecAndQNameIdLock = new object();

        /// <summary>
        /// Dictionary that maps <see cref="SpecAndQName"/> for classes to corresponding class ID.
        /// </summary>
        private readonly Dictionary<SpecAndQName, long> _classSpecAndQNameToId = new Dictionary<SpecAndQName, long>();

        /// <summary>
        /// Dictionary that maps class ID to corresponding <see cref="SpecAndQName"/> for classes.
        /// </summary>
        private readonly Dictionary<long, SpecAndQName> _classIdToSpecAndQName = new Dictionary<long, SpecAndQName>();

        /// <summary>
        /// Dictionary that maps extended qualified names of instances of the <see cref="TargetCompiler"/> type to corresponding <see cref="TargetCompiler"/> instances.
        /// This cache serves to increase compiler performance and avoid loading additional assemblies on worker processes that in some cases would happen
        /// due to parsing of the TargetCompiler data.
        /// </summary>
        private readonly Dictionary<QualifiedName, TargetCompiler> _targetCompilerCache = new Dictionary<QualifiedName, TargetCompiler>();

        /// <summary>
        /// Dictionary mapping build specs to database table names for dependencies that cause a build spec not to be ready.
        /// </summary>
        private readonly DependencyBuckets<string> _dependencyTables = new DependencyBuckets<string>(
            "CodeDependency",
            "SignatureDependency",
            "RunnableExistenceDependency",
            "ExistenceDependency");

        private byte[] _compressionBuffer = new byte[4096];

        /// <summary>
        /// Dictionary of build specs that have been stored in this database.
        /// </summary>
        /// <remarks>
        /// It would be more appropriate to have this in BuildSpecManager, which has a corresponding private map, but there will be
        /// multiple instances of this class that read and write to the same physical database.  Thus, we maintain a separate map here
        /// to make sure all instances of this class are consistent with regard to BuildSpec instances.
        /// </remarks>
        private readonly Dictionary<long, BuildSpec> _loadedBuildSpecs = new Dictionary<long, BuildSpec>();

        /// <summary>
        /// Initializes a new instance of the <see cref="CompiledCodeCacheDatabase"/> class.
        /// </summary>
        /// <param name="projectInfo">Project information.</param>
        /// <param name="getModificationToken">Function for calculating the modification token.</param>
        /// <param name="disconnectDatabaseAndDoNotRecreateItAction">Action to disconnect from the current database without re-creating it.</param>
        /// <param name="databaseFilePath">Database file path.</param>
        private CompiledCodeCacheDatabase(ProjectInfo projectInfo, GetModificationTokenFunction getModificationToken, Action disconnectDatabaseAndDoNotRecreateItAction, string databaseFilePath)
        {
            Verifier.VerifyArgumentIsNotNull(getModificationToken, "The delegate cannot be null.");
            Verifier.VerifyArgumentIsNotNull(disconnectDatabaseAndDoNotRecreateItAction, "The disconnect action cannot be null.");
            Verifier.VerifyArgumentIsNotNull(databaseFilePath, "The path cannot be null.");
            _databaseFilePath = databaseFilePath;

            _projectInfo = projectInfo;
            _getModificationToken = getModificationToken;
            _disconnectDatabaseAndDoNotRecreateItAction = disconnectDatabaseAndDoNotRecreateItAction;

            // The file state must be read after _databaseFilePath is assigned, because
            // EvaluateFileState and everything Initialize calls work on that path.
            var databaseFileState = EvaluateFileState();
            // Read-only status is captured once, here. If the file's attribute changes later, this
            // instance keeps the value it saw at construction.
            _databaseFileIsReadOnly = databaseFileState == DatabaseFileState.ExistsReadOnly;
            // A read-only file still counts as existing, so it is connected to and version-checked
            // just like a writable one. Only DoesNotExist takes the create-directory path.
            var databaseFileExists = databaseFileState == DatabaseFileState.ExistsReadOnly || databaseFileState == DatabaseFileState.ExistsWritable;
            Initialize(databaseFileExists);
        }

        /// <summary>
        /// Initializes the cache database.
        /// </summary>
        /// <param name="initializeToExistingDatabaseFile">If set to <c>true</c>, do not recreate the database file.</param>
        private void Initialize(bool initializeToExistingDatabaseFile)
        {
            // If initializing to a database file on disk and attempting to connect to it fails, recreate the database file.
            if (!ConnectToDatabaseFile(initializeToExistingDatabaseFile))
            {
                // The connection could not be opened, so RecreateDatabaseFile takes over.
                // Returning here keeps CreateDatabaseTables from running on the failed connection.
                RecreateDatabaseFile(false, nameof(Initialize));
                return;
            }

            // If initializing to a database file on disk, check if it is up to date.  If not, re-create it.
            if (initializeToExistingDatabaseFile && !IsDatabaseFileUpToDate())
            {
                // Only a file that was already on disk is version-checked. A freshly created file
                // gets its tables and current version from CreateDatabaseTables below.
                RecreateDatabaseFile(true, nameof(Initialize));
                return;
            }

            // This is reached for both new files and existing up-to-date files. For an existing
            // file the IF NOT EXISTS / OR IGNORE statements leave the data already there in place.
            CreateDatabaseTables();
        }

        /// <summary>
        /// Connects to the database file.
        /// </summary>
        /// <remarks>
        /// Creates directory for the database file if it does not exist and database file itself if it does not exist.
        /// </remarks>
        /// <param name="databaseFileExists">If set to <c>true</c>, database file already exists on disk.</param>
        /// <returns>If connect was successful, true, otherwise false.</returns>
        private bool ConnectToDatabaseFile(bool databaseFileExists)
        {
            try
            {
                // The containing directory is created only when the file is absent. SQLite creates
                // the file itself on Open, but it does not create missing directories.
                if (!databaseFileExists)
                {
                    // If database file does not exist, create directories to it.
                    LongPathDirectory.CreateDirectory(LongPath.GetDirectoryName(_databaseFilePath));
                }

                // An SQLite failure on open returns false so the caller can recreate the file. IO
                // or access failures are instead reported as an invalid path. The thrown
                // ArgumentException carries only the path, not the original exception.
                _connection = CreateSqliteConnection();
                _connection.Open();
            }
            catch (SQLiteException)
            {
                return false;
            }
            catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException)
            {
                // Path problems cannot be fixed by recreating the file, so they are thrown rather
                // than reported through the false return.
                throw new ArgumentException(FormattableString.Invariant($"Invalid path for the database file: {_databaseFilePath}"));
            }

            return true;
        }

        /// <summary>
        /// Classifies the database file as missing, existing writable, or existing read-only, using
        /// the long-path-aware file helpers.
        /// </summary>
        private DatabaseFileState EvaluateFileState()
        {
            if (LongPathFile.Exists(_databaseFilePath))
            {
                if (!LongPathFile.IsReadOnly(_databaseFilePath))
                {
                    return DatabaseFileState.ExistsWritable;
                }
                else
                {
                    return DatabaseFileState.ExistsReadOnly;
                }
            }
            else
            {
                return DatabaseFileState.DoesNotExist;
            }
        }

        /// <summary>
        /// Creates the database tables and records the database version, unless the database file is read-only.
        /// </summary>
        private void CreateDatabaseTables()
        {
            // A read-only file cannot take schema or version writes, so the tables are assumed to
            // be present already and nothing is executed.
            if (_databaseFileIsReadOnly)
            {
                return;
            }

            using (var command = _connection.CreateCommand())
            {
                // Every CREATE statement uses IF NOT EXISTS, so this batch can run again on a
                // database that already has the tables. INSERT OR IGNORE with the fixed id 1 keeps
                // the version table to one row. An already recorded version is left as it is
                // rather than overwritten; Initialize compares that stored version before it gets
                // here.
                command.CommandText = _sqlCreateStatements
                    + $" INSERT OR IGNORE INTO {DatabaseVersionTableName} ({TableId(DatabaseVersionTableName)}, Version)"
                    + $" VALUES (@{TableId(DatabaseVersionTableName)}, @Version);";
                command.Parameters.Add(new SQLiteParameter($"@{TableId(DatabaseVersionTableName)}", 1));
                command.Parameters.Add(new SQLiteParameter("@Version", CurrentDatabaseVersion));
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Saves the current database to a physical file on disk.
        /// </summary>
        private void SaveToDisk(string pathToCopy)
        {
            // The project and project info are read into locals once. The whole save then works on
            // the same instances even though it may run later than EnsureSavedToDisk.
            var project = _projectInfo.Project;
            var projectInfo = _projectInfo;

            // Acquire the model lock to ensure that the modeling element we are saving is not changing while we save it.
            using (project.AcquireModelReadLock())
            {
                // The stream is opened under the file name of the project's database path, not the
                // name of the temporary copy being read.
                Stream dbStream = project.StorageManager.BeginSave(project, LongPath.GetFileName(GetActualDatabasePathFromProject(projectInfo)));

                try
                {
                    using (var dbFile = LongPathFile.OpenRead(pathToCopy))
                    {
                        // The data comes from the temporary snapshot, not from the live database
                        // file, which may still be in use by open connections.
                        dbFile.CopyTo(dbStream);
                    }
                }
                catch (FileNotFoundException exception)
                {
                    // A missing snapshot is logged and not rethrown. The finally block still ends
                    // the save and attempts cleanup.
                    Log.LogError(608310421, exception, "Failed to open existing database file: " + CompilerTracing.CreateExceptionMessage(exception));
                }
                finally
                {
                    // We aren't supplying the save complete delegate since it won't run on the same UI thread as the model is actually being save on
                    // thus tests which wait until after the save complete method has been called may fail.
                    project.StorageManager.EndSave(dbStream, PlatformDispatcher.EmptyDispatcher, null, null);
                    try
                    {
                        // Failure to delete the temporary copy is swallowed for the exceptions
                        // ExceptionHelper allows, so cleanup never fails the save. Such a failure
                        // leaves the temporary file on disk.
                        LongPathFile.Delete(pathToCopy);
                    }
                    catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Ensures the cache database is saved to disk.
        /// </summary>
        /// <remarks>
        /// Make sure the compiled code cache database is saved to disk before we import it through the ModelStorage PE.
        /// </remarks>
        internal void EnsureSavedToDisk()
        {
            // Only single-file projects embed the cache in the project; for any other project this
            // method does nothing.
            if (_projectInfo.IsSingleFile)
            {
                // GetTempFileName already creates an empty file at this path, which is why the
                // copy below passes overwrite as true.
                string tempCopyPath = LongPath.GetTempFileName();
                try
                {
                    // The copy is taken synchronously, so the save works from a snapshot of the
                    // database as it stood at this call. Later writes to the live file do not
                    // affect it, even if SaveToDisk runs later on the host's thread.
                    LongPathFile.Copy(_databaseFilePath, tempCopyPath, true);
                    // SaveToDisk takes ownership of the temporary copy and deletes it when it
                    // finishes.
                    _projectInfo.Project.Host.BeginInvokeIfNecessary(() => SaveToDisk(tempCopyPath), nameof(EnsureSavedToDisk));
                }
                catch (FileNotFoundException exception)
                {
                    // If the database file is missing, the error is logged and no save is
                    // scheduled. The empty temporary file is left in place.
                    Log.LogError(305387636, exception, "Failed to open existing database file: " + CompilerTracing.CreateExceptionMessage(exception));
                }
            }
        }

        /// <summary>
        /// Disposes this instance of <see cref="CompiledCodeCacheDatabase"/>.
        /// Since we pass <see cref="_disconnectDatabaseAndDoNotRecreateItAction"/>, this method has to dispose itself and do not re-create the file to which it is connected.
        /// </summary>
        private void DisposeSelfAndDoNotRecreateIt()
        {
            // The disconnect action is invoked before Dispose, so the owner drops its reference to
            // this database without recreating the file. Only then is the connection torn down.
            _disconnectDatabaseAndDoNotRecreateItAction?.Invoke();
            Dispose();
        }

        /// <summary>
        /// File state of the database file.
        /// </summary>
        private enum DatabaseFileState
        {
            /// <summary>
            /// The order of these values is not relied on by the shown code. Comparisons are made
            /// by name only.
            /// </summary>
            DoesNotExist,
            ExistsWritable,
            ExistsReadOnly
        }
    }
}
