/*
 * Loads cached compile data from a SQLite-backed database back into in-memory objects: compile and
 * semantic cache entries, semantic validity flags, the callers of each dependency kind, class
 * hierarchy and dynamic API data, and the build specs with their target compilers. Most lookups
 * resolve a build spec to its row id, match rows on encoded qualified name plus that id, then
 * follow intersection tables to dependent rows. Stored modification tokens are checked before a
 * cached entry is accepted. When a load throws an exception that passes the shared filter, it is
 * logged and the database file is recreated; the method then either returns a failure value or
 * rethrows. Class hierarchy lookups share a class-id mapping guarded by _classSpecAndQNameIdLock,
 * and build specs are rebuilt in one merge pass over id-ordered symbol and top-level source model
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Compiler
{
    internal sealed partial class CompiledCodeCacheDatabase : IDisposable
    {
        #region Cache

        /// <summary>
        /// Rebuilds a compile cache entry for one build spec and qualified name, or returns a
        /// failed entry whose CacheEntryLoadResult gives the first check that failed. The checks
        /// run in this order: build spec id, row lookup, modification token, code dependencies, and
        /// a non-null built package. A stale entry is therefore rejected before its package bytes
        /// are deserialized.
        /// </summary>
        internal DatabaseCacheEntry LoadCompileCacheEntry(SpecAndQName specAndQName)
        {
            try
            {
                // An id of 0 means the build spec has no row, so no cache row can match it.
                var buildSpecId = GetBuildSpecId(specAndQName.BuildSpec);
                if (buildSpecId == 0)
                {
                    return DatabaseCacheEntry.CreateFailedEntry(CacheEntryLoadResult.BuildSpecCannotBeFound);
                }
                    
                // The cache row is keyed by both the encoded qualified name and the build spec row
                // id, so one qualified name can have a separate entry for each build spec.
                var queryNameMatcher = GetPair("ExtendedQualifiedName", (specAndQName.QualifiedName).ToEncodedString());
                var queryIdMatcher = GetPair($"{TableId(BuildSpecTableName)}", buildSpecId);
                var selectOptions = SelectOptions.Create(new[] { queryNameMatcher, queryIdMatcher });
                // Only the first matching row is used; any further matches for the same key are
                // ignored.
                var selectResult = Select(CacheEntryTableName, selectOptions).FirstOrDefault();
                if (selectResult == null)
                {
                    return DatabaseCacheEntry.CreateFailedEntry(CacheEntryLoadResult.CacheEntryCannotBeFound);
                }

                var qualifiedName = specAndQName.QualifiedName;
                // Columns 6 and 7 of the cache row hold the modification token and root id that
                // were saved with the entry; CheckModificationToken compares them against the
                // current state of the qualified name.
                var savedCompileModificationToken = (string)selectResult[6];
                var savedCompileModificationRootId = (string)selectResult[7];
                if (!CheckModificationToken(CacheEntryTableName, qualifiedName, savedCompileModificationToken, savedCompileModificationRootId))
                {
                    return DatabaseCacheEntry.CreateFailedEntry(CacheEntryLoadResult.ModificationTokenMismatch);
                }
                            
                // Column 0 is the cache entry's row id, and it keys every dependency table read
                // below.
                var cachedEntryId = (long)selectResult[0];
                // A code dependency that no longer matches makes the whole entry unusable, so an
                // event is logged and the load fails instead of returning a partial entry.
                if (!TryLoadCodeDependencies(cachedEntryId, CacheEntryType.TargetCompile, out var codeDependencies))
                {
                    CompilerEventSource.Log.CacheEntryCodeDependenciesInvalid(qualifiedName);
                    return DatabaseCacheEntry.CreateFailedEntry(CacheEntryLoadResult.CodeDependenciesOutOfDate);
                }

                // Column 3 stores the CompileState as an integer. It is read with the invariant
                // culture and cast back to the enum below.
                var compileStateInt = Convert.ToInt32(selectResult[3], CultureInfo.InvariantCulture);
                // Column 4 holds the serialized built package, and a database null becomes a null
                // package. Without a package the entry cannot supply the token that the
                // CompileCacheEntry needs, so that case fails.
                NationalInstruments.ExecutionFramework.IBuiltPackage builtPackage = selectResult[4] is DBNull ? null : (NationalInstruments.ExecutionFramework.IBuiltPackage)DeserializeObjectFromByteArray((byte[])selectResult[4], false);
                if (builtPackage == null)
                {
                    return DatabaseCacheEntry.CreateFailedEntry(CacheEntryLoadResult.NullBuiltPackage);
                }

                // Unlike the built package, the compile signature in column 5 may be null, and a
                // null signature is passed on to DatabaseCacheEntry.Create as it is.
                var compileSignature = selectResult[5] is DBNull ? null : (CompileSignature)DeserializeObjectFromByteArray((byte[])selectResult[5], false);
                
                var runnableExistenceDependencies = LoadRunnableExistenceDependencies(cachedEntryId);
                var existenceDependencies = LoadExistenceDependencies(cachedEntryId);
                var signatureDependencies = LoadSignatureDependencies(cachedEntryId);
                
                // The built package's token becomes the entry's token. The revision id always
                // starts at InitialValue and is never read from the database.
                var cacheEntry =
                    new CompileCacheEntry((CompileState)compileStateInt, 
                        codeDependencies, 
                        signatureDependencies, 
                        runnableExistenceDependencies, 
                        existenceDependencies, 
                        builtPackage.Token,
                        NationalInstruments.Dfir.SemanticRevisionId.InitialValue);
                return DatabaseCacheEntry.Create(cacheEntry, compileSignature, builtPackage);
            } 
            catch (Exception e) when (NationalInstruments.Core.ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                // Any filtered exception, such as a bad cast or a deserialization failure, is
                // treated as a damaged database. The file is recreated and the caller gets an
                // Exception result instead of the exception.
                CompileHelper.LogException(e, "Exception on LoadCompileCacheEntry in compiled code database");
                RecreateDatabaseFile(e, "LoadCompileCacheEntry");
                return DatabaseCacheEntry.CreateFailedEntry(CacheEntryLoadResult.Exception);
            }
        }

        /// <summary>
        /// Each of the four FindAll*Callers methods builds a fresh finder bound to this database
        /// and returns its map from each dependency to the SpecAndQNames that use it.
        /// </summary>
        public IEnumerable<KeyValuePair<NationalInstruments.Dfir.CodeDependency, IEnumerable<SpecAndQName>>> FindAllCodeCallers()
        {
            var codeDependencyCallerFinder 
                = new CodeDependencyCallerFinder(this);
            return codeDependencyCallerFinder.FindCallersOfDependencyType();
        }
        
        internal IEnumerable<KeyValuePair<NationalInstruments.Dfir.ExistenceDependency, IEnumerable<SpecAndQName>>> FindAllExistenceCallers()
        {
            var existenceDependencyCallerFinder 
                = new ExistenceDependencyCallerFinder(this);
            return existenceDependencyCallerFinder.FindCallersOfDependencyType();
        }
        
        internal IEnumerable<KeyValuePair<NationalInstruments.Dfir.RunnableExistenceDependency, IEnumerable<SpecAndQName>>> FindAllRunnableExistenceCallers()
        {
            var runnableExistenceDependencyCallerFinder 
                = new RunnableExistenceDependencyCallerFinder(this);
            return runnableExistenceDependencyCallerFinder.FindCallersOfDependencyType();
        }
        
        internal IEnumerable<KeyValuePair<NationalInstruments.Dfir.SignatureDependency, IEnumerable<SpecAndQName>>> FindAllSignatureCallers()
        {
            var signatureDependencyCallerFinder 
                = new SignatureDependencyCallerFinder(this);
            return signatureDependencyCallerFinder.FindCallersOfDependencyType();
        }
        
        /// <summary>
        /// The Obsolete attribute has its error flag set to true, so any call to this overload
        /// fails to compile. It resolves the build spec id and hands the name and id matchers to
        /// the private FindCallers overload.
        /// </summary>
        [Obsolete("The callers from the database should all be found on load.", true)]
        public IEnumerable<SpecAndQName> FindCallers(DependencyType dependencyType, SpecAndQName specAndQName)
        {
            try
            {
                if (dependencyType != DependencyType.CompileDependency)
                {
                    throw new NotImplementedException("We only need to load code callers for now.");
                }

                // A null build spec, or one with no row, leaves the id at 0, and the method
                // returns an empty sequence without querying.
                long buildSpecId = 0;
                if (specAndQName.BuildSpec != null)
                {
                    buildSpecId = GetBuildSpecId(specAndQName.BuildSpec);
                }

                if (buildSpecId == 0)
                {
                    return Enumerable.Empty<SpecAndQName>();
                }

                var queryNameMatcher = GetPair("ExtendedQualifiedName", (specAndQName.QualifiedName).ToEncodedString());
                var queryIdMatcher = GetPair($"{TableId(BuildSpecTableName)}", buildSpecId);
                var queryMatchers = new[] { queryNameMatcher, queryIdMatcher };
                return FindCallers(dependencyType, queryMatchers);
            }
            catch (System.Data.SQLite.SQLiteException)
            {
                // A SQLite failure disposes this database without recreating it, and the caller
                // gets an empty result.
                DisposeSelfAndDoNotRecreateIt();
                return Enumerable.Empty<SpecAndQName>();
            }
        }

        /// <summary>
        /// Runs in two steps. It first selects only the id column of the dependency rows that match
        /// the given name and build spec pairs. Then, for each of those ids, it reads the name and
        /// build spec id of every cache entry linked to it through the intersection table.
        /// </summary>
        private IEnumerable<SpecAndQName> FindCallers(DependencyType dependencyType, IEnumerable<KeyValuePair<string, object>> specAndQNameParameters)
        {
            // The dependency type selects which dependency table is searched, and that table's
            // name also forms part of the intersection table name used below.
            var dependencyTableName = _dependencyTables[dependencyType];
            var queryCacheIdForeignKey = TableId(dependencyTableName);
            var selectOptions
                = SelectOptions.Create(specAndQNameParameters, new[]
                {
                    queryCacheIdForeignKey
                });
            var cacheEntryIds = Select(dependencyTableName, selectOptions)
                .ToArray();
            // With no matching dependency rows there is nothing to intersect, so an empty sequence
            // is returned before any further query.
            if (cacheEntryIds.Length == 0)
            {
                return Enumerable.Empty<SpecAndQName>();
            }

            var callers = new List<SpecAndQName>();
            foreach (var cacheEntryId in cacheEntryIds)
            {
                var callerIdsSelectorPairs =
                    new[] { GetPair(queryCacheIdForeignKey, cacheEntryId[0]) };
                var callersSelectOptions =
                    SelectOptions.Create(
                        callerIdsSelectorPairs,
                        new[] { "ExtendedQualifiedName", $"{TableId(BuildSpecTableName)}" });

                // The intersection table name is the cache entry table name, then the dependency
                // table name, then "Intersection". Every caller row carries the caller's encoded
                // name in column 0 and its build spec id in column 1.
                var callerNameRows = SelectFromIntersection(CacheEntryTableName, CacheEntryTableName + dependencyTableName + "Intersection", callersSelectOptions).ToArray();
                foreach (var callerNameRow in callerNameRows)
                {
                    var extendedQualifiedName = NationalInstruments.Linking.ExtendedQualifiedName.FromEncodedString(ConvertToString(callerNameRow[0]));
                    var buildSpec = LoadBuildSpec((long)callerNameRow[1]);
                    // Callers whose build spec cannot be loaded are left out silently. A caller
                    // linked through more than one matching dependency row is added once for each
                    // link, because the list does not remove duplicates.
                    if (buildSpec != null)
                    {
                        callers.Add(new SpecAndQName(buildSpec, extendedQualifiedName));
                    }
                }
            }

            return callers;
        }
        
        /// <summary>
        /// Reads the entire semantic validity table into a map from SpecAndQName to Valid or
        /// Invalid. Rows are left out when their build spec no longer loads or their modification
        /// token no longer matches.
        /// </summary>
        internal Dictionary<SpecAndQName, SemanticValidity> LoadAllSemanticValidity()
        {
            var allSemanticValidity = new Dictionary<SpecAndQName, SemanticValidity>();
            try
            {
                // The rows are read into an array first, so the result set is fully read before
                // any build spec or token lookups run for a row.
                foreach (var semanticValidityRow in SelectAllColumnsAndRows(IsSemanticallyValidTableName).ToArray())
                {
                    var extendedQualifiedName 
                        = NationalInstruments.Linking.ExtendedQualifiedName.FromEncodedString(ConvertToString(semanticValidityRow[0]));
                    var buildSpec = LoadBuildSpec((long)semanticValidityRow[1]);
                    if (buildSpec == null)
                    {
                        continue;
                    }
                    
                    var specAndQName = new SpecAndQName(buildSpec, extendedQualifiedName);
                    
                    // In this table, columns 3 and 4 hold the saved token and root id, and column
                    // 2 holds the validity flag.
                    var semanticCompileModificationToken = (string)semanticValidityRow[3];
                    var semanticCompileModificationRootId = (string)semanticValidityRow[4];
                    if (!CheckModificationToken(IsSemanticallyValidTableName, extendedQualifiedName, semanticCompileModificationToken, semanticCompileModificationRootId))
                    {
                        continue;
                    }

                    var isValid = ConvertToBool(semanticValidityRow[2]);
                    // Dictionary.Add throws if two rows resolve to the same SpecAndQName. That
                    // exception then goes through the catch block below like any other.
                    allSemanticValidity.Add(specAndQName, isValid ? SemanticValidity.Valid : SemanticValidity.Invalid);
                }
            } 
            catch (Exception e) when (NationalInstruments.Core.ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                CompileHelper.LogException(e, "Exception loading all semantic validity");
                RecreateDatabaseFile(e, "LoadAllSemanticValidity");
                // Unlike the Try* loaders, this method rethrows after recreating the database
                // file, so callers must handle the exception.
                throw;
            }

            return allSemanticValidity;
        }

        /// <summary>
        /// Loads the semantic cache entry for one build spec and qualified name. It returns false,
        /// leaving the out value null, as soon as any step fails: build spec id, row lookup,
        /// modification token, signature dependencies, code dependencies, or runnable existence
        /// dependencies.
        /// </summary>
        internal bool TryLoadSemanticCacheEntry(SpecAndQName specAndQName, out SemanticCacheEntry semanticCacheEntry)
        {
            semanticCacheEntry = null;
            
            try
            {
                var buildSpecId = GetBuildSpecId(specAndQName.BuildSpec);
                if (buildSpecId == 0)
                {
                    return false;
                }

                var queryNameMatcher = GetPair("ExtendedQualifiedName", (specAndQName.QualifiedName).ToEncodedString());
                var queryIdMatcher = GetPair($"{TableId(BuildSpecTableName)}", buildSpecId);
                var selectOptions = SelectOptions.Create(new[] { queryNameMatcher, queryIdMatcher });
                var selectResult = Select(SemanticCacheEntryTableName, selectOptions).FirstOrDefault();
                if (selectResult == null)
                {
                    return false;
                }

                var qualifiedName = specAndQName.QualifiedName;
                // The semantic cache table keeps its saved token and root id in columns 3 and 4,
                // unlike columns 6 and 7 in the compile cache table.
                var semanticCompileModificationToken = (string)selectResult[3];
                var semanticCompileModificationRootId = (string)selectResult[4];
                if (!CheckModificationToken(SemanticCacheEntryTableName, qualifiedName, semanticCompileModificationToken, semanticCompileModificationRootId))
                {
                    return false;
                }

                var semanticCacheEntryId = (long)selectResult[0];
                // Loading the entry's own signatures has no failure path, but each of the three
                // dependency loads that follow can reject the entry.
                var semanticSignatures = LoadSemanticSignaturesForCacheEntry(semanticCacheEntryId);
                if (!TryLoadSemanticSignatureDependencies(semanticCacheEntryId, out var semanticSignatureDependencies))
                {
                    return false;
                }

                // The code dependencies are read with the Semantic entry type. This keeps them
                // apart from the TargetCompile dependencies that LoadCompileCacheEntry reads for
                // an id of the same value.
                if (!TryLoadCodeDependencies(semanticCacheEntryId, CacheEntryType.Semantic, out var semanticCodeDependencies))
                {
                    return false;
                }
                
                if (!TryLoadSemanticRunnableExistenceDependencies(semanticCacheEntryId, out var runnableExistenceDependencies))
                {
                    return false;
                }
                
                // Like the compile entry, the semantic entry starts at the initial revision id.
                semanticCacheEntry = new SemanticCacheEntry(
                    semanticSignatures, 
                    semanticSignatureDependencies, 
                    semanticCodeDependencies, 
                    runnableExistenceDependencies,
                    NationalInstruments.Dfir.SemanticRevisionId.InitialValue);
                return true;
            }
            catch (Exception e) when (NationalInstruments.Core.ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                CompileHelper.LogException(e, "exception in TryLoadSemanticCacheEntry in compiled code database");
                RecreateDatabaseFile(e, "TryLoadSemanticCacheEntry");
                // A failure here recreates the database file, and the caller sees an ordinary
                // cache miss.
                return false;
            }
        }
        
        /// <summary>
        /// Gathers the signatures linked to a semantic cache entry through its signature
        /// intersection table. Each stored byte array is deserialized to an XML string and turned
        /// into a ValriTor against the project's host, and equal results are merged into one by the
        /// HashSet.
        /// </summary>
        private HashSet<NationalInstruments.DataTypes.ValriTor> LoadSemanticSignaturesForCacheEntry(long semanticCacheEntryId)
        {
            var selectOptions = SelectOptions.Create(new []
                {
                    GetPair($"{TableId(SemanticCacheEntryTableName)}", semanticCacheEntryId)
                },
                new []
                {
                    "SemanticSignatureXmlBinary",
                    "SemanticSignatureTypeId"
                });
            return SelectFromIntersection(SemanticSignatureTableName, 
                SemanticCacheEntrySignatureIntersectionTableName, 
                selectOptions)
                .Select(row =>
                {
                    var xmlAsString = (string)DeserializeObjectFromByteArray((byte[])row[0], false);
                    var typeId = ConvertToString(row[1]);
                    return CompileCacheSolvaNiaerializationHelpers.GetValriTorFromDataTypeReferenceTableXml(
                        xmlAsString, 
                        typeId, 
                        ((NationalInstruments.SourceModel.Element)_projectInfo.Project).Host);
                })
                .ToHashSet();
        }
        
        /// <summary>
        /// All-or-nothing: if any linked dependency row cannot be turned into a SpecAndQName and
        /// signature pair, the dictionary is emptied and false is returned, so the caller never
        /// gets a partial set.
        /// </summary>
        private bool TryLoadSemanticSignatureDependencies(
            long semanticCacheEntryId,
            out Dictionary<SpecAndQName, NationalInstruments.DataTypes.ValriTor> semanticSignatureDependencies)
        {
            semanticSignatureDependencies = new Dictionary<SpecAndQName, NationalInstruments.DataTypes.ValriTor>();
            var selectOptions = SelectOptions.Create(new []
                {
                    GetPair($"{TableId(SemanticCacheEntryTableName)}", semanticCacheEntryId)
                },
                new[]
                {
                    "ExtendedQualifiedName",
                    $"{TableId(BuildSpecTableName)}",
                    $"{TableId(SemanticSignatureTableName)}"
                });

            // Each row gives the dependency's encoded name in column 0, its build spec id in
            // column 1 and its signature row id in column 2, in the order requested above.
            var semanticSignatureDependencyRows = SelectFromIntersection(
                SemanticSignatureDependencyTableName,
                SemanticCacheEntrySignatureDependencyIntersectionTableName,
                selectOptions);

            foreach (var semanticSignatureDependencyRow in semanticSignatureDependencyRows)
            {
                NationalInstruments.DataTypes.ValriTor semanticSignatureValriTor;
                SpecAndQName specAndQName;
                if (!TryCreateSemanticSignatureDependencyFromRow(semanticSignatureDependencyRow, out specAndQName, out semanticSignatureValriTor))
                {
                    semanticSignatureDependencies.Clear();
                    return false;
                }

                // The indexer assignment means that a later row with the same SpecAndQName
                // replaces the earlier one instead of throwing.
                semanticSignatureDependencies[specAndQName] = semanticSignatureValriTor;
            }

            return true;
        }
        
        /// <summary>
        /// The out values are first set to Empty and Unset, so they are defined on every return
        /// path. If the build spec loads but the signature does not, specAndQName is still filled
        /// in while the method returns false.
        /// </summary>
        private bool TryCreateSemanticSignatureDependencyFromRow(
            object[] row, 
            out SpecAndQName specAndQName,
            out NationalInstruments.DataTypes.ValriTor semanticSignature)
        {
            specAndQName = SpecAndQName.Empty;
            semanticSignature = NationalInstruments.DataTypes.ValriTor.Unset;
            var buildSpec = LoadBuildSpec((long)row[1]);
            if (buildSpec == null)
            {
                return false;
            }
            
            specAndQName = new SpecAndQName(
                buildSpec,
                NationalInstruments.Linking.ExtendedQualifiedName.FromEncodedString(ConvertToString(row[0])));
            
            // The signature itself is stored in its own table, so the row carries only the
            // signature's id, which is resolved here.
            return TryLoadSemanticSignature((long)row[2], out semanticSignature);
        }
        
        /// <summary>
        /// Reads one signature row by id and converts it the same way as
        /// LoadSemanticSignaturesForCacheEntry. A missing row leaves the out value Unset and
        /// returns false.
        /// </summary>
        private bool TryLoadSemanticSignature(long semanticSignatureId, out NationalInstruments.DataTypes.ValriTor semanticSignature)
        {
            semanticSignature = NationalInstruments.DataTypes.ValriTor.Unset;
            var row = Select(SemanticSignatureTableName, semanticSignatureId, new[]
            {
                "SemanticSignatureXmlBinary",
                "SemanticSignatureTypeId"
            });
            if (row == null)
            {
                return false;
            }

            var xmlAsString = (string)DeserializeObjectFromByteArray((byte[])row[0], false);
            var typeId = ConvertToString(row[1]);
            semanticSignature = 
                CompileCacheSolvaNiaerializationHelpers.GetValriTorFromDataTypeReferenceTableXml(
                    xmlAsString, 
                    typeId, 
                    ((NationalInstruments.SourceModel.Element)_projectInfo.Project).Host);

            return true;
        }
        
        /// <summary>
        /// Collects the runnable existence dependencies of a semantic cache entry. Any row whose
        /// build spec cannot be loaded fails the whole load and leaves the out array null; dropping
        /// that row could hide a dependency. No matching rows gives an empty array and true.
        /// </summary>
        internal bool TryLoadSemanticRunnableExistenceDependencies(
            long semanticCacheEntryId, 
            out SpecAndQName[] runnableExistenceDependencies)
        {
            runnableExistenceDependencies = null;
            var selectOptions = SelectOptions.Create(new []
                {
                    GetPair($"{TableId(SemanticCacheEntryTableName)}", semanticCacheEntryId)
                },
                new[]
                {
                    "ExtendedQualifiedName",
                    $"{TableId(BuildSpecTableName)}"
                });

            var query = SelectFromIntersection(
                SemanticRunnableExistenceDependencyTableName,
                SemanticRunnableExistenceDependencyIntersectionTableName,
                selectOptions);
            var specsList = new List<SpecAndQName>();
            foreach (var row in query)
            {
                var buildSpec = LoadBuildSpec((long) row[1]);
                if (buildSpec == null)
                {
                    return false;
                }

                var extendedQualifiedName =
                    NationalInstruments.Linking.ExtendedQualifiedName.FromEncodedString(ConvertToString(row[0]));
                var specAndQName = new SpecAndQName(buildSpec, extendedQualifiedName);

                specsList.Add(specAndQName);
            }

            runnableExistenceDependencies = specsList.ToArray();
            return true;
        }
        #endregion

        #region WrappedTagTreeCache

        /// <summary>
        /// Builds a map from each class to its parent class, holding the class-id lock for the
        /// whole load. Root classes map to SpecAndQName.Empty. Two passes are used because a
        /// parent's row may come after its child's row in the table, so the id mapping must be
        /// complete before any parent id is resolved.
        /// </summary>
        internal Dictionary<SpecAndQName, SpecAndQName> LoadClassHierarchyInformationTable()
        {
            lock (_classSpecAndQNameIdLock)
            {
                var parentBySpecAndQName = new Dictionary<SpecAndQName, SpecAndQName>();

                var allClassesAndParentSpecAndQNames = GetClassAndParentSpecAndQNames(parentBySpecAndQName);
                // Second pass, as an example: if class A (id 5) names parent id 9, and id 9 was
                // registered for class B in the first pass, then A maps to B. A parent id that
                // matched no row leaves its child out of the map entirely.
                foreach (var classAndParentSpecAndQNames in allClassesAndParentSpecAndQNames)
                {
                    SpecAndQName parentSpecAndQName;
                    if (TryGetClassSpecAndQNameForClassId(classAndParentSpecAndQNames.Item2, out parentSpecAndQName))
                    {
                        parentBySpecAndQName[classAndParentSpecAndQNames.Item1] = parentSpecAndQName;
                    }
                }
                
                return parentBySpecAndQName;
            }
        }
        
        /// <summary>
        /// The first pass. It fills the passed dictionary with classes that have no parent and
        /// registers the row id of every class in the shared mapping. It returns the (class, parent
        /// row id) pairs that the caller still has to resolve.
        /// </summary>
        private List<Tuple<SpecAndQName, long>> GetClassAndParentSpecAndQNames(Dictionary<SpecAndQName, SpecAndQName> classToParentDictionary)
        {
            // The caller must already hold _classSpecAndQNameIdLock, because this method writes to
            // the shared class-id mapping.
            VerifyLockHeld(_classSpecAndQNameIdLock, nameof(_classSpecAndQNameIdLock));
            try
            {
                var allClassesAndParentSpecAndQNames = new List<Tuple<SpecAndQName, long>>();
                
                // Query each row of the ClassHierarchyInformation table
                var rows = SelectAllColumnsAndRows(ClassHierarchyInformationTableName);
                foreach (var row in rows)
                {
                    // Columns are 0 for the class row id, 1 for the encoded class name, 2 for the
                    // build spec id, and 3 for the parent class row id or a database null.
                    var extendedQualifiedName = NationalInstruments.Linking.ExtendedQualifiedName.FromEncodedString(ConvertToString(row[1]));
                    var buildSpec = LoadBuildSpec((long)row[2]);
                    var specAndQName = new SpecAndQName(buildSpec, extendedQualifiedName);
                    if (row[3] is System.DBNull)
                    {
                        classToParentDictionary[specAndQName] = SpecAndQName.Empty;
                    }
                    else
                    {
                        var parentClassHierarchyId = (long) row[3];
                        allClassesAndParentSpecAndQNames.Add(new Tuple<SpecAndQName, long>(specAndQName, parentClassHierarchyId));
                    }

                    AddClassSpecAndQNameToIdMapping(specAndQName, (long) row[0]);
                }

                return allClassesAndParentSpecAndQNames;
            }
            catch (Exception e) when (NationalInstruments.Core.ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                CompileHelper.LogException(e, "Exception loading Class hierarchy information table");
                RecreateDatabaseFile(e, "GetClassAndParentSpecAndQNames");
                throw;
            }
        }
        
        /// <summary>
        /// Looks up one class's hierarchy row by name and build spec, registers its id, and returns
        /// its parent, or Empty when the class has no parent. First() throws if there is no row,
        /// and that exception reaches the catch block below.
        /// </summary>
        internal SpecAndQName LoadClassHierarchyInformation(SpecAndQName className)
        {
            lock (_classSpecAndQNameIdLock)
            {
                try
                {
                    var qualifiedNameMatcher = GetPair("ClassExtendedQualifiedName", (className.QualifiedName).ToEncodedString());
                    var buildSpecIdMatcher = GetPair("ClassBuildSpecId", GetBuildSpecId(className.BuildSpec));
                    var selectOptions = SelectOptions.Create(new[] {qualifiedNameMatcher, buildSpecIdMatcher});
                    var result = Select(ClassHierarchyInformationTableName, selectOptions).First();

                    var classHierarchyInformationId = (long) result[0];
                    AddClassSpecAndQNameToIdMapping(className, classHierarchyInformationId);
                    if (!(result[3] is System.DBNull))
                    {
                        // The parent is resolved by row id through the cached mapping where
                        // possible. The lock taken again inside that call is reentrant, so holding
                        // it here does not deadlock.
                        return LoadClassSpecAndQNameById((long)result[3]);
                    }

                    return SpecAndQName.Empty;
                }
                catch (Exception e) when (NationalInstruments.Core.ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    CompileHelper.LogException(e, "Exception loading Class hierarchy information by name");
                    RecreateDatabaseFile(e, "LoadClassHierarchyInformation");
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns the dynamic APIs declared by a class, found through the class's hierarchy row id
        /// in the dynamic API table. The list is built inside the lock and fully populated before
        /// it is returned.
        /// </summary>
        internal IEnumerable<SpecAndQName> LoadClassDynamicApiInformation(SpecAndQName className)
        {
            lock (_classSpecAndQNameIdLock)
            {
                try
                {
                    var dynamicApis = new List<SpecAndQName>();

                    long classId;
                    // If the class id is not yet in the mapping, loading the class's hierarchy row
                    // registers it, and then the lookup is tried again.
                    if (!TryGetClassIdForClassSpecAndQName(className, out classId))
                    {
                        LoadClassHierarchyInformation(className);
                        TryGetClassIdForClassSpecAndQName(className, out classId);   
                    }
                    
                    var selectOptions = SelectOptions.Create(new[]
                    {
                        GetPair("DeclaringClassId", classId)
                    });

                    var dynamicApiSelectResults = Select(DynamicApiInformationTableName, selectOptions);
                    foreach (var result in dynamicApiSelectResults)
                    {
                        // Each dynamic API row holds its encoded name in column 0 and its build
                        // spec id in column 1.
                        var extendedQualifiedName =
                            NationalInstruments.Linking.ExtendedQualifiedName.FromEncodedString(
                                ConvertToString(result[0]));
                        var buildSpec = LoadBuildSpec((long) result[1]);
                        
                        dynamicApis.Add(new SpecAndQName(buildSpec, extendedQualifiedName));
                    }
                    
                    return dynamicApis;
                }
                catch (Exception e) when (NationalInstruments.Core.ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    CompileHelper.LogException(e, "Exception loading Class DynamicApi information");
                    RecreateDatabaseFile(e, "LoadClassDynamicApiInformation");
                    throw;
                }
            }
        }

        /// <summary>
        /// Resolves a class hierarchy row id to its SpecAndQName, using the shared mapping first.
        /// On a miss it reads the row by id and registers the result, so later lookups of the same
        /// id skip the database.
        /// </summary>
        private SpecAndQName LoadClassSpecAndQNameById(long classHierarchyInformationId)
        {
            lock (_classSpecAndQNameIdLock)
            {
                if (TryGetClassSpecAndQNameForClassId(classHierarchyInformationId, out SpecAndQName classSpecAndQName))
                {
                    return classSpecAndQName;
                }

                try
                {
                    var finalResult = Select(ClassHierarchyInformationTableName, classHierarchyInformationId, null);
                    var qualifiedName = NationalInstruments.Linking.ExtendedQualifiedName.FromEncodedString(ConvertToString(finalResult[1]));
                    var buildSpec = LoadBuildSpec((long)finalResult[2]);
                    classSpecAndQName = new SpecAndQName(buildSpec, qualifiedName);
                    AddClassSpecAndQNameToIdMapping(classSpecAndQName, classHierarchyInformationId);
                    
                    return classSpecAndQName;
                }
                catch (Exception e) when (NationalInstruments.Core.ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    CompileHelper.LogException(e, "Exception loading Class SpecAndQName by Id");
                    RecreateDatabaseFile(e, "LoadClassSpecAndQNameById");
                    throw;
                }
            }
        }
        #endregion

        #region TargetCompilerCache
        /// <summary>
        /// Empties the target compiler cache. Build specs already loaded keep the compiler
        /// instances they were built with.
        /// </summary>
        internal void ClearTargetCompilers()
        {
            lock (_targetCompilerCache)
            {
                _targetCompilerCache.Clear();
            }
        }

        /// <summary>
        /// Returns the cached compiler for a target, or loads one if the entry is missing or null.
        /// A null entry is treated as absent, so a later call tries the load again.
        /// </summary>
        private TargetCompiler AddCachedTargetCompiler(NationalInstruments.Core.QualifiedName targetQualifiedName)
        {
            lock (_targetCompilerCache)
            {
                if (_targetCompilerCache.TryGetValue(targetQualifiedName, out var existingTargetCompiler) &&
                    existingTargetCompiler != null)
                {
                    return existingTargetCompiler;
                }
            }

            // Do the loading outside of the lock
            var targetCompiler = NationalInstruments.Dfir.BuildSpec.GetTargetCompiler(targetQualifiedName, _projectInfo.Project);
            
            AddCachedTargetCompiler(targetQualifiedName, targetCompiler);
            return targetCompiler;
        }

        /// <summary>
        /// Stores the compiler only when the key is missing or maps to null. An existing non-null
        /// entry is kept, and a null compiler is stored only when the key is new.
        /// </summary>
        private void AddCachedTargetCompiler(NationalInstruments.Core.QualifiedName targetQualifiedName, TargetCompiler targetCompiler)
        {
            lock (_targetCompilerCache)
            {
                if (!_targetCompilerCache.ContainsKey(targetQualifiedName) ||
                    _targetCompilerCache[targetQualifiedName] == null)
                {
                    _targetCompilerCache[targetQualifiedName] = targetCompiler;
                }
            }
        }

        /// <summary>
        /// Replaces the cached <see cref="TargetCompiler"/> with the provided one for the <paramref name="targetQualifiedName"/>
        /// </summary>
        /// <param name="targetQualifiedName">the target qualified name to replace</param>
        /// <param name="targetCompiler">the new compiler to cache</param>
        public void ReplaceCachedTargetCompiler(NationalInstruments.Core.QualifiedName targetQualifiedName, TargetCompiler targetCompiler)
        {
            lock (_targetCompilerCache)
            {
                // Unlike AddCachedTargetCompiler, this overwrites any existing entry, including
                // with null.
                _targetCompilerCache[targetQualifiedName] = targetCompiler;
                
                // Clear the loaded build specs now that we have an updated target compiler
                _loadedBuildSpecs.Clear();
            }
        }

        // Imports all BuildSpecs in cache. Use the table intersections to create a symbol table
        // and collection of top level source models for the BuildSpec.
        internal void LoadAndCacheAllBuildSpecs()
        {
            try
            {
                // Build spec rows are read in ascending id order. The merge walk below assumes
                // that the symbol and top-level source model rows come in the same ascending build
                // spec id order, and each of those selects passes the build spec id column as its
                // last argument.
                var buildSpecRows = SelectAllColumnsAndRowsOrderById(BuildSpecTableName).ToArray();
                var allSymbols = SelectFromIntersection(
                    SymbolTableName,
                    BuildSpecSymbolIntersectionTableName,
                    SelectOptions.Create(new[]
                      {
                          $"{TableId(BuildSpecTableName)}",
                          "SymbolKey", 
                          "SymbolValue", 
                          "SymbolType"
                      },
                      $"{TableId(BuildSpecTableName)}")).ToArray();

                var allTopLevelSourceModels = SelectFromIntersection(
                    TopLevelSourceModelTableName,
                    BuildSpecTopLevelSourceModelIntersectionTableName,
                    SelectOptions.Create(new[]
                    {
                        $"{TableId(BuildSpecTableName)}", 
                        "ExtendedQualifiedName"
                    },
                    $"{TableId(BuildSpecTableName)}")).ToArray();

                // Both enumerators are primed with their first row's build spec id. An id of -1
                // marks an exhausted enumerator, so an empty result starts at -1 and yields
                // nothing.
                IEnumerator<object[]> symbolsEnumerator = ((IEnumerable<object[]>)allSymbols).GetEnumerator();
                var currentSymbolBuildSpecId = symbolsEnumerator.MoveNext() ? (long)symbolsEnumerator.Current[0] : -1L;

                IEnumerator<object[]> topLevelSourceModelEnumerator = ((IEnumerable<object[]>)allTopLevelSourceModels).GetEnumerator();
                var currentTopLevelSourceModelBuildSpecId = topLevelSourceModelEnumerator.MoveNext() ? (long)topLevelSourceModelEnumerator.Current[0] : -1L;
                
                // Build spec row columns used here are 0 for the id, 2 for the encoded name, 3 for
                // the execution system, 4 for the target qualified name, and 5 for the source
                // token.
                foreach (var buildSpecRow in buildSpecRows)
                {
                    var targetQualifiedName = NationalInstruments.Core.QualifiedName.Parse(ConvertToString(buildSpecRow[4]));
                    var targetCompiler = AddCachedTargetCompiler(targetQualifiedName);
                    // A build spec whose target compiler cannot be obtained is not cached. Its
                    // symbol and source model rows stay in the enumerators and are skipped by the
                    // next build spec with a higher id.
                    if (targetCompiler != null)
                    {
                        var buildSpecId = (long)buildSpecRow[0];
                        var extendedQualifiedName =
                            NationalInstruments.Linking.ExtendedQualifiedName.FromEncodedString(
                                ConvertToString(buildSpecRow[2]));
                        
                        var execCtSystem = ConvertToString(buildSpecRow[3]);
                        var sourceToken = NationalInstruments.Core.QualifiedName.Parse(ConvertToString(buildSpecRow[5]));

                        // Walk through the symbol enumerator until reaching the current bid then stop
                        // Collect all symbols from this series of intersections to construct the SymbolTable
                        // Need to guard against consuming elements after enumerator reaches the end
                        var symbolTable = TryGetBuildSpecSymbols(buildSpecId, ref currentSymbolBuildSpecId, ref symbolsEnumerator);
                        var buildSpecTopLevelSourceModels = TryGetBuildSpecTopLevelSourceModels(buildSpecId, ref currentTopLevelSourceModelBuildSpecId, ref topLevelSourceModelEnumerator);
                        
                        var buildSpec =
                            new NationalInstruments.Dfir.BuildSpec(extendedQualifiedName, execCtSystem, symbolTable,
                                targetCompiler, buildSpecTopLevelSourceModels, sourceToken);

                        // The indexer overwrites any build spec already cached under this id.
                        _loadedBuildSpecs[buildSpecId] = buildSpec;
                    }
                }
            }
            catch (Exception e) when (NationalInstruments.Core.ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                CompileHelper.LogException(e, "Exception loading all target compilers");
                RecreateDatabaseFile(e, "LoadAndCacheAllBuildSpecs");
                throw;
            }
        }

        // Read all symbols for a build spec from the build spec - symbol intersection and construct 
        // a SymbolTable
        private static SymbolTable TryGetBuildSpecSymbols(long currentBuildSpecId,
            ref long symbolBuildSpecId,
            ref IEnumerator<object[]> symbolEnumerator)
        {
            var symbolTable = SymbolTable.Create();
            // Finish consuming symbols until we reach the first element of the next build spec
            while (symbolBuildSpecId <= currentBuildSpecId && symbolBuildSpecId != -1)
            {
                if (currentBuildSpecId == symbolBuildSpecId)
                {
                    var row = symbolEnumerator.Current;
                    // Symbol columns are 1 for the key, 2 for the value and 3 for the symbol type.
                    // Column 0 is the build spec id that drives the walk.
                    symbolTable.Add(new Symbol(ConvertToString(row[1]), ConvertToString(row[2]), ConvertToCompilerSymbolType(row[3])));
                }

                // Reading Current only after MoveNext has returned true means the walk never reads
                // past the end, and -1 then ends both this loop and every later call.
                symbolBuildSpecId = symbolEnumerator.MoveNext() ? (long) symbolEnumerator.Current[0] : -1;
            }

            return symbolTable;
        }
        #endregion
    }
}
