/*
 * Stores compiled-code cache data in a SQLite database and reads it back. It finds row ids for
 * build specs, symbols, top-level source models, cache entries and dependencies by matching column
 * values, and rebuilds those objects from rows. Complex values pass through BinaryFormatter and
 * are wrapped in a single-entry zip. The project and the target-compiler cache reach
 * deserialization through the streaming context. Loaded build specs are memoized by id, and code
 * dependencies are checked recursively against current modification tokens so that stale entries
 * are rejected.
 */
using Antlr.Runtime;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Trace = NationalInstruments.Dfir.Trace;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// A class that handles the writing and fetching from the SQLite database used to persist the cached data associated with our project
    /// </summary>
    internal sealed partial class CompiledCodeCacheDatabase : IDisposable
    {
        #region IDispose Implementation
        /// <summary>
        /// Shared by Dispose and the finalizer. The _alreadyDisposed flag makes every call after
        /// the first a no-op. The connection is touched only when isDisposing is true, so the
        /// finalizer path runs just the file delete.
        /// </summary>
        private void Dispose(bool isDisposing)
        {
            if (_alreadyDisposed)
            {
                return;
            }

            if (isDisposing)
            {
                _connection?.Dispose();
                _connection = null;
            }

            // Delete the temporary database file.
            if (_projectInfo.IsSingleFile)
            {
                // For single-file projects the database file is temporary. IO and access errors
                // are swallowed so a failed delete cannot throw out of Dispose or the finalizer
                // thread.
                try
                {
                    LongPathFile.Delete(_databaseFilePath);
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    // In production, errors are all silently ignored.
                    // They may get written to the Trace if tracing is enabled, but we don't
                    // want to crash for a cache db delete.
                }
            }

            // Set only after cleanup has run, so an exception from the connection's Dispose leaves
            // the object eligible for another attempt.
            _alreadyDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            // Cleanup has already run, so the finalizer is no longer needed.
            GC.SuppressFinalize(this);
        }

        ~CompiledCodeCacheDatabase()
        {
            // Passes false because other managed objects, including the connection, may already
            // have been finalized.
            Dispose(false);
        }

        #endregion

        /// <summary>
        /// Pairs a column name with a value. These pairs act as WHERE conditions and insert values
        /// for Select, Delete and InsertAndGetId.
        /// </summary>
        private static KeyValuePair<string, object> GetPair(string key, object value)
        {
            return new KeyValuePair<string, object>(key, value);
        }

        private static string ConvertToString(object data)
        {
            // Invariant culture keeps stored and parsed text independent of the machine locale.
            return Convert.ToString(data, CultureInfo.InvariantCulture);
        }

        private static bool ConvertToBool(object data)
        {
            // The stored flag is numeric and any nonzero value reads as true; for example 1 gives
            // true and 0 gives false.
            return Convert.ToInt32(data, CultureInfo.InvariantCulture) != 0;
        }

        private static SymbolType ConvertToCompilerSymbolType(object data)
        {
            // Parsing ignores case, so text differing only in letter case maps to the same
            // SymbolType member. Text naming no member throws.
            return (SymbolType)Enum.Parse(typeof(SymbolType), ConvertToString(data), true);
        }

        /// <summary>
        /// Returns null when the name is not in the cache. The lock guards the dictionary, which
        /// deserialization also reaches through the streaming context.
        /// </summary>
        private TargetCompiler GetTargetCompiler(QualifiedName targetName)
        {
            // Note that the target for the target manager's active compilation may not be in the project.
            lock (_targetCompilerCache)
            {
                if (_targetCompilerCache.TryGetValue(targetName, out var result))
                {
                    return result;
                }
            }

            return null;
        }

        /// <summary>
        /// Prints each parameter as "name = value", then a blank separator line. Debug.WriteLine
        /// calls are dropped from builds without the DEBUG symbol.
        /// </summary>
        private void LogSQLCommand(SQLiteCommand cmd)
        {
            foreach (SQLiteParameter param in cmd.Parameters)
            {
                System.Diagnostics.Debug.WriteLine($"{param.ParameterName} = {param.Value}");
            }

            System.Diagnostics.Debug.WriteLine("");
        }

        // FB 1208258 - we are getting another time stamp and passing it in.
        // this is a sad hack that is protecting against the case where the underlying file changes and the timestamp changes
        // as the serialized compile signatures that we have may can contain references to that underlying file,
        // since we would be reusing this compile signature and loading it and then using it to determine if we can use the runtime
        // we need to rebuild that file. We can't just check this post deserialization because the deserialization will have a bad reference
        // which will fail event handler calls. Please come up with some better solution if possible.
        private bool CheckModificationToken(string tableName, ExtendedQualifiedName name, string dateTimeString, string uriString)
        {
            // An empty stored URI leaves sourceFileUri null. The token provider receives it by ref
            // and may replace it, and the possibly updated value is the one logged on a mismatch.
            Uri sourceFileUri = null;
            if (!String.IsNullOrEmpty(uriString))
            {
                sourceFileUri = new Uri(uriString);
            }

            DateTimeSignature modificationToken = _getModificationToken(name.Name, ref sourceFileUri);
            DateTimeSignature dateFromBase;

            // A missing or unparsable stored timestamp becomes Empty. The check below then rejects
            // it unless the current token matches Empty, which that same check also rejects.
            if (string.IsNullOrEmpty(dateTimeString) || !DateTimeSignature.TryParseFileTime(dateTimeString, out dateFromBase))
            {
                dateFromBase = DateTimeSignature.Empty;
            }

            // If we're using the Workspace, as is the case in editing environment scenarios, we may not get a datetime, in which case we'll receive empty.
            if (modificationToken.Equals(DateTimeSignature.Empty) || !dateFromBase.Equals(modificationToken))
            {
                // Logs the table, name, URI and both timestamps so a rejected cache row can be
                // diagnosed, then reports the entry as out of date.
                CompilerEventSource.Log.DatabaseLoadTimestampOutOfDate(tableName, name, sourceFileUri, dateFromBase, modificationToken);
                return false;
            }

            return true;
        }

        #region Serialization Of Surrogates

        /// <summary>
        /// Serializes with BinaryFormatter and exposes the project through an ObjectHolder under
        /// "ProjectHolder" in the streaming context. When the flag is set, ValriTor instances are
        /// written by a SolvaNiaerializer surrogate. Bytes written with the flag must be read back
        /// by DeserializeObjectFromByteArray with the same flag value.
        /// </summary>
        internal byte[] SerializeObjectToByteArray(object value, bool useSolvaNiaurrogate = false)
        {
            using (var projectHolder = new ObjectHolder(_projectInfo.Project))
            using (var stream = new MemoryStream())
            {
                var contextState = new Dictionary<string, object> { { "ProjectHolder", projectHolder } };

                var formatter = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.All, contextState));

                if (useSolvaNiaurrogate)
                {
                    SurrogateSelector surrogateSelector = new SurrogateSelector();
                    surrogateSelector.AddSurrogate(typeof(ValriTor), formatter.Context, new SolvaNiaerializer());
                    formatter.SurrogateSelector = surrogateSelector;
                }

                formatter.Serialize(stream, value);

                // The returned bytes are the zipped form, not the raw formatter output.
                return CompressAndGetBytes(stream);
            }
        }

        /// <summary>
        /// Wraps the serialized bytes as one unnamed zip entry. The entry size is set up front to
        /// the uncompressed length, and the timestamp is fixed at DateTime.MinValue rather than the
        /// current time. Chunks are copied through the instance's _compressionBuffer, which is
        /// reused across calls.
        /// </summary>
        private byte[] CompressAndGetBytes(MemoryStream uncompressedStream)
        {
            // The formatter leaves the position at the end. Without rewinding, the first Read
            // returns 0 and the entry would be empty.
            uncompressedStream.Seek(0, SeekOrigin.Begin);

            MemoryStream compressedStream = new MemoryStream();

            using (var outputStream = new ZipOutputStream(compressedStream))
            {
                outputStream.PutNextEntry(new ZipEntry(string.Empty)
                {
                    Size = uncompressedStream.Length,
                    DateTime = DateTime.MinValue
                });

                // Zip up the provided binary data, writing it in chunks via the previously provided buffer as we go to minimize the number of memory allocations.
                int count;
                while ((count = uncompressedStream.Read(_compressionBuffer, 0, _compressionBuffer.Length)) > 0)
                {
                    outputStream.Write(_compressionBuffer, 0, count);
                }

                // Finish writes the zip trailer. Copying compressedStream before this would
                // produce an incomplete archive.
                outputStream.Finish();

                // Rewinds, then copies the whole compressed stream into an array sized exactly to
                // its length.
                compressedStream.Seek(0, SeekOrigin.Begin);
                var compressedPayload = new byte[compressedStream.Length];
                compressedStream.Read(compressedPayload, 0, compressedPayload.Length);
                return compressedPayload;
            }
        }

        /// <summary>
        /// Reverses SerializeObjectToByteArray. The target-compiler cache stays locked for the
        /// whole deserialization and is exposed as "TargetCompilerDictionary", so deserialized
        /// objects can resolve targets while other threads' GetTargetCompiler calls wait. The lock
        /// is reentrant, so GetTargetCompiler on this thread still works.
        /// </summary>
        internal object DeserializeObjectFromByteArray(byte[] buffer, bool useSolvaNiaurrogate = false)
        {
            using (var projectHolder = new ObjectHolder(_projectInfo.Project))
            {
                lock (_targetCompilerCache)
                {
                    using (var targetCompilerLock = new ObjectHolder(_targetCompilerCache))
                    {
                        var stream = new MemoryStream(buffer);

                        using (var zipInputStream = new ZipInputStream(stream))
                        {
                            // Moves to the single entry so the formatter reads that entry's data.
                            zipInputStream.GetNextEntry();  // We can safely ignore the zip entry metadata becuase it was populated by us during serialization.

                            var contextState = new Dictionary<string, object>
                                               {
                                                   { "TargetCompilerDictionary", targetCompilerLock },
                                                   { "ProjectHolder", projectHolder }
                                               };

                            var formatter = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.All, contextState));

                            // The surrogate must match the flag used at serialization, or ValriTor
                            // data will not be read back as written.
                            if (useSolvaNiaurrogate)
                            {
                                SurrogateSelector surrogateSelector = new SurrogateSelector();
                                surrogateSelector.AddSurrogate(typeof(ValriTor), formatter.Context, new SolvaNiaerializer());
                                formatter.SurrogateSelector = surrogateSelector;
                            }

                            return formatter.Deserialize(zipInputStream);
                        }
                    }
                }
            }
        }

        #endregion

        #region Generic Name Usages

        /// <summary>
        /// Throws for a null or empty name and returns null when no row matches. Otherwise the blob
        /// is deserialized with the surrogate enabled and cast to the usage list.
        /// </summary>
        internal List<KeyValuePair<IList<ValriTor>, IList<ValriTor>>> GetGenericNameUsages(string genericName)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(genericName, nameof(genericName));

            var whereClause = GetPair("GenericName", genericName);

            var selectOptions = SelectOptions.Create(new[] { whereClause }, new[] { "InputAndOutputTypes" });
            // Only the first matching row is used. Its index 0 is InputAndOutputTypes, because
            // that is the only column selected.
            var rows = Select(GenericNamesTableName, selectOptions).FirstOrDefault();

            if (rows == null)
            {
                return null;
            }

            return (List<KeyValuePair<IList<ValriTor>, IList<ValriTor>>>)DeserializeObjectFromByteArray((byte[])rows[0], true);
        }

        /// <summary>
        /// Replaces rather than appends: rows for the name are deleted, then one row is inserted
        /// with the serialized usages, and its new id is returned.
        /// </summary>
        internal long SetGenericNameUsages(string genericName, List<KeyValuePair<IList<ValriTor>, IList<ValriTor>>> usages)
        {
            var genericNamePair = GetPair("GenericName", genericName);

            Delete(GenericNamesTableName, new[] { genericNamePair });

            var types = GetPair("InputAndOutputTypes", SerializeObjectToByteArray(usages, true));
            return InsertAndGetId(GenericNamesTableName, new[] { genericNamePair, types });
        }

        #endregion

        #region Data Inserters

        /// <summary>
        /// Matches on the encoded output name and the hash code, returning 0 when nothing matches.
        /// A single match is returned without an Equals check. With several matches, each candidate
        /// is loaded and compared; for example, two rows sharing a hash code give back whichever
        /// one first compares equal.
        /// </summary>
        internal long GetBuildSpecId(BuildSpec buildSpec)
        {
            var outputName = GetPair(nameof(BuildSpec.OutputName), buildSpec.OutputName.ToEncodedString());
            var buildSpecHashCode = GetPair("BuildSpecHashCode", buildSpec.GetHashCode());

            var matchingIds = SelectIds(BuildSpecTableName, outputName, buildSpecHashCode);
            if (matchingIds == null || matchingIds.Count == 0)
            {
                return 0;
            }
            else if (matchingIds.Count == 1)
            {
                // If we got back one value from SQL, we can immediately return it, no need to load it.
                return matchingIds[0];
            }
            else
            {
                foreach (var matchingId in matchingIds)
                {
                    // LoadBuildSpec returns null when the row is missing or its target compiler is
                    // not cached, and such candidates are skipped.
                    var storedBuildSpec = LoadBuildSpec(matchingId);
                    if (storedBuildSpec != null && buildSpec.Equals(storedBuildSpec))
                    {
                        return matchingId;
                    }
                }
            }

            // Nothing matched
            return 0;
        }

        /// <summary>
        /// Requires an exact match on name, value and symbol type together.
        /// </summary>
        internal long GetSymbolId(Symbol symbol)
        {
            var symbolKey = GetPair("SymbolKey", symbol.Name);
            var symbolValue = GetPair("SymbolValue", symbol.Value);
            var symbolType = GetPair(nameof(Symbol.SymbolType), symbol.SymbolType);

            return SelectId(SymbolTableName, new[] { symbolKey, symbolValue, symbolType });
        }

        internal long GetTopLevelSourceModelId(ExtendedQualifiedName extendedQualifiedName)
        {
            var topLevelSourceModel = GetPair("ExtendedQualifiedName", extendedQualifiedName.ToEncodedString());
            return SelectId(TopLevelSourceModelTableName, new[] { topLevelSourceModel });
        }

        /// <summary>
        /// Resolves the build spec id first. If the spec is unknown, that id is 0 and the cache
        /// entry lookup runs with 0.
        /// </summary>
        internal long GetCompileCacheEntryId(SpecAndQName specAndQName)
        {
            return GetCompileCacheEntryId(specAndQName.QualifiedName, GetBuildSpecId(specAndQName.BuildSpec));
        }

        private long GetCompileCacheEntryId(ExtendedQualifiedName extendedQualifiedName, long buildSpecId)
        {
            var extendedQualifiedNamePair = GetPair("ExtendedQualifiedName", extendedQualifiedName.ToEncodedString());
            var buildSpecIdPair = GetPair(TableId(BuildSpecTableName), buildSpecId);

            return SelectId(CacheEntryTableName, new[] { extendedQualifiedNamePair, buildSpecIdPair });
        }

        internal long GetDependencyId(DependencyType dependencyType, SpecAndQName specAndQName)
        {
            return GetDependencyId(dependencyType, specAndQName.QualifiedName, GetBuildSpecId(specAndQName.BuildSpec));
        }

        private long GetDependencyId(DependencyType dependencyType, ExtendedQualifiedName extendedQualifiedName, long buildSpecId)
        {
            var extendedQualifiedNamePair = GetPair("ExtendedQualifiedName", extendedQualifiedName.ToEncodedString());
            var buildSpecIdPair = GetPair(TableId(BuildSpecTableName), buildSpecId);

            // Each DependencyType has its own table, looked up in _dependencyTables.
            return SelectId(_dependencyTables[dependencyType], new[] { extendedQualifiedNamePair, buildSpecIdPair });
        }

        /// <summary>
        /// Matches on the name alone, with no build spec column.
        /// </summary>
        internal long GetBuildSpecHierarchyId(ExtendedQualifiedName extendedQualifiedName)
        {
            var extendedQualifiedNamePair = GetPair("ExtendedQualifiedName", extendedQualifiedName);

            return SelectId(BuildSpecHierarchyTableName, new[] { extendedQualifiedNamePair });
        }

        #endregion

        #region Data Retrievers

        /// <summary>
        /// Returns null for a missing row. Otherwise columns 1 to 3 are read as key, value and
        /// symbol type.
        /// </summary>
        internal Symbol LoadSymbol(long symbolId)
        {
            var row = Select(SymbolTableName, symbolId);
            if (row == null)
            {
                return null;
            }

            return new Symbol(ConvertToString(row[1]), ConvertToString(row[2]), ConvertToCompilerSymbolType(row[3]));
        }

        /// <summary>
        /// Builds a symbol table from the join of the symbol table with its build-spec intersection
        /// table. Rows with the same key overwrite earlier ones through the indexer. With no rows,
        /// the shared ReadOnlySymbolTable.Empty is returned instead of a new table.
        /// </summary>
        internal IReadOnlySymbolTable LoadSymbols(long buildSpecId)
        {
            var whereClause = GetPair(TableId(BuildSpecTableName), buildSpecId);

            var options = SelectOptions.Create(new[] { whereClause }, new[] { "SymbolKey", "SymbolValue", "SymbolType" });

            using (var symbolRows = SelectFromIntersection(SymbolTableName, BuildSpecSymbolIntersectionTableName, options).GetEnumerator())
            {
                if (symbolRows.MoveNext())
                {
                    var symbolTable = SymbolTable.Create();

                    do
                    {
                        var row = symbolRows.Current;
                        symbolTable[ConvertToString(row[0])] = new Symbol(ConvertToString(row[0]), ConvertToString(row[1]), ConvertToCompilerSymbolType(row[2]));
                    }

                    while (symbolRows.MoveNext());

                    return symbolTable;
                }
            }

            return ReadOnlySymbolTable.Empty;
        }

        /// <summary>
        /// A missing row yields ExtendedQualifiedName.Empty instead of null. Column 1 holds the
        /// encoded name.
        /// </summary>
        internal ExtendedQualifiedName LoadTopLevelSourceModel(long topLevelSourceModelId)
        {
            var row = Select(TopLevelSourceModelTableName, topLevelSourceModelId);
            if (row == null)
            {
                return ExtendedQualifiedName.Empty;
            }

            return ExtendedQualifiedName.FromEncodedString(ConvertToString(row[1]));
        }

        /// <summary>
        /// Decodes each joined row's only selected column, keeping the order the query returns.
        /// </summary>
        internal ExtendedQualifiedName[] LoadTopLevelSourceModels(long buildSpecId)
        {
            var whereClause = GetPair($"{TableId(BuildSpecTableName)}", buildSpecId);
            var options = SelectOptions.Create(new[] { whereClause }, new[] { "ExtendedQualifiedName" });

            return SelectFromIntersection(TopLevelSourceModelTableName, BuildSpecTopLevelSourceModelIntersectionTableName, options).Select(row => ExtendedQualifiedName.FromEncodedString(ConvertToString(row[0]))).ToArray();
        }

        /// <summary>
        /// Public entry point. It starts with no visited set and marks itself top level, so only
        /// this call fills the out array.
        /// </summary>
        internal bool TryLoadCodeDependencies(long cacheEntryId, CacheEntryType entryType, out CodeDependency[] codeDependencies)
        {
            HashSet<SpecAndQName> visited = null;

            // We need to override the return type of this function since we don't want the recursive calls to set the codeDependencies array, we only want the top level call to set the correct array
            bool isTopLevel = true;

            return TryLoadCodeDependencies(cacheEntryId, entryType, isTopLevel, visited, out codeDependencies);
        }

        /// <summary>
        /// Selects dependency rows through the intersection table chosen by entryType and checks
        /// each row. The first stale row makes the whole call return false with a null array.
        /// Nested calls pass isTopLevel false, so they validate without allocating an array.
        /// </summary>
        private bool TryLoadCodeDependencies(long cacheEntryId, CacheEntryType entryType, bool isTopLevel, HashSet<SpecAndQName> visited, out CodeDependency[] codeDependencies)
        {
            var intersectionTableName = GetCodeDependencyIntersectionTable(entryType);
            var tableIdName = GetCacheEntryTableIdName(entryType);

            var cacheEntryIdPair = GetPair(tableIdName, cacheEntryId);
            var buildSpecIdPair = TableId(BuildSpecTableName);
            var options = SelectOptions.Create(new[] { cacheEntryIdPair },
                                               new[]
                                               {
                                                   nameof(CodeDependency.ExtendedQualifiedName),
                                                   $"{buildSpecIdPair}",
                                                   nameof(CodeDependency.IsDependencyNeededAtRuntime),
                                                   "ModificationToken",
                                                   nameof(Trace.SourceFileUri)
                                               });

            var rows = SelectFromIntersection(CodeDependencyTableName, intersectionTableName, options).ToArray();

            // Sized to the row count and filled in row order.
            codeDependencies = isTopLevel ? new CodeDependency[rows.Length] : null;

            var index = 0;
            foreach (var row in rows)
            {
                if (!ReadCodeDependencyAndCheckIfUpToDate(entryType, row, visited, out var codeDependency))
                {
                    codeDependencies = null;
                    return false;
                }

                if (isTopLevel)
                {
                    codeDependencies[index++] = codeDependency;
                }
            }

            return true;
        }

        /// <summary>
        /// Reads columns in the order they were selected. After the token check, it builds the
        /// dependency with the initial revision id. For a dependency needed at runtime, it recurses
        /// into that dependency's own cache entry.
        /// </summary>
        private bool ReadCodeDependencyAndCheckIfUpToDate(CacheEntryType entryType, object[] row, HashSet<SpecAndQName> visited, out CodeDependency codeDependency)
        {
            var extendedQualifiedName = ExtendedQualifiedName.FromEncodedString(ConvertToString(row[0]));
            var buildSpecId = (long)row[1];
            var isDependencyNeededAtRuntime = ConvertToBool(row[2]);
            var modificationToken = (string)row[3];
            var sourceFileUri = (string)row[4];

            if (!CheckModificationToken(CodeDependencyTableName, extendedQualifiedName, modificationToken, sourceFileUri))
            {
                codeDependency = default(CodeDependency);
                return false;
            }
            var specAndQName = new SpecAndQName(LoadBuildSpec(buildSpecId), extendedQualifiedName);
            codeDependency = new CodeDependency(specAndQName, SemanticRevisionId.InitialValue, isDependencyNeededAtRuntime);
            // Revisiting a name in the shared set returns true without descending, which stops
            // cycles. On the top-level pass visited is null, so the row's own name is not
            // recorded. Each top-level row then starts a fresh set. For example, a cycle A to B to
            // A descends into A once more before the repeated B is caught.
            if (visited != null && !visited.Add(specAndQName))
            {
                return true;
            }
            // A dependency not needed at runtime is accepted after the token check, with no
            // recursion.
            if (!codeDependency.IsDependencyNeededAtRuntime)
            {
                return true;
            }

            // The runtime dependency must have its own row in the cache entry table. If none is
            // found (0), the whole load fails.
            var runtimeCacheEntryId = GetCompileCacheEntryId(extendedQualifiedName, buildSpecId);
            if (runtimeCacheEntryId == 0)
            {
                return false;
            }
            visited = visited ?? new HashSet<SpecAndQName>();
            var isTopLevel = false;
            // The nested array is discarded; only whether every nested dependency is up to date
            // matters.
            return TryLoadCodeDependencies(runtimeCacheEntryId, entryType, isTopLevel, visited, out _);
        }

        /// <summary>
        /// CacheEntry maps to the semantic intersection table and TargetCompile to the cache-entry
        /// intersection table. Any other value goes to ExceptionGenerator.InvalidOperation, and
        /// then an empty string is returned.
        /// </summary>
        private string GetCodeDependencyIntersectionTable(CacheEntryType entryType)
        {
            switch (entryType)
            {
                case CacheEntryType.CacheEntry:
                    return SemanticCacheEntryCodeDependencyIntersectionTableName;
                case CacheEntryType.TargetCompile:
                    return CacheEntryCodeDependencyIntersectionTableName;
            }

            ExceptionGenerator.InvalidOperation.Invoke($"Unexpected {nameof(CacheEntryType)}: {entryType}");
            return string.Empty;
        }

        /// <summary>
        /// Same mapping as above, giving the id column of the matching entry table.
        /// </summary>
        private string GetCacheEntryTableIdName(CacheEntryType entryType)
        {
            switch (entryType)
            {
                case CacheEntryType.CacheEntry:
                    return TableId(SemanticCacheEntryTableName);
                case CacheEntryType.TargetCompile:
                    return TableId(CacheEntryTableName);
            }

            ExceptionGenerator.InvalidOperation.Invoke($"Unexpected {nameof(CacheEntryType)}: {entryType}");
            return string.Empty;
        }

        /// <summary>
        /// Reads name, build spec id and an integer Status, which is cast to DependencyStatus.
        /// </summary>
        internal RunnableExistenceDependencyEntry[] LoadRunnableExistenceDependencies(long cacheEntryId)
        {
            var whereClause = GetPair($"{TableId(CacheEntryTableName)}", cacheEntryId);

            var options = SelectOptions.Create(new[] { whereClause }, new[] { nameof(RunnableExistenceDependency.ExtendedQualifiedName), $"{TableId(BuildSpecTableName)}", "Status" });

            return SelectFromIntersection(RunnableExistenceDependencyTableName, CacheEntryRunnableExistenceDependencyIntersectionTableName, options).Select(RunnableExistenceDependencyEntryFromRow).ToArray();
        }

        private RunnableExistenceDependencyEntry RunnableExistenceDependencyEntryFromRow(object[] row)
        {
            // The loaded build spec may be null here, and such entries are kept.
            var dependencyLink = new RunnableExistenceDependency(ExtendedQualifiedName.FromEncodedString(ConvertToString(row[0])), LoadBuildSpec((long)row[1]));
            var status = (DependencyStatus)Convert.ToInt32(row[2], CultureInfo.InvariantCulture);

            return new RunnableExistenceDependencyEntry(dependencyLink, status);
        }

        internal ExistenceDependency[] LoadExistenceDependencies(long cacheEntryId)
        {
            var whereClause = GetPair($"{TableId(CacheEntryTableName)}", cacheEntryId);

            var options = SelectOptions.Create(new[] { whereClause }, new[] { nameof(ExistenceDependency.ExtendedQualifiedName), $"{TableId(BuildSpecTableName)}" });

            // Same join pattern, without a status column. A build spec that cannot be loaded stays
            // null in the result.
            return SelectFromIntersection(ExistenceDependencyTableName, CacheEntryExistenceDependencyIntersectionTableName, options).Select(row => new ExistenceDependency(ExtendedQualifiedName.FromEncodedString(ConvertToString(row[0])), LoadBuildSpec((long)row[1]))).ToArray();
        }

        internal SignatureDependencyEntry[] LoadSignatureDependencies(long cacheEntryId)
        {
            var whereClause = GetPair($"{TableId(CacheEntryTableName)}", cacheEntryId);

            var options = SelectOptions.Create(new[] { whereClause }, new[] { nameof(SignatureDependency.ExtendedQualifiedName), $"{TableId(BuildSpecTableName)}", nameof(SignatureDependency.CompileSignature), "Status" });
            // Drops entries whose build spec could not be loaded, for example when its target
            // compiler is not cached.
            return SelectFromIntersection(SignatureDependencyTableName, CacheEntrySignatureDependencyIntersectionTableName, options).Select(SignatureDependencyEntryFromRow).Where(t => t.SpecAndQName.BuildSpec != null)
                .ToArray();
        }

        private SignatureDependencyEntry SignatureDependencyEntryFromRow(object[] row)
        {
            var targetSpecAndQName = new SpecAndQName(LoadBuildSpec((long)row[1]), ExtendedQualifiedName.FromEncodedString(ConvertToString(row[0])));
            // A null or DBNull signature column gives a null signature. Otherwise the blob is
            // deserialized without the surrogate.
            var compileSignature = row[2] == null || row[2] == DBNull.Value ? null : (CompileSignature)DeserializeObjectFromByteArray((byte[])row[2]);
            var status = (DependencyStatus)Convert.ToInt32(row[3], CultureInfo.InvariantCulture);

            return new SignatureDependencyEntry(targetSpecAndQName, compileSignature, status);
        }

        /// <summary>
        /// Memoizes results in _loadedBuildSpecs. A null result is not cached, so a spec whose
        /// target compiler appears later can still load on a later call. Columns used: 2 output
        /// name, 3 context, 4 target name, 5 output label.
        /// </summary>
        internal BuildSpec LoadBuildSpec(long buildSpecId)
        {
            if (_loadedBuildSpecs.TryGetValue(buildSpecId, out var result))
            {
                return result;
            }

            var rows = Select(BuildSpecTableName, buildSpecId);
            if (rows == null)
            {
                return null;
            }

            var targetName = QualifiedName.Parse(ConvertToString(rows[4]));
            // A target missing from the cache gives null before the symbol and source-model tables
            // are queried.
            var target = GetTargetCompiler(targetName);
            if (target == null)
            {
                return null;
            }

            var outputName = ExtendedQualifiedName.FromEncodedString(ConvertToString(rows[2]));
            var context = ConvertToString(rows[3]);
            var outputLabel = QualifiedName.Parse(ConvertToString(rows[5]));
            var macroScopingTable = LoadSymbols(buildSpecId);

            var topLevelSourceModels = LoadTopLevelSourceModels(buildSpecId);

            result = new BuildSpec(outputName, context, macroScopingTable, target, topLevelSourceModels, outputLabel);

            // Cached only after the spec is fully built, so later calls for this id return the
            // same instance.
            _loadedBuildSpecs[buildSpecId] = result;

            return result;
        }

        #endregion
    }
}
