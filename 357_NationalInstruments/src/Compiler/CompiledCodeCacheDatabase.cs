/*
 * Manages the SQLite file behind the compiled code cache. It works out where the file lives for a
 * project, opens a connection with fixed settings, and checks that the file holds the expected
 * version marker. When the file is stale or failing, it tears the file down and rebuilds it.
 * Create resolves a connection path and builds the instance, returning null for a fixed set of
 * load and I/O failures; for single-file projects that path is a temp copy taken from the project
 * archive. RecreateDatabaseFile logs, clears in-memory caches, disposes the connection, deletes
 * the file, reconnects and creates tables, and disposes the instance instead if deleting or
 * reconnecting fails. ValidateFileIsWritable re-reads the file state and reopens the connection
 * when a read-only file becomes writable.
 */
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Dfir = NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    internal sealed partial class CompiledCodeCacheDatabase : IDisposable
    {
        #region 'CompiledCodeCacheDatabase' constants

        private const string DatabaseVersionTableName = "DatabaseVersion";
        private const string BuildSpecTableName = "BuildSpec";
        private const string BuildSpecHierarchyTableName = "BuildSpecHierarchy";
        private const string AllDependenciesTableName = "AllDependencies";
        private const string IsSemanticallyValidTableName = "IsSemanticallyValid";
        private const string ClassHierarchyInformationTableName = "ClassHierarchyInformation";
        private const string DynamicApiInformationTableName = "DynamicApiInformation";
        private const string CacheEntryTableName = "CacheEntry";
        private const string CodeDependencyTableName = "CodeDependency";
        private const string ExistenceDependencyTableName = "ExistenceDependency";
        private const string RunnableExistenceDependencyTableName = "RunnableExistenceDependency";
        private const string SignatureDependencyTableName = "SignatureDependency";
        private const string CacheEntryCodeDependencyIntersectionTableName = "CacheEntryCodeDependencyIntersection";
        private const string CacheEntryRunnableExistenceDependencyIntersectionTableName = "CacheEntryRunnableExistenceDependencyIntersection";
        private const string CacheEntryExistenceDependencyIntersectionTableName = "CacheEntryExistenceDependencyIntersection";
        private const string CacheEntrySignatureDependencyIntersectionTableName = "CacheEntrySignatureDependencyIntersection";
        private const string BuildSpecSymbolIntersectionTableName = "BuildSpecSymbolIntersection";
        private const string BuildSpecTopLevelSourceModelIntersectionTableName = "BuildSpecTopLevelSourceModelIntersection";
        private const string SymbolTableName = "Symbol";
        private const string TopLevelSourceModelTableName = "TopLevelSourceModel";
        private const string GenericNamesTableName = "GenericNames";
        private const string SemanticCacheEntryTableName = "SemanticCacheEntry";
        private const string SemanticSignatureTableName = "SemanticSignature";
        private const string SemanticCacheEntrySignatureIntersectionTableName = "SemanticCacheEntrySignatureIntersection";
        private const string SemanticSignatureDependencyTableName = "SemanticSignatureDependency";
        private const string SemanticCacheEntrySignatureDependencyIntersectionTableName = "SemanticCacheEntrySignatureDependencyIntersection";
        private const string SemanticCacheEntryCodeDependencyIntersectionTableName = "SemanticCacheEntryCodeDependencyIntersection";
        private const string SemanticRunnableExistenceDependencyTableName = "SemanticRunnableExistenceDependency";
        private const string SemanticRunnableExistenceDependencyIntersectionTableName = "SemanticCacheEntryRunnableExistenceDependencyIntersection";
        /// <summary>
        /// Compared with the Version value read from the DatabaseVersion table; any other value, an
        /// empty table or a missing table makes IsDatabaseFileUpToDate return false.
        /// </summary>
        private const string CurrentDatabaseVersion = "5D31DC6E-22AD-4F8B-9DF6-30C4B76AC917";

        /// <summary>
        /// Appends "Id" to a table name, so "Symbol" becomes "SymbolId".
        /// </summary>
        private static string TableId(string tableName)
        {
            return tableName + "Id";
        }

        #endregion

        /// <summary>
        /// A SQLiteException while probing, for example from a file that is not a valid database,
        /// is reported as not up to date instead of propagating.
        /// </summary>
        private bool IsDatabaseFileUpToDate()
        {
            try
            {
                // The table check runs first, and && short-circuits, so the SELECT on the version
                // table is never issued against a file that lacks that table.
                return DoesDatabaseVersionTableExist() &&
                    GetVersionFromDatabase() == CurrentDatabaseVersion;
            }
            catch (SQLiteException)
            {
                return false;
            }
        }

        private bool DoesDatabaseVersionTableExist()
        {
            using (var getVersionCommand = _connection.CreateCommand())
            {
                // Queries the sqlite_master catalog; Read returns true only when a row naming the
                // version table is found.
                getVersionCommand.CommandText = string.Format("SELECT name FROM sqlite_master WHERE type='table' AND name='{0}';", DatabaseVersionTableName);
                using (var reader = getVersionCommand.ExecuteReader())
                {
                    return reader.Read();
                }
            }
        }

        private string GetVersionFromDatabase()
        {
            using (var getVersionCommand = _connection.CreateCommand())
            {
                getVersionCommand.CommandText = string.Format("SELECT Version FROM {0};", DatabaseVersionTableName);
                using (var reader = getVersionCommand.ExecuteReader())
                {
                    try
                    {
                        // Only the first row is read. An empty table, or a Version value GetString
                        // cannot return as text (InvalidCastException), yields String.Empty, which
                        // fails the comparison with the non-empty CurrentDatabaseVersion.
                        if (reader.Read())
                        {
                            return reader.GetString(0);
                        }
                        else
                        {
                            return String.Empty;
                        }
                    }
                    catch (InvalidCastException)
                    {
                        return String.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Drops the target compilers, loaded build specs and both class id maps before closing the
        /// connection, so nothing cached from the old file outlives it. Returns false only when
        /// deletion fails with an I/O or access error, leaving the file in place.
        /// </summary>
        private bool DisconnectFromAndDeleteDatabaseFile()
        {
            ClearTargetCompilers();
            _loadedBuildSpecs.Clear();

            // Both maps are cleared under their shared lock so no other thread sees one map
            // emptied while the other still holds entries.
            lock (_classSpecAndQNameIdLock)
            {
                _classSpecAndQNameToId.Clear();
                _classIdToSpecAndQName.Clear();
            }

            // The null-conditional dispose lets this run when no connection is open; nulling the
            // field makes HasValidConnection report false afterwards.
            _connection?.Dispose();
            _connection = null;

            // Delete the cached files.
            try
            {
                LongPathFile.Delete(_databaseFilePath);
                return true;
            }
            catch (Exception exception)
                when (exception is IOException || exception is UnauthorizedAccessException)
            {
                return false;
            }
        }

        private void RecreateDatabaseFile(Exception exception,
            [CallerMemberName] string callerMemberName = "")
        {
            // Passing callerMemberName on explicitly keeps the logged name as the method that
            // called this overload, not this overload itself.
            RecreateDatabaseFile(false, exception, callerMemberName);
        }

        private void RecreateDatabaseFile(bool databaseWasOutOfDate,
            [CallerMemberName] string callerMemberName = "")
        {
            RecreateDatabaseFile(databaseWasOutOfDate, null, callerMemberName);
        }

        private void RecreateDatabaseFile(bool databaseWasOutOfDate,
            Exception exception,
            [CallerMemberName] string callerMemberName = "")
        {
            // The event is logged before any teardown, so it is recorded even when deletion or
            // reconnection then fails.
            CompilerEventSource.Log.DatabaseRecreated(databaseWasOutOfDate, exception, callerMemberName);
            // Because of &&, ConnectToDatabaseFile runs only if the file was deleted. Tables are
            // created only when both steps succeed; otherwise the instance disposes itself rather
            // than retrying.
            if (DisconnectFromAndDeleteDatabaseFile() &&
                ConnectToDatabaseFile(false))
            {
                CreateDatabaseTables();
            }
            else
            {
                DisposeSelfAndDoNotRecreateIt();
            }
        }

        public bool ValidateFileIsWritable()
        {
            // No change to read only state if the connection is valid and
            // we've already determined that the file is writable.
            if (_connection != null && !_databaseFileIsReadOnly)
            {
                // Fast path: no file-system check while connected and already known writable. A
                // read-only or unconnected state is re-checked on every call, so a file that
                // becomes writable is noticed.
                return true;
            }

            var fileState = EvaluateFileState();

            // This condition could only occur if there is a valid connection here and read only state determined as false
            // or if a connection failure occurred after we've checked the state above and the file has been re-created.
            if (fileState == DatabaseFileState.NonExistent)
            {
                throw new InvalidStateException("The .lvcodedb file does not exist.");
            }

            // The previous flag is kept so that only a read-only to writable transition triggers a
            // reconnect.
            var readOnlyStatePriorToUpdate = _databaseFileIsReadOnly;
            _databaseFileIsReadOnly = fileState == DatabaseFileState.ExistsReadOnly;

            // When we detect that our database file is writable after having previously determined it readonly
            // (i.e. someone checked out the .lvproj) we recreate our connection to allow writing.
            if (!_databaseFileIsReadOnly && readOnlyStatePriorToUpdate)
            {
                // The old connection is disposed before Initialize(true) opens a new one. A
                // writable to read-only change keeps the current connection and only flips the
                // flag.
                _connection?.Dispose();
                Initialize(true);
            }

            return !_databaseFileIsReadOnly;
        }

        /// <summary>
        /// Example: for Dir/App plus a project extension, a normal project yields Dir/.cache/App
        /// followed by CompiledCodeCacheService.FileExtension. A single-directory project uses
        /// Project.SingleDirectoryName in place of .cache.
        /// </summary>
        private static string GetActualDatabasePathFromProject(ProjectInfo projectInfo)
        {
            var projectFileDirectory = LongPath.GetDirectoryName(projectInfo.ProjectFilePath);
            var dbFileName = LongPath.GetFileNameWithoutExtension(projectInfo.ProjectFilePath) + CompiledCodeCacheService.FileExtension;
            if (projectInfo.IsSingleDirectoryProject)
            {
                return LongPath.Combine(projectFileDirectory, Project.SingleDirectoryName, dbFileName);
            }

            return LongPath.Combine(projectFileDirectory, ".cache", dbFileName);
        }

        private static string GetConnectionPathFromProject(ProjectInfo projectInfo)
        {
            // Computes the real path even for single-file projects, because its file name is the
            // archive entry name looked up below.
            var connectionPath = GetActualDatabasePathFromProject(projectInfo);

            if (projectInfo.IsSingleFile)
            {
                var dbFileName = LongPath.GetFileName(connectionPath);

                // Get a temp file that we can write from. We don't want to write directly to the ZIP because
                // Sqlite has seek requirements when writing that we want to be able to have
                var tempFilePath = LongPath.GetTempFileName();
                try
                {
                    // Open a read stream for the original zip and the zip entry and write a copy to the temp file.
                    using (var zipFileStream = LongPathFile.OpenRead(projectInfo.ProjectFilePath))
                    using (var zipArchive = new ZipArchive(zipFileStream, ZipArchiveMode.Read, true))
                    {
                        // The entry is found by bare file name, so it must sit at the archive
                        // root; when it is absent the temp file stays empty.
                        var entry = zipArchive.GetEntry(dbFileName);
                        if (entry != null)
                        {
                            using (var entryStream = entry.Open())
                            using (var tempFileStream = LongPathFile.Open(tempFilePath, FileMode.Create, FileAccess.Write))
                            {
                                entryStream.CopyTo(tempFileStream);
                            }
                        }
                    }
                }
                catch (Exception e) when (e.ShouldExceptionBeCaught())
                {
                    // Something went wrong, return the empty or incomplete temp file.
                    // An empty temp file will be equivalent to Database::ConnectToDatabaseFile()
                    // not being created earlier.
                }
                
                return tempFilePath;
            }
            else
            {
                // Other projects connect directly to the real database path.
                return connectionPath;
            }
        }

        /// <summary>
        /// Prefixes each semicolon with a backslash before the path goes into the connection
        /// string, so a;b becomes a\;b. Other characters are copied unchanged, one string append
        /// per character.
        /// </summary>
        private static string EscapeSemicolons(string input)
        {
            var output = string.Empty;

            foreach (var character in input)
            {
                if (character == ';')
                {
                    output += @"\";
                }

                output += character.ToString();
            }

            return output;
        }
        private SQLiteConnection CreateSqliteConnection()
        {
            var databaseFileSpecifier = EscapeSemicolons(_databaseFilePath);
            // Single-file projects get Synchronous=Full and all others Off; with Off, SQLite does
            // not wait for writes to reach disk.
            var syncPragma = _projectInfo.IsSingleFile ? "Full" : "Off";

            return SqliteExtensions.CreateSqliteConnection(
                $"Data Source=\"{databaseFileSpecifier}\";Foreign Keys={true};Synchronous={syncPragma};Page Size={1024}", true);
        }

        /// <summary>
        /// For single-file projects the path handed on is the temp copy, so the instance never
        /// opens the archive directly.
        /// </summary>
        internal static CompiledCodeCacheDatabase Create(ProjectInfo projectInfo,
            GetModificationTokenFunction getModificationToken,
            Action disconnectDatabaseAndDoNotRecreateItAction)
        {
            var connectionPath = GetConnectionPathFromProject(projectInfo);
            return CreateCore(projectInfo, getModificationToken, disconnectDatabaseAndDoNotRecreateItAction, connectionPath);
        }

        private static CompiledCodeCacheDatabase CreateCore(ProjectInfo projectInfo,
            GetModificationTokenFunction getModificationToken,
            Action disconnectDatabaseAndDoNotRecreateItAction,
            string databaseFilePath)
        {
            try
            {
                // Any exception that ShouldCatchDuringDatabaseCreate accepts makes Create return
                // null; every other exception propagates to the caller.
                return new CompiledCodeCacheDatabase(projectInfo, getModificationToken, disconnectDatabaseAndDoNotRecreateItAction, databaseFilePath);
            }
            catch (Exception e) when (ShouldCatchDuringDatabaseCreate(e))
            {
                return null;
            }
        }

        /// <summary>
        /// Covers a native library that cannot be found or loaded (DllNotFoundException,
        /// BadImageFormatException), access and I/O errors, bad arguments and SQLite errors.
        /// </summary>
        private static bool ShouldCatchDuringDatabaseCreate(Exception e)
        {
            return e is DllNotFoundException ||
                e is UnauthorizedAccessException ||
                e is BadImageFormatException ||
                e is IOException ||
                e is ArgumentException ||
                e is SQLiteException;
        }

        public bool HasValidConnection => _connection != null;

        /// <summary>
        /// Starts false, so once a connection exists ValidateFileIsWritable takes the fast path
        /// until the file is found read-only.
        /// </summary>
        private bool _databaseFileIsReadOnly;
        private bool _alreadyDisposed;

        private SQLiteConnection _connection;
        private SQLiteTransaction _currentTransaction;
        private readonly ProjectInfo _projectInfo;
        /// <summary>
        /// The path the connection opens and the file deleted on recreate; for single-file projects
        /// this is the temp copy, not the archive entry.
        /// </summary>
        private readonly string _databaseFilePath;
        private readonly GetModificationTokenFunction _getModificationToken;
        private readonly Action _disconnectDatabaseAndDoNotRecreateItAction;
    }
}
