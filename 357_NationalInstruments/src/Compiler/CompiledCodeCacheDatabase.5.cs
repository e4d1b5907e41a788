/*
 * Persists and reloads compile-cache records in a relational store: build specs, compile and
 * semantic cache entries with their dependency rows, semantic validity flags, and class hierarchy
 * and dynamic API records. Save methods first call SaveBuildSpec to get the build spec's row id,
 * then insert the entry row, then insert each dependency row together with an intersection row
 * that links it to the entry. Deletes run the other way round: they remove intersection rows
 * first, then sweep dependency or signature rows that no intersection table still references, and
 * remove the entry row last. LoadEntireBuildSpecHierarchy reads one joined result ordered by
 * hierarchy id and groups consecutive rows into nested dictionaries. Class id lookups share two
 * in-memory maps guarded by _classSpecAndQNameIdLock, which several helpers require to be held.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;

namespace NationalInstruments.Compiler
{
    /// <summary>This is a database of compiled code.</summary>
    internal sealed partial class CompiledCodeCacheDatabase : IDisposable
    {
        /// <summary>
        /// Advances a shared cursor of rows ordered by build spec id (column 0 is the id, column 1
        /// an encoded name) and collects the names belonging to currentBuildSpecId, so a caller
        /// walking build specs in ascending id order reads every spec's top-level models in one
        /// pass. topBuildSpecId holds the id of the row the enumerator currently sits on, or -1
        /// once it is exhausted, so the caller must position the enumerator on its first row before
        /// the first call. Returns null when no row matches. Example: rows (3,A),(5,B),(5,C),(7,D),
        /// current 5, top 3: row 3 is skipped, B and C are collected, and top is left at 7.
        /// </summary>
        static IEnumerable<ExtendedQualifiedName> TryGetBuildSpecTopLevelSourceModels(long currentBuildSpecId, ref long topBuildSpecId, ref IEnumerator<object[]> topEnumerator)
        {
            // The list is allocated only when a second name turns up; a single match is returned
            // as a one-element enumerable with no list behind it.
            List<ExtendedQualifiedName> extendedQualifiedNames = null;
            IEnumerable<ExtendedQualifiedName> topLevelSourceModels = null;

            // Stops once the cursor passes the requested id or runs out; rows with smaller ids
            // belong to specs the caller skipped and are discarded as the cursor moves over them.
            while (topBuildSpecId <= currentBuildSpecId && topBuildSpecId != -1)
            {
                if (currentBuildSpecId == topBuildSpecId)
                {
                    var topLevelSourceModel = ExtendedQualifiedName.FromEncodedString(ConvertToString(topEnumerator.Current[1]));

                    if (topLevelSourceModels == null)
                    {
                        topLevelSourceModels = topLevelSourceModel.ToEnumerable();
                    }
                    else
                    {
                        if (extendedQualifiedNames == null)
                        {
                            extendedQualifiedNames = new List<ExtendedQualifiedName>();
                            // Copies the first name into the new list so the result keeps every
                            // match in cursor order.
                            extendedQualifiedNames.Add(topLevelSourceModels.First());
                            topLevelSourceModels = extendedQualifiedNames;
                        }

                        extendedQualifiedNames.Add(topLevelSourceModel);
                    }
                }

                // The cursor moves after the row is handled, so when the loop exits the enumerator
                // already sits on the first row of the next build spec, which the following call
                // reads without advancing first.
                topBuildSpecId = topEnumerator.MoveNext() ? (long)topEnumerator.Current[0] : -1;
            }

            return topLevelSourceModels;
        }

        /// <summary>
        /// Loads the entire hierarchy.
        /// </summary>
        internal Dictionary<QualifiedName, Dictionary<SpecAndQName, AllDependencies>> LoadEntireBuildSpecHierarchy()
        {
            // Keyed first by the plain qualified name and then by build spec plus extended name,
            // so one name can map to several hierarchies stored under different build specs.
            var entireBuildSpecHierarchy = new Dictionary<QualifiedName, Dictionary<SpecAndQName, AllDependencies>>();

            try
            {
                // Starts at 0, so a first row with any other hierarchy id opens a new group;
                // allDependencies stays null until a group passes the token and build spec checks.
                long currentBuildSpecId = 0;
                AllDependencies allDependencies = null;

                // The columns come back as indexes 0 through 9: hierarchy id, hierarchy name,
                // hierarchy build spec id, modification token, dependency type, compile phase,
                // dependency name, dependency build spec id and status (both produced by the
                // single combined entry), and source URI. Ordering by hierarchy id makes all rows
                // of one hierarchy arrive consecutively, which the grouping below relies on.
                var selectOptions = SelectOptions.Create(
                    new[] {
                        String.Format("{0}.{1}", BuildSpecHierarchyTableName, TableId(BuildSpecHierarchyTableName)),
                        String.Format("{0}.ExtendedQualifiedName", BuildSpecHierarchyTableName),
                        String.Format("{0}.{1}", BuildSpecHierarchyTableName, TableId(BuildSpecTableName)),
                        "ModificationToken",
                        "DependencyType",
                        "CompilePhase",
                        String.Format("{0}.ExtendedQualifiedName", AllDependenciesTableName),
                        String.Format("{0}.{1}, {2}.Status", AllDependenciesTableName, TableId(BuildSpecTableName),  AllDependenciesTableName),
                        "SourceFileUri",
                    },
                    String.Format("{0}.{1}", BuildSpecHierarchyTableName, TableId(BuildSpecHierarchyTableName)));

                // ToArray reads the whole result into memory before any row is processed.
                var entireQuery = SelectFromIntersection(BuildSpecHierarchyTableName, AllDependenciesTableName, selectOptions, true).ToArray();
                foreach (var dependencyDataRow in entireQuery)
                {
                    if (dependencyDataRow == null) // this means we reached the end!
                        return entireBuildSpecHierarchy;

                    // A change in this id marks the first row of a new hierarchy, because the
                    // query is ordered by it.
                    var dataBuildSpecHierarchyId = (long)dependencyDataRow[0];

                    if (currentBuildSpecId != dataBuildSpecHierarchyId)
                    {
                        // Cleared before the checks so that, if the token check or build spec load
                        // rejects this hierarchy, its remaining rows fail the allDependencies !=
                        // null test below instead of being added to the previous group.
                        allDependencies = null;
                        currentBuildSpecId = dataBuildSpecHierarchyId;

                        var qualifiedName = ExtendedQualifiedName.FromEncodedString(ConvertToString(dependencyDataRow[1]));
                        var modificationToken = (string)dependencyDataRow[3];
                        var sourceUri = (string)(dependencyDataRow[9]);
                        // A token or source URI that does not match drops the whole hierarchy; no
                        // group is created for it.
                        if (!CheckModificationToken(BuildSpecHierarchyTableName, qualifiedName, modificationToken, sourceUri))
                            continue; // Continue because each hierarchy might be associated with a different build spec

                        // Column 2 is the hierarchy's build spec id; a null result also drops the
                        // group, with its rows skipped as above.
                        var buildSpec = LoadBuildSpec((long)dependencyDataRow[2]);
                        if (buildSpec == null)
                        {
                            continue;
                        }

                        allDependencies = new AllDependencies();
                        Dictionary<SpecAndQName, AllDependencies> allDependenciesForName;

                        // Hierarchies that share a plain name share one inner dictionary, created
                        // on first sight.
                        if (!entireBuildSpecHierarchy.TryGetValue(qualifiedName.Name, out allDependenciesForName))
                        {
                            allDependenciesForName = new Dictionary<SpecAndQName, AllDependencies>();
                            entireBuildSpecHierarchy[qualifiedName.Name] = allDependenciesForName;
                        }

                        var specAndQName = new SpecAndQName(buildSpec, qualifiedName);
                        // Indexer assignment means a later hierarchy with an equal SpecAndQName
                        // replaces the earlier one instead of throwing.
                        allDependenciesForName[specAndQName] = allDependencies;
                    }

                    // This if deals with code dependencies that have no properly defined dependency type, 
                    //   i.e. code dependencies that have no corresponding code nor semantic cache entries or no path to these cache entries.
                    if (!(dependencyDataRow[4] is DBNull) && allDependencies != null)
                    {
                        // Column 4 holds either a DependencyType or a DependencyCategory value;
                        // the branches below choose by testing whether the integer is defined in
                        // each enum, DependencyType first, so a value defined in both is treated
                        // as a DependencyType.
                        var dependencyType = Convert.ToInt32(dependencyDataRow[4], CultureInfo.InvariantCulture);
                        var compilePhase = (CompilePhase)Convert.ToInt32(dependencyDataRow[5], CultureInfo.InvariantCulture);
                        var dependencyQualifiedName = ExtendedQualifiedName.FromEncodedString(ConvertToString(dependencyDataRow[6]));
                        // Each dependency row loads its own build spec from column 7, separately
                        // from the hierarchy's build spec loaded from column 2.
                        var dependencyBuildSpec = LoadBuildSpec((long)dependencyDataRow[7]);
                        var dependencyStatus = (DependencyStatus)Convert.ToInt32(dependencyDataRow[8], CultureInfo.InvariantCulture);

                        var dependency = new SpecAndQNameWithDependencyStatus(new SpecAndQName(dependencyBuildSpec, dependencyQualifiedName), dependencyStatus);

                        if (Enum.IsDefined(typeof(DependencyType), dependencyType))
                        {
                            var dependencyTypeEnum = (DependencyType)dependencyType;
                            allDependencies[dependencyTypeEnum].Add(compilePhase, dependency);
                        }
                        else if (Enum.IsDefined(typeof(DependencyCategory), dependencyType))
                        {
                            var dependencyCategory = (DependencyCategory)dependencyType;
                            // Among categories, only Linking is accepted; any other defined
                            // category throws, and the catch block below then handles the
                            // exception.
                            Verifier.Verify(dependencyCategory == DependencyCategory.Linking, ExceptionGenerator.ArgumentOutOfRange, "dependencyCategory");
                            allDependencies[dependencyCategory].Add(compilePhase, dependency);
                        }
                        else
                        {
                            // An integer defined in neither enum throws as well, which also sends
                            // the load through the catch block.
                            ExceptionGenerator.ThrowArgumentOutOfRange("dependencyCategory", "Unknown dependency type!");
                        }
                    }
                }
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                // If there is a corrupt database file we need to delete it.
                CompileHelper.LogException(ex, "Exception on compiled code database load");
                // Recreation runs before the rethrow, so the caller still receives the original
                // exception after the database file has been handled.
                RecreateDatabaseFile(ex, "LoadEntireBuildSpecHierarchy");
                throw;
            }

            // Reached when the rows run out without a null row having been met.
            return entireBuildSpecHierarchy;
        }

        /// <summary>
        /// Inserts or finds the build spec row keyed by its hash code and encoded names, and
        /// returns its id; a zero id throws. Symbols and top-level models, each with a link row,
        /// are written only when the id is not yet in _loadedBuildSpecs, after which the spec is
        /// cached under that id. AddCachedTargetCompiler runs on every call, before the insert.
        /// </summary>
        internal long SaveBuildSpec(BuildSpec buildSpec)
        {
            // The stored hash is the build spec's own GetHashCode, so two specs that are equal by
            // that hash and the names below map to the same row.
            var buildSpecHashCodeInfo = GetPair("BuildSpecHashCode", buildSpec.GetHashCode());
            var BuildSpecSourceInfo = GetPair("BuildSpecSourceName", buildSpec.BuildSpecSourceName.ToEncodedString());
            var outputNameInfo = GetPair("OutputName", buildSpec.OutputName.ToEncodedString());
            var componentTypeIdentifierInfo = GetPair("ComponentTypeIdentifier", buildSpec.ComponentTypeIdentifier);
            var targetCompilerNameInfo = GetPair("TargetCompiler", buildSpec.TargetCompiler.TargetName.ToEncodedString());

            AddCachedTargetCompiler(buildSpec.TargetCompiler.TargetName, buildSpec.TargetCompiler);

            var pairs = new[] {
                    buildSpecHashCodeInfo,
                    BuildSpecSourceInfo,
                    outputNameInfo,
                    componentTypeIdentifierInfo,
                    targetCompilerNameInfo,
                };
            // use ignore because we could try save the same build spec if there are no code dependencies
            // (no one saved this code build spec yet)
            long buildSpecId = InsertAndGetId(BuildSpecTableName, pairs, InsertionConflictResolution.Ignore);
            // Zero is the value InsertAndGetId yields when it produced no row id, and the code
            // treats it as a failed write.
            if (buildSpecId == 0)
                throw new InvalidOperationException("Failed to write the buildspec to the presumably corrupt database.");
            // The in-memory cache decides whether symbol and model rows are written, so they are
            // skipped for any id already recorded in _loadedBuildSpecs.
            if (_loadedBuildSpecs.ContainsKey(buildSpecId))
            {
                // Already have the rest of the build specs data, return
                return buildSpecId;
            }

            foreach (Symbol symbol in buildSpec.CompilerSymbols)
            {
                long symbolId = SaveSymbol(symbol);
                SaveBuildSpecAndSymbolRelationship(buildSpecId, symbolId);
            }

            foreach (ExtendedQualifiedName extendedQualifiedName in buildSpec.TopLevelSourceModels)
            {
                long sourceId = SaveTopLevelSourceModel(extendedQualifiedName);
                SaveBuildSpecAndTopLevelSourceModelRelationship(buildSpecId, sourceId);
            }

            // The spec is recorded only after its symbols and models are saved, so an exception
            // part way through leaves the id uncached and a later call writes them again.
            _loadedBuildSpecs[buildSpecId] = buildSpec;
            return buildSpecId;
        }

        /// <summary>
        /// Uses the instance's default modification token function.
        /// </summary>
        internal long SaveCompileCacheEntry(SpecAndQName specAndQName, CompileCacheEntry compileCacheEntry, CompileSignature compileSignature, IBuiltPackage builtPackage)
        {
            return SaveCompileCacheEntry(specAndQName, compileCacheEntry, compileSignature, builtPackage, _getModificationToken);
        }

        /// <summary>
        /// Replaces any stored entry for the same build spec and name: it deletes first, then saves
        /// the build spec, inserts the entry row and writes one row per dependency of each of the
        /// four kinds, each linked to the new entry id. The token function returns a time and
        /// outputs the source URI, which is stored as an empty string when it is null.
        /// </summary>
        internal long SaveCompileCacheEntry(SpecAndQName specAndQName, CompileCacheEntry compileCacheEntry, CompileSignature compileSignature, IBuiltPackage builtPackage, GetModificationTokenFunction getModificationTokenFunc)
        {
            DeleteCompileCacheEntry(specAndQName);

            var buildSpecId = SaveBuildSpec(specAndQName.BuildSpec);
            var specAndQNameInfo = GetPair("ExtendedQualifiedName", specAndQName.QualifiedName.ToEncodedString());
            var buildSpecHierarchyIdInfo = GetPair(String.Format("{0}", TableId(BuildSpecTableName)), buildSpecId);
            var compileStateInfo = GetPair("CompileState", compileCacheEntry.CompileState);
            Uri uri = null;
            // ToFileTime stores the token as a Windows file time, a count of 100-nanosecond
            // intervals since 1601 UTC, so tokens compare as plain integers.
            var modificationTokenInfo = GetPair("ModificationToken", getModificationTokenFunc(specAndQName.QualifiedName.Name, out uri).ToFileTime());
            var sourceUriInfo = GetPair("SourceFileUri", uri != null ? uri.ToString() : String.Empty);
            // A null package or signature stores a null column instead of serialized bytes.
            var builtPackageInfo = GetPair("BuiltPackage", builtPackage == null ? null : SerializeObjectToByteArray(builtPackage));
            var semanticCacheInfo = GetPair("CompileSignature", compileSignature == null ? null : SerializeObjectToByteArray(compileSignature));

            var pairs = new[] { specAndQNameInfo, buildSpecHierarchyIdInfo, compileStateInfo, builtPackageInfo, semanticCacheInfo, modificationTokenInfo, sourceUriInfo };
            var cacheEntryId = InsertAndGetId(CacheEntryTableName, pairs);

            foreach (CodeDependency codeDependency in compileCacheEntry.CodeDependencies)
            {
                // Each code dependency is saved with a token from the same function, so the entry
                // and its code dependencies are stamped by one source.
                SaveCompileCacheEntryAndDependencyRelationship(DependencyType.Code, cacheEntryId, SaveCodeDependency(codeDependency, getModificationTokenFunc));
            }

            foreach (RunnableExistenceDependencyEntry existenceDependencyEntry in compileCacheEntry.RunnableExistenceDependencies)
            {
                // Each dependency kind is linked under its own DependencyType value, which is how
                // the load path later tells the kinds apart.
                SaveCompileCacheEntryAndDependencyRelationship(DependencyType.RunnableExistence, cacheEntryId, SaveRunnableExistenceDependency(existenceDependencyEntry));
            }

            foreach (ExistenceDependency existenceDependency in compileCacheEntry.ExistenceDependencies)
            {
                SaveCompileCacheEntryAndDependencyRelationship(DependencyType.Existence, cacheEntryId, SaveExistenceDependency(existenceDependency));
            }

            foreach (SignatureDependencyEntry signatureDependencyEntry in compileCacheEntry.SignatureDependencies)
            {
                SaveCompileCacheEntryAndDependencyRelationship(DependencyType.Signature, cacheEntryId, SaveSignatureDependency(signatureDependencyEntry));
            }

            // The returned id is that of the new entry row, created after the old one was deleted.
            return cacheEntryId;
        }

        internal void SaveIsSemanticallyValid(SpecAndQName specAndQName, bool isValid)
        {
            // Uses the instance's default modification token function.
            SaveIsSemanticallyValid(specAndQName, isValid, _getModificationToken);
        }

        /// <summary>
        /// Replaces the validity row for one build spec and name: it deletes any row matching the
        /// name and build spec id, then inserts IsValid as 1 or 0 with the current token and source
        /// URI.
        /// </summary>
        internal void SaveIsSemanticallyValid(SpecAndQName specAndQName, bool isValid, GetModificationTokenFunction getModificationTokenFunc)
        {
            var specAndQNameInfo = GetPair("ExtendedQualifiedName", specAndQName.QualifiedName.ToEncodedString());
            // SaveBuildSpec is used rather than a lookup so the build spec row exists and its id
            // is available even if nothing else has saved it yet.
            var buildSpecId = SaveBuildSpec(specAndQName.BuildSpec);
            var buildSpecHierarchyIdInfo = GetPair(String.Format("{0}", TableId(BuildSpecTableName)), buildSpecId);
            Uri uri = null;
            QualifiedName name = specAndQName.QualifiedName.Name;
            var modificationTokenInfo = GetPair("ModificationToken", getModificationTokenFunc(name, out uri).ToFileTime());
            var sourceUriInfo = GetPair("SourceFileUri", uri != null ? uri.ToString() : String.Empty);
            var isValidInfo = GetPair("IsValid", isValid ? 1 : 0);

            // Deleting first makes the insert below act as a replacement, since its Ignore
            // resolution would otherwise keep an older row.
            Delete(IsSemanticallyValidTableName, new[] {specAndQNameInfo, buildSpecHierarchyIdInfo});

            var pairs = new[] { specAndQNameInfo, buildSpecHierarchyIdInfo, isValidInfo, modificationTokenInfo, sourceUriInfo };
            Insert(IsSemanticallyValidTableName, pairs, InsertionConflictResolution.Ignore);
        }

        internal long SaveSemanticCacheEntry(SpecAndQName specAndQName, SemanticCacheEntry semanticCacheEntry)
        {
            return SaveSemanticCacheEntry(specAndQName, semanticCacheEntry, _getModificationToken);
        }

        /// <summary>
        /// Deletes any stored entry first, then writes the entry row, then its signatures,
        /// signature dependencies, code dependencies and runnable existence dependencies. The entry
        /// row must come first because every later step links its rows to the returned id.
        /// </summary>
        internal long SaveSemanticCacheEntry(SpecAndQName specAndQName, SemanticCacheEntry semanticCacheEntry, GetModificationTokenFunction getModificationTokenFunc)
        {
            DeleteSemanticCacheEntry(specAndQName);

            var cacheEntryId = SaveSemanticCacheEntryTableEntry(specAndQName, getModificationTokenFunc);
            SaveSemanticCacheEntrySignatures(semanticCacheEntry, cacheEntryId);
            SaveSemanticCacheEntrySignatureDependencies(semanticCacheEntry, cacheEntryId);
            SaveSemanticCacheEntryCodeDependencies(semanticCacheEntry, cacheEntryId, getModificationTokenFunc);
            SaveSemanticCacheEntryRunnableExistenceDependencies(semanticCacheEntry, cacheEntryId);

            return cacheEntryId;
        }

        /// <summary>
        /// Saves each signature and links it to the entry; a signature that already exists gets
        /// only a new link row.
        /// </summary>
        void SaveSemanticCacheEntrySignatures(SemanticCacheEntry semanticCacheEntry, long cacheEntryId)
        {
            foreach (ValriTor valritor in semanticCacheEntry.Signatures)
            {
                SaveSemanticCacheEntryAndSignatureRelationsip(cacheEntryId, SaveSemanticSignature(valritor));
            }
        }

        /// <summary>
        /// Each pair's key is the build spec and name depended on, and its value is the signature
        /// recorded for that dependency.
        /// </summary>
        void SaveSemanticCacheEntrySignatureDependencies(SemanticCacheEntry semanticCacheEntry, long cacheEntryId)
        {
            foreach (var dependency in semanticCacheEntry.SignatureDependencies)
            {
                var specAndQName = dependency.Key;
                var valritor = dependency.Value;
                SaveSemanticCacheEntryAndSignatureDependencyRelationship(cacheEntryId, SaveSemanticSignatureDependency(specAndQName, valritor));
            }
        }

        /// <summary>
        /// Each code dependency is saved with the caller's token function and then linked to the
        /// entry id.
        /// </summary>
        void SaveSemanticCacheEntryCodeDependencies(SemanticCacheEntry semanticCacheEntry, long cacheEntryId, GetModificationTokenFunction getModificationTokenFunc)
        {
            foreach (var codedependency in semanticCacheEntry.CodeDependencies)
            {
                var codeDependencyID = SaveCodeDependency(codedependency, getModificationTokenFunc);
                SaveSemanticCacheEntryAndCodeDependencyRelationship(cacheEntryId, codeDependencyID);
            }
        }

        /// <summary>
        /// Saves each runnable existence dependency and links it to the entry id.
        /// </summary>
        void SaveSemanticCacheEntryRunnableExistenceDependencies(SemanticCacheEntry semanticCacheEntry, long cacheEntryId)
        {
            foreach (var existenceDep in semanticCacheEntry.RunnableExistenceDependencies)
            {
                var existenceDepId = SaveSemanticRunnableExistenceDependency(existenceDep);
                SaveSemanticCacheEntryAndRunnableExistenceDependencyRelationship(cacheEntryId, existenceDepId);
            }
        }

        /// <summary>
        /// Looks up the build spec id and then the entry id, and returns quietly when either is 0,
        /// meaning nothing is stored. For each kind it removes link rows and then unreferenced
        /// rows, and deletes the entry row last, after everything that refers to its id.
        /// </summary>
        internal void DeleteSemanticCacheEntry(SpecAndQName specAndQName)
        {
            var buildSpecId = GetBuildSpecId(specAndQName.BuildSpec);
            if (buildSpecId == 0)
                return;

            var cacheEntryId = GetSemanticCacheEntryId(specAndQName.QualifiedName, buildSpecId);
            if (cacheEntryId == 0)
                return;

            DeleteSemanticSignatures(cacheEntryId);
            DeleteSemanticSignatureDependencies(cacheEntryId);
            DeleteSemanticCacheEntryCodeDependencies(cacheEntryId);
            DeleteSemanticCacheEntryRunnableExistenceDependencies(cacheEntryId);
            Delete(SemanticCacheEntryTableName, cacheEntryId);
        }

        /// <summary>
        /// Passes the build spec id from GetBuildSpecId straight on, so an unknown build spec is
        /// looked up with whatever id that returns.
        /// </summary>
        internal long GetSemanticCacheEntryId(SpecAndQName specAndQName)
        {
            return GetSemanticCacheEntryId(specAndQName.QualifiedName, GetBuildSpecId(specAndQName.BuildSpec));
        }

        /// <summary>
        /// Selects the entry id by encoded name and build spec id; callers treat 0 as no entry
        /// found.
        /// </summary>
        long GetSemanticCacheEntryId(ExtendedQualifiedName extendedQualifiedName, long buildSpecId)
        {
            var qualifiedNameInfo = GetPair("ExtendedQualifiedName", extendedQualifiedName.ToEncodedString());
            var buildSpecIdInfo = GetPair(TableId(BuildSpecTableName), buildSpecId);
            var pairs = new[] { qualifiedNameInfo, buildSpecIdInfo };
            var semanticCacheEntryId = SelectId(SemanticCacheEntryTableName, pairs);

            return semanticCacheEntryId;
        }

        void DeleteSemanticSignatures(long cacheEntryId)
        {
            // Remove any associations with signatures and this cacheEntryId
            //  we do not know what table this cacheEntryId comes from so we do not check that there are no
            //  relationships with the cacheEntryI before deleting
            var compileCacheEntryKeyPair = GetPair(String.Format("{0}", TableId(SemanticCacheEntryTableName)), cacheEntryId);
            Delete(SemanticCacheEntrySignatureIntersectionTableName, compileCacheEntryKeyPair.ToEnumerable());

            // Remove any signatures that have no associations with any semantic cache entries
            DeleteSemanticSignaturesNotFoundInForeignTables();
        }

        /// <summary>
        /// Deletes signature rows whose id appears in neither the entry-signature link table nor
        /// the signature dependency table, because a signature can be referenced from either place
        /// and must stay while any reference remains.
        /// </summary>
        void DeleteSemanticSignaturesNotFoundInForeignTables()
        {
            var foreignTables = new TableNameAndColumn[] {
                new TableNameAndColumn(SemanticCacheEntrySignatureIntersectionTableName, TableId(SemanticSignatureTableName)),
                new TableNameAndColumn(SemanticSignatureDependencyTableName, TableId(SemanticSignatureTableName))
            };
            DeleteNotFoundInForeignTable(SemanticSignatureTableName, TableId(SemanticSignatureTableName), foreignTables);
        }

        /// <summary>
        /// The order matters: link rows go first so that dependency rows become unreferenced, and
        /// dependency rows go before the signature sweep so that signatures they alone referenced
        /// are swept too.
        /// </summary>
        void DeleteSemanticSignatureDependencies(long cacheEntryId)
        {
            // Remove any associations with dependencies and this cacheEntryId
            //  we do not know what table this cacheEntryId comes from so we do not check that there are no
            //  relationships with the cacheEntryI before deleting
            var compileCacheEntryKeyPair = GetPair(String.Format("{0}", TableId(SemanticCacheEntryTableName)), cacheEntryId);
            Delete(SemanticCacheEntrySignatureDependencyIntersectionTableName, compileCacheEntryKeyPair.ToEnumerable());

            // Remove any dependencies that have no associations with any semantic cache entries
            DeleteSemanticSignatureDependenciesNotFoundInForeignTables();

            // removing the dependencies might have removed all references to some signatures so we should delete them
            // When we delete the signature dependency table entries we are possibly creating signatures without relations
            DeleteSemanticSignaturesNotFoundInForeignTables();
        }

        /// <summary>
        /// Removes this entry's link rows, then deletes runnable existence dependency rows that the
        /// link table no longer references, so rows shared with other entries survive.
        /// </summary>
        void DeleteSemanticCacheEntryRunnableExistenceDependencies(long cacheEntryId)
        {
            var cacheEntrySemanticRunnableExistenceDependencyKey = GetPair(String.Format("{0}", TableId(SemanticCacheEntryTableName)), cacheEntryId);
            var runnableExistenceDependencyTableName = SemanticRunnableExistenceDependencyTableName; // to enforce correct order of evaluation
            var intersectionTableName = SemanticRunnableExistenceDependencyIntersectionTableName;
            Delete(intersectionTableName, new[] { cacheEntrySemanticRunnableExistenceDependencyKey });
            DeleteNotFoundInForeignTable(runnableExistenceDependencyTableName, TableId(runnableExistenceDependencyTableName), intersectionTableName);
        }

        /// <summary>
        /// Signature dependency rows are referenced only from the entry link table, so that single
        /// table decides which rows are orphaned.
        /// </summary>
        void DeleteSemanticSignatureDependenciesNotFoundInForeignTables()
        {
            var foreignTables = new TableNameAndColumn[] {
                new TableNameAndColumn(SemanticCacheEntrySignatureDependencyIntersectionTableName, TableId(SemanticSignatureDependencyTableName))
            };
            DeleteNotFoundInForeignTable(SemanticSignatureDependencyTableName, TableId(SemanticSignatureDependencyTableName), foreignTables);
        }

        /// <summary>
        /// Inserts only the entry row with name, build spec id, token and source URI, and returns
        /// its id for the dependency saves that follow.
        /// </summary>
        long SaveSemanticCacheEntryTableEntry(SpecAndQName specAndQName, GetModificationTokenFunction getModificationTokenFunc)
        {
            var specAndQNameInfo = GetPair("ExtendedQualifiedName", specAndQName.QualifiedName.ToEncodedString());
            var buildSpecId = SaveBuildSpec(specAndQName.BuildSpec);
            var buildSpecHierarchyIdInfo = GetPair(String.Format("{0}", TableId(BuildSpecTableName)), buildSpecId);
            Uri uri = null;
            QualifiedName name = specAndQName.QualifiedName.Name;
            var modificationTokenInfo = GetPair("ModificationToken", getModificationTokenFunc(name, out uri).ToFileTime());
            var sourceUriInfo = GetPair("SourceFileUri", uri != null ? uri.ToString() : String.Empty);

            var pairs = new[] { specAndQNameInfo, buildSpecHierarchyIdInfo, modificationTokenInfo, sourceUriInfo };
            var semanticCacheEntryId = InsertAndGetId(SemanticCacheEntryTableName, pairs);

            return semanticCacheEntryId;
        }

        /// <summary>
        /// Link rows whose pair already exists are ignored, so saving the same link twice leaves
        /// one row.
        /// </summary>
        void SaveSemanticCacheEntryAndSignatureRelationsip(long cacheEntryId, long signatureId)
        {
            // reversing the order of the cacheEntryId and signatureId in map created and read
            // is probably going to bite me
            var cacheEntryIdInfo = GetPair(TableId(SemanticCacheEntryTableName), cacheEntryId);
            var signatureIdInfo = GetPair(TableId(SemanticSignatureTableName), signatureId);
            var pairs = new[] { cacheEntryIdInfo, signatureIdInfo };
            Insert(SemanticCacheEntrySignatureIntersectionTableName, pairs, InsertionConflictResolution.Ignore);
        }

        /// <summary>
        /// Serializes the signature through the helper, stores the helper's XML form as bytes
        /// together with its type id, and ignores a duplicate insert. The returned id is then
        /// selected by the type id column, so it is found whether or not this call inserted the
        /// row.
        /// </summary>
        long SaveSemanticSignature(ValriTor signature)
        {
            var serializationInformation = CompileCacheSolvaNiaerializationHelpers.GetSerializationInformationForSingleType(signature, _projectInfo.Project.Host);
            var signatureTypeSerialization = SerializeObjectToByteArray(serializationInformation.SolvaNiaSerializedAsXml);
            var signatureInfo = GetPair("SemanticSignatureXmlBinary", signatureTypeSerialization);
            var signatureTypeId = GetPair("SemanticSignatureTypeId", serializationInformation.TypeId);
            var pairs = new[] { signatureInfo, signatureTypeId };

            // Ignore the insertion of the signature if there is already a duplicate one
            Insert(SemanticSignatureTableName, pairs, InsertionConflictResolution.Ignore);
            return SelectId(SemanticSignatureTableName, new[] { signatureTypeId });
        }

        /// <summary>
        /// Link rows whose pair already exists are ignored.
        /// </summary>
        void SaveSemanticCacheEntryAndSignatureDependencyRelationship(long cacheEntryId, long dependencyId)
        {
            // reversing the order of the cacheEntryId and this signatureId in map created and read
            // is probably going to bite me
            var cacheEntryIdInfo = GetPair(TableId(SemanticCacheEntryTableName), cacheEntryId);
            var signatureDependencyIdInfo = GetPair(TableId(SemanticSignatureDependencyTableName), dependencyId);
            var pairs = new[] { cacheEntryIdInfo, signatureDependencyIdInfo };
            Insert(SemanticCacheEntrySignatureDependencyIntersectionTableName, pairs, InsertionConflictResolution.Ignore);
        }

        /// <summary>
        /// The build spec and the signature are saved first because their ids go into this row; the
        /// row itself is inserted with Ignore on conflict.
        /// </summary>
        long SaveSemanticSignatureDependency(SpecAndQName dependencySpecAndQName, ValriTor dependencySignature)
        {
            // get all the keys in this this new row
            var specAndQNameInfo = GetPair("ExtendedQualifiedName", dependencySpecAndQName.QualifiedName.ToEncodedString());
            var buildSpecIdInfo = GetPair(TableId(BuildSpecTableName), SaveBuildSpec(dependencySpecAndQName.BuildSpec));
            var signatureIdInfo = GetPair(TableId(SemanticSignatureTableName), SaveSemanticSignature(dependencySignature));
            var pairs = new[] { specAndQNameInfo, buildSpecIdInfo, signatureIdInfo };

            var signatureDependencyId = InsertAndGetId(SemanticSignatureDependencyTableName, pairs, InsertionConflictResolution.Ignore);
            return signatureDependencyId;
        }

        /// <summary>
        /// The build spec is saved first so its id can go into the row; the insert ignores
        /// conflicts.
        /// </summary>
        long SaveSemanticRunnableExistenceDependency(SpecAndQName dependency)
        {
            // get all the keys in this this new row
            var specAndQNameInfo = GetPair("ExtendedQualifiedName", dependency.QualifiedName.ToEncodedString());
            var buildSpecInfo = GetPair(TableId(BuildSpecTableName), SaveBuildSpec(dependency.BuildSpec));
            var pairs = new[] { specAndQNameInfo, buildSpecInfo };

            var existenceDependenciesId = InsertAndGetId(SemanticRunnableExistenceDependencyTableName, pairs, InsertionConflictResolution.Ignore);
            return existenceDependenciesId;
        }

        /// <summary>
        /// Records the pair in both directions under the lock; throws when the SpecAndQName is
        /// already mapped to a different id, while re-adding the same pair changes nothing. Monitor
        /// locks are reentrant, so callers that already hold the lock can call this.
        /// </summary>
        void AddClassSpecAndQNameToIdMapping(SpecAndQName classSpecAndQName, long classId)
        {
            lock (_classSpecAndQNameIdLock)
            {
                if (_classSpecAndQNameToId.ContainsKey(classSpecAndQName) && _classSpecAndQNameToId[classSpecAndQName] != classId)
                {
                    throw new ArgumentException(String.Format("A duplicate Class SpecAndQName entry was made to the {0} table", ClassHierarchyInformationTableName));
                }

                _classSpecAndQNameToId[classSpecAndQName] = classId;
                _classIdToSpecAndQName[classId] = classSpecAndQName;
            }
        }

        /// <summary>
        /// Reads the id-to-name map under the same lock as the writers.
        /// </summary>
        bool TryGetClassSpecAndQNameForClassId(long classId, out SpecAndQName classSpecAndQName)
        {
            lock (_classSpecAndQNameIdLock)
            {
                return _classIdToSpecAndQName.TryGetValue(classId, out classSpecAndQName);
            }
        }

        /// <summary>
        /// Reads the name-to-id map under the same lock as the writers.
        /// </summary>
        bool TryGetClassIdForClassSpecAndQName(SpecAndQName classSpecAndQName, out long classId)
        {
            lock (_classSpecAndQNameIdLock)
            {
                return _classSpecAndQNameToId.TryGetValue(classSpecAndQName, out classId);
            }
        }

        /// <summary>
        /// Holding the lock across both calls keeps a class's hierarchy and dynamic API writes
        /// together relative to other threads that use the same lock.
        /// </summary>
        internal void SaveClassInformation(SpecAndQName classSpecAndQName, SpecAndQName parentSpecAndQName, IEnumerable<SpecAndQName> allDynamicApi)
        {
            lock (_classSpecAndQNameIdLock)
            {
                SaveClassHierarchyInformation(classSpecAndQName, parentSpecAndQName);
                SaveClassDynamicApiInformation(classSpecAndQName, allDynamicApi);
            }
        }

        /// <summary>
        /// Writes the class row with its parent's class id, creating a parentless row for the
        /// parent when it has no id yet; a class that already has an id is updated in place, and a
        /// new one is inserted and mapped. The lock is reentrant, which lets
        /// GetOrCreateClassIdForSpecAndQName call back into this method.
        /// </summary>
        internal void SaveClassHierarchyInformation(SpecAndQName classSpecAndQName, SpecAndQName parentSpecAndQName)
        {
            lock (_classSpecAndQNameIdLock)
            {
                var classSpecAndQNameInfo = GetPair("ClassExtendedQualifiedName", classSpecAndQName.QualifiedName.ToEncodedString());
                var specAndQNameInfo = GetPair("ClassBuildSpecId", SaveBuildSpec(classSpecAndQName.BuildSpec));
                // An Empty parent gives a null ParentClassId. Example: saving B with unknown
                // parent A first saves A with an Empty parent, records A's id, and then stores
                // that id in B's row.
                var parentClassIdInfo = GetPair("ParentClassId", GetOrCreateClassIdForSpecAndQName(parentSpecAndQName));
                var pairs = new[] { classSpecAndQNameInfo, specAndQNameInfo, parentClassIdInfo };

                long classId;
                if (TryGetClassIdForClassSpecAndQName(classSpecAndQName, out classId))
                {
                    Update(ClassHierarchyInformationTableName, (int)classId, pairs);
                }
                else
                {
                    // A new class gets its id from the insert, and the id is cached in both maps
                    // so later saves take the update branch.
                    classId = InsertAndGetId(ClassHierarchyInformationTableName, pairs, InsertionConflictResolution.Replace);
                    AddClassSpecAndQNameToIdMapping(classSpecAndQName, classId);
                }
            }
        }

        /// <summary>
        /// Must be called with _classSpecAndQNameIdLock held, which VerifyLockHeld enforces.
        /// Returns null for Empty, the cached id when one exists, and otherwise saves a row with no
        /// parent and returns the id recorded by that save.
        /// </summary>
        Nullable<long> GetOrCreateClassIdForSpecAndQName(SpecAndQName classSpecAndQName)
        {
            VerifyLockHeld(_classSpecAndQNameIdLock, "_classSpecAndQNameIdLock");

            if (classSpecAndQName == SpecAndQName.Empty)
            {
                return null;
            }

            long classId;
            if (!TryGetClassIdForClassSpecAndQName(classSpecAndQName, out classId))
            {
                SaveClassHierarchyInformation(classSpecAndQName, SpecAndQName.Empty);
                TryGetClassIdForClassSpecAndQName(classSpecAndQName, out classId);
            }

            return classId;
        }

        /// <summary>
        /// Monitor.IsEntered reports whether the current thread holds the lock, so this throws when
        /// the caller has not taken it.
        /// </summary>
        void VerifyLockHeld(Object lockObj, String lockName)
        {
            if (!Monitor.IsEntered(lockObj))
            {
                throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "This operation must be called while holding a {0} lock", lockName));
            }
        }

        /// <summary>
        /// Throws for an Empty class, makes sure the class has an id, and then inserts one row per
        /// dynamic API with its encoded name, its build spec id and the declaring class id,
        /// replacing rows on conflict.
        /// </summary>
        internal void SaveClassDynamicApiInformation(SpecAndQName classSpecAndQName, IEnumerable<SpecAndQName> dynamicApiList)
        {
            if (classSpecAndQName == SpecAndQName.Empty)
            {
                throw new ArgumentException("Class SpecAndQName cannot be default");
            }

            lock (_classSpecAndQNameIdLock)
            {
                var classIdInfo = GetPair("DeclaringClassId", GetOrCreateClassIdForSpecAndQName(classSpecAndQName));

                foreach (var dynamicApiSpecAndQName in dynamicApiList)
                {
                    var dynamicApiNameInfo = GetPair("DynamicApiExtendedQualifiedName", dynamicApiSpecAndQName.QualifiedName.ToEncodedString());
                    var dynamicApiBuildSpecInfo = GetPair("DynamicApiBuildSpecId", SaveBuildSpec(dynamicApiSpecAndQName.BuildSpec));

                    var pairs = new[] { dynamicApiNameInfo, dynamicApiBuildSpecInfo, classIdInfo };
                    Insert(DynamicApiInformationTableName, pairs, InsertionConflictResolution.Replace);
                }
            }
        }
    }
}
