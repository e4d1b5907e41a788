/*
 * Stores compile-cache metadata in SQLite tables and reads some of it back: dependency records,
 * symbols, top-level source models, build spec hierarchies and the intersection rows that link
 * them to cache entries and build specs. Each save method turns its values into column/value pairs
 * with GetPair, gets a build spec row id from SaveBuildSpec where a foreign key is needed, and
 * then calls Insert or InsertAndGetId. Deletes remove intersection rows first and then purge rows
 * that no intersection table still references, so shared rows survive. Several queries catch
 * exceptions, log them and recreate the database file. BuildWhereString turns column/value pairs
 * into a parameterized WHERE clause.
 */
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;

namespace NationalInstruments.Compiler
{
    internal sealed partial class CompiledCodeCacheDatabase : IDisposable
    {
        //! <summary>
        //! Removes a specific instance of a cached dynamic API
        //! </summary>
        internal void RemoveDynamicApiEntry(SpecAndQName dynamicApi)
        {
            // Runs under _classSpecAndQNameIdLock so the delete is serialized with other code that
            // takes the same lock object. A row is removed only when both its encoded qualified
            // name and its build spec id match.
            lock (_classSpecAndQNameIdLock)
            {
                var extendedQualifiedNamePair = GetPair("DynamicApiExtendedQualifiedName", ExtendedQualifiedNameHelper.ToEncodedString(dynamicApi.QualifiedName));
                var buildSpecIdPair = GetPair("DynamicApiBuildSpecId", GetBuildSpecId(dynamicApi.BuildSpec));
                Delete(DynamicApiInformationTableName, new[] { extendedQualifiedNamePair, buildSpecIdPair });
            }
        }

        /// <summary>
        /// Uses the instance's stored modification-token function. The overload below lets a caller
        /// supply a different one.
        /// </summary>
        internal long SaveCodeDependency(CodeDependency codeDependency)
        {
            // The field is copied to a local and passed on, so the overload below receives one
            // fixed delegate for the whole save.
            var getModificationTokenFunc = _getModificationToken;
            return SaveCodeDependency(codeDependency, getModificationTokenFunc);
        }

        /// <summary>
        /// Builds one CodeDependency row from the dependency's encoded name, its build spec id, a
        /// runtime-needed flag, its source modification time and its source file URI, and returns
        /// the row id from InsertAndGetId.
        /// </summary>
        internal long SaveCodeDependency(CodeDependency codeDependency, GetModificationTokenFunction getModificationTokenFunc)
        {
            Uri sourceFileUri = null;
            var extendedQualifiedNamePair = GetPair(ExtendedQualifiedNameColumn, ExtendedQualifiedNameHelper.ToEncodedString(codeDependency.Name));
            // SaveBuildSpec runs first and returns the build spec row id, which is stored as a
            // foreign key in the dependency row.
            var buildSpecIdPair = GetPair(TableId(BuildSpecTableName), SaveBuildSpec(codeDependency.BuildSpec));
            // The boolean is stored as the integer 1 or 0.
            var isDependencyNeededAtRuntimePair = GetPair(IsDependencyNeededAtRuntimeColumn, codeDependency.IsDependencyNeededAtRuntime ? 1 : 0);
            // The token function returns a DateTime and reports the source URI through its out
            // parameter. The time is stored as ToFileTime: a Windows file time in 100-nanosecond
            // ticks since 1601, which throws for earlier dates.
            var modificationTokenPair = GetPair(ModificationTokenColumn, getModificationTokenFunc(codeDependency.Name.Name, out sourceFileUri).ToFileTime());
            // When the token function gives no URI, an empty string is stored instead of NULL.
            var sourceFileUriPair = GetPair(SourceFileUriColumn, sourceFileUri != null ? sourceFileUri.ToString() : string.Empty);
            // Ignore is passed as the conflict resolution, so saving a dependency row that already
            // exists is handled by the database's ignore rule instead of inserting a second copy.
            return InsertAndGetId(
                    CodeDependencyTableName,
                    new[] { extendedQualifiedNamePair, buildSpecIdPair, isDependencyNeededAtRuntimePair, modificationTokenPair, sourceFileUriPair },
                    InsertionConflictResolution.Ignore);
        }

        /// <summary>
        /// Same pattern as SaveCodeDependency but with only the name and build spec id, so two
        /// existence dependencies with the same name and build spec produce the same column values.
        /// </summary>
        internal long SaveExistenceDependency(ExistenceDependency existenceDependency)
        {
            var extendedQualifiedNamePair = GetPair(ExtendedQualifiedNameColumn, ExtendedQualifiedNameHelper.ToEncodedString(existenceDependency.Name));
            var buildSpecIdPair = GetPair(TableId(BuildSpecTableName), SaveBuildSpec(existenceDependency.BuildSpec));
            return InsertAndGetId(
                    ExistenceDependencyTableName,
                    new[] { extendedQualifiedNamePair, buildSpecIdPair },
                    InsertionConflictResolution.Ignore);
        }

        /// <summary>
        /// Adds the dependency status to the name and build spec id, so the same name saved with a
        /// different status gives a different set of column values.
        /// </summary>
        internal long SaveRunnableExistenceDependency(RunnableExistenceDependencyEntry runnableExistenceDependency)
        {
            var extendedQualifiedNamePair = GetPair(ExtendedQualifiedNameColumn, ExtendedQualifiedNameHelper.ToEncodedString(runnableExistenceDependency.Name));
            var buildSpecIdPair = GetPair(TableId(BuildSpecTableName), SaveBuildSpec(runnableExistenceDependency.BuildSpec));
            var dependencyStatusPair = GetPair(StatusColumn, runnableExistenceDependency.DependencyStatus);
            return InsertAndGetId(
                    RunnableExistenceDependencyTableName,
                    new[] { extendedQualifiedNamePair, buildSpecIdPair, dependencyStatusPair },
                    InsertionConflictResolution.Ignore);
        }

        internal long SaveSignatureDependency(SignatureDependencyEntry signatureDependency)
        {
            // The signature's name and build spec come from its nested SpecAndQName and not from
            // the entry itself.
            var specAndQName = signatureDependency.SpecAndQName;
            var compileSignature = signatureDependency.CompileSignature;
            var extendedQualifiedNamePair = GetPair(ExtendedQualifiedNameColumn, ExtendedQualifiedNameHelper.ToEncodedString(specAndQName.QualifiedName));
            var buildSpecIdPair = GetPair(TableId(BuildSpecTableName), SaveBuildSpec(specAndQName.BuildSpec));
            // A null compile signature is stored as a NULL column. Otherwise the object is
            // serialized to a byte array and stored as a blob.
            var compileSignaturePair = GetPair(CompileSignatureColumn,
                compileSignature == null ? null : SerializeObjectToByteArray(compileSignature, false));
            var dependencyStatusPair = GetPair(StatusColumn, signatureDependency.DependencyStatus);
            return InsertAndGetId(
                    SignatureDependencyTableName,
                    new[] { extendedQualifiedNamePair, buildSpecIdPair, compileSignaturePair, dependencyStatusPair },
                    InsertionConflictResolution.Ignore);
        }

        /// <summary>
        /// Links a compile cache entry to one dependency row through the intersection table chosen
        /// by dependencyType.
        /// </summary>
        private void SaveCompileCacheEntryAndDependencyRelationship(DependencyType dependencyType, long cacheEntryId, long dependencyId)
        {
            var compileCacheEntryIdPair = GetPair(TableId(CacheEntryTableName), cacheEntryId);
            // _dependencyTables maps each DependencyType to its dependency table name. That name
            // supplies both the id column and part of the intersection table name.
            var dependencyIdPair = GetPair(TableId(_dependencyTables[dependencyType]), dependencyId);

            // The intersection table name is built by concatenation: for cache entry table A and
            // dependency table B it is A + B + "Intersection". DeleteCompileCacheEntryDependencies
            // builds the same name, so both must keep this rule.
            var tableName = CacheEntryTableName + _dependencyTables[dependencyType] + "Intersection";

            // Ignore means linking the same entry and dependency twice leaves only one link row.
            Insert(tableName, new[] { compileCacheEntryIdPair, dependencyIdPair }, InsertionConflictResolution.Ignore);
        }

        /// <summary>
        /// Semantic cache entries use their own fixed intersection table for code dependencies
        /// instead of the concatenated name used for compile cache entries.
        /// </summary>
        private void SaveSemanticCacheEntryAndCodeDependencyRelationship(long cacheEntryId, long dependencyId)
        {
            var semanticCacheEntryIdPair = GetPair(TableId(SemanticCacheEntryTableName), cacheEntryId);
            var dependencyIdPair = GetPair(TableId(CodeDependencyTableName), dependencyId);

            var tableName = SemanticCacheEntryCodeDependencyIntersectionTableName;

            Insert(tableName, new[] { semanticCacheEntryIdPair, dependencyIdPair }, InsertionConflictResolution.Ignore);
        }

        private void SaveSemanticCacheEntryAndRunnableExistenceDependencyRelationship(long cacheEntryId, long dependencyId)
        {
            var semanticCacheEntryIdPair = GetPair(TableId(SemanticCacheEntryTableName), cacheEntryId);
            var dependencyIdPair = GetPair(TableId(SemanticRunnableExistenceDependencyTableName), dependencyId);

            var tableName = SemanticRunnableExistenceDependencyIntersectionTableName;

            Insert(tableName, new[] { semanticCacheEntryIdPair, dependencyIdPair }, InsertionConflictResolution.Ignore);
        }

        /// <summary>
        /// Links a build spec row to a symbol row. DeleteSymbols later removes these links and
        /// purges symbols that no link still references.
        /// </summary>
        private void SaveBuildSpecAndSymbolRelationship(long buildSpecId, long symbolId)
        {
            var buildSpecIdPair = GetPair(TableId(BuildSpecTableName), buildSpecId);
            var symbolIdPair = GetPair(TableId(SymbolTableName), symbolId);
            Insert(BuildSpecSymbolIntersectionTableName, new[] { buildSpecIdPair, symbolIdPair }, InsertionConflictResolution.Ignore);
        }

        /// <summary>
        /// Links a build spec row to a top-level source model row. DeleteTopLevelSourceModels later
        /// removes these links and purges models that are no longer linked.
        /// </summary>
        private void SaveBuildSpecAndTopLevelSourceModelRelationship(long buildSpecId, long topLevelSourceModelIdSymbolId)
        {
            var buildSpecIdPair = GetPair(TableId(BuildSpecTableName), buildSpecId);
            var topLevelSourceModelIdSymbolIdPair = GetPair(TableId(TopLevelSourceModelTableName), topLevelSourceModelIdSymbolId);
            Insert(BuildSpecTopLevelSourceModelIntersectionTableName,
                new[] { buildSpecIdPair, topLevelSourceModelIdSymbolIdPair }, InsertionConflictResolution.Ignore);
        }

        /// <summary>
        /// A symbol row is identified by its name, value and symbol type. DeleteSymbol(Symbol)
        /// matches on the same three columns.
        /// </summary>
        internal long SaveSymbol(Symbol symbol)
        {
            var symbolKeyPair = GetPair(SymbolKeyColumn, symbol.Name);
            var symbolValuePair = GetPair(SymbolValueColumn, symbol.Value);
            var symbolTypePair = GetPair(SymbolTypeColumn, symbol.SymbolType);
            return InsertAndGetId(
                    SymbolTableName,
                    new[] { symbolKeyPair, symbolValuePair, symbolTypePair },
                    InsertionConflictResolution.Ignore);
        }

        /// <summary>
        /// Only the encoded qualified name is stored, so each distinct name maps to one top-level
        /// source model row.
        /// </summary>
        internal long SaveTopLevelSourceModel(ExtendedQualifiedName extendedQualifiedName)
        {
            var valuePair = GetPair(ExtendedQualifiedNameColumn, ExtendedQualifiedNameHelper.ToEncodedString(extendedQualifiedName));
            return InsertAndGetId(
                    TopLevelSourceModelTableName,
                    new[] { valuePair },
                    InsertionConflictResolution.Ignore);
        }

        /// <summary>
        /// Uses the stored modification-token function, as SaveCodeDependency does.
        /// </summary>
        internal long SaveBuildSpecHierarchy(SpecAndQName specAndQName, AllDependencies allDependencies)
        {
            var getModificationTokenFunc = _getModificationToken;
            return SaveBuildSpecHierarchy(specAndQName, allDependencies, getModificationTokenFunc);
        }

        /// <summary>
        /// Replaces the hierarchy row for a name and build spec, together with all its
        /// AllDependencies rows, and returns the new hierarchy row id.
        /// </summary>
        internal long SaveBuildSpecHierarchy(SpecAndQName specAndQName, AllDependencies allDependencies, GetModificationTokenFunction getModificationTokenFunc)
        {
            // Clearing the existing hierarchy first removes its old dependency rows and makes room
            // for the insert below, which uses Default conflict resolution instead of Ignore. At
            // this point DeleteBuildSpecHierarchy looks the build spec up by GetBuildSpecId,
            // before SaveBuildSpec on the next line has saved it.
            DeleteBuildSpecHierarchy(specAndQName);
            var extendedQualifiedNamePair = GetPair(ExtendedQualifiedNameColumn, ExtendedQualifiedNameHelper.ToEncodedString(specAndQName.QualifiedName));
            var buildSpecIdPair = GetPair(TableId(BuildSpecTableName), SaveBuildSpec(specAndQName.BuildSpec));
            Uri sourceFileUri = null;
            var name = specAndQName.QualifiedName.Name;
            // The modification time and source URI are handled as in SaveCodeDependency: a
            // file-time long, and an empty string when no URI is reported.
            var modificationTokenPair = GetPair(ModificationTokenColumn, getModificationTokenFunc(name, out sourceFileUri).ToFileTime());
            var sourceFileUriPair = GetPair(SourceFileUriColumn, sourceFileUri != null ? sourceFileUri.ToString() : string.Empty);

            long buildSpecHierarchyId;
            // Holds the allDependencies monitor while inserting the hierarchy row and all its
            // dependency rows, so other code that locks the same object cannot change the
            // collections while they are being enumerated.
            lock (allDependencies)
            {
                buildSpecHierarchyId = InsertAndGetId(BuildSpecHierarchyTableName,
                    new[] { extendedQualifiedNamePair, buildSpecIdPair, modificationTokenPair, sourceFileUriPair },
                    InsertionConflictResolution.Default);
                // The dependency rows need the new hierarchy id as their foreign key, so they can
                // only be saved after the hierarchy row is inserted.
                SaveAllDependencies(allDependencies, buildSpecHierarchyId);
            }
            return buildSpecHierarchyId;
        }

        /// <summary>
        /// Writes every non-empty dependency set to AllDependencies, tagging each row with its
        /// dependency type.
        /// </summary>
        private void SaveAllDependencies(AllDependencies allDependencies, long buildSpecHierarchyId)
        {
            var buildSpecHierarchyIdPair = GetPair(TableId(BuildSpecHierarchyTableName), buildSpecHierarchyId);

            // Enum.GetValues covers every DependencyType member, so a newly added member is saved
            // with no change here, as long as the indexer on allDependencies supports it.
            foreach (DependencyType dependencyType in Enum.GetValues(typeof(DependencyType)))
            {
                var dependencies = allDependencies[dependencyType];
                // Empty sets are skipped, so no type column pair is built for them.
                if (!dependencies.AnyItems())
                    continue;
                var dependencyTypePair = GetPair(DependencyTypeColumn, dependencyType);
                SaveDependency(dependencies, buildSpecHierarchyIdPair, dependencyTypePair);
            }

            // Linking dependencies are indexed by DependencyCategory.Linking instead of a
            // DependencyType member. The guard checks LinkingCheckBucket, while the rows saved
            // come from allDependencies[DependencyCategory.Linking].
            if (allDependencies.LinkingCheckBucket.AnyItems())
            {
                var dependencyTypePairLinking = GetPair(DependencyTypeColumn, DependencyCategory.Linking);
                SaveDependency(allDependencies[DependencyCategory.Linking], buildSpecHierarchyIdPair, dependencyTypePairLinking);
            }
        }

        /// <summary>
        /// Writes one AllDependencies row for each dependency in each compile phase. A phase whose
        /// set is empty adds no rows.
        /// </summary>
        private void SaveDependency(PhaseHashSets<SpecAndQNameWithDependencyStatus> compileDependencies,
            KeyValuePair<string, object> buildSpecHierarchyIdPair, KeyValuePair<string, object> dependencyTypePair)
        {
            // The compile phase is stored as its own column, so the same dependency listed under
            // two phases produces two rows.
            foreach (CompilePhase compilePhase in Enum.GetValues(typeof(CompilePhase)))
            {
                var dependencySpecAndQNames = compileDependencies[compilePhase];
                var compilePhasePair = GetPair(CompilePhaseColumn, compilePhase);
                foreach (var dependencySpecAndQName in dependencySpecAndQNames)
                {
                    var extendedQualifiedNamePair = GetPair(ExtendedQualifiedNameColumn, ExtendedQualifiedNameHelper.ToEncodedString(dependencySpecAndQName.SpecAndQName.QualifiedName));
                    // SaveBuildSpec is called for every row, so every build spec a dependency
                    // refers to is saved before its id is stored here.
                    var buildSpecIdPair = GetPair(TableId(BuildSpecTableName), SaveBuildSpec(dependencySpecAndQName.SpecAndQName.BuildSpec));
                    var dependencyStatusPair = GetPair(StatusColumn, dependencySpecAndQName.DependencyStatus);
                    Insert(AllDependenciesTableName,
                        new[] { buildSpecHierarchyIdPair, dependencyTypePair, compilePhasePair, extendedQualifiedNamePair, buildSpecIdPair, dependencyStatusPair },
                        InsertionConflictResolution.Default);
                }
            }
        }

        //! <summary>
        //! Removes a specific instance of a cached symbol
        //! </summary>
        internal void DeleteSymbol(long symbolId)
        {
            // Deletes only the symbol row with this id. Any BuildSpecSymbol intersection rows
            // pointing at it are not touched here.
            Delete(SymbolTableName, symbolId);
        }

        //! <summary>
        //! Removes a specific instance of a cached symbol
        //! </summary>
        internal void DeleteSymbol(Symbol symbol)
        {
            // Matches on the same name, value and type columns that SaveSymbol writes, so only a
            // symbol saved with identical values is removed.
            var symbolKeyPair = GetPair(SymbolKeyColumn, symbol.Name);
            var symbolValuePair = GetPair(SymbolValueColumn, symbol.Value);
            var symbolTypePair = GetPair(SymbolTypeColumn, symbol.SymbolType);
            Delete(SymbolTableName, new[] { symbolKeyPair, symbolValuePair, symbolTypePair });
        }

        /// <summary>
        /// Detaches every symbol from one build spec, then deletes the symbols that no other build
        /// spec still links to.
        /// </summary>
        internal void DeleteSymbols(long buildSpecId)
        {
            var buildSpecIdPair = GetPair(TableId(BuildSpecTableName), buildSpecId);
            Delete(BuildSpecSymbolIntersectionTableName, new[] { buildSpecIdPair });

            // Removes symbol rows whose id no longer appears in the BuildSpecSymbol intersection
            // table. A symbol shared with another build spec keeps its row.
            DeleteNotFoundInForeignTable(SymbolTableName, TableId(SymbolTableName), BuildSpecSymbolIntersectionTableName);
        }

        //! <summary>
        //! Removes a specific instance of a cached top level source model
        //! </summary>
        internal void DeleteTopLevelSourceModel(long topLevelSourceModelId)
        {
            // Deletes the row with this id only. Intersection rows that reference it are left as
            // they are.
            Delete(TopLevelSourceModelTableName, topLevelSourceModelId);
        }

        //! <summary>
        //! Removes a specific instance of a cached top level source model
        //! </summary>
        internal void DeleteTopLevelSourceModel(ExtendedQualifiedName extendedQualifiedName)
        {
            var extendedQualifiedNamePair = GetPair(ExtendedQualifiedNameColumn, ExtendedQualifiedNameHelper.ToEncodedString(extendedQualifiedName));
            Delete(TopLevelSourceModelTableName, new[] { extendedQualifiedNamePair });
        }

        /// <summary>
        /// Same two-step cleanup as DeleteSymbols, but for top-level source models and their
        /// intersection table.
        /// </summary>
        internal void DeleteTopLevelSourceModels(long buildSpecId)
        {
            var buildSpecIdPair = GetPair(TableId(BuildSpecTableName), buildSpecId);
            Delete(BuildSpecTopLevelSourceModelIntersectionTableName, new[] { buildSpecIdPair });

            DeleteNotFoundInForeignTable(TopLevelSourceModelTableName, TableId(TopLevelSourceModelTableName), BuildSpecTopLevelSourceModelIntersectionTableName);
        }

        /// <summary>
        /// Removes a compile cache entry's links of one dependency type, then deletes dependency
        /// rows that are no longer linked.
        /// </summary>
        private void DeleteCompileCacheEntryDependencies(DependencyType dependencyType, long cacheEntryId)
        {
            var compileCacheEntryIdPair = GetPair(TableId(CacheEntryTableName), cacheEntryId);
            var dependencyTable = _dependencyTables[dependencyType];
            var intersectionTableName = CacheEntryTableName + dependencyTable + "Intersection";
            Delete(intersectionTableName, new[] { compileCacheEntryIdPair });

            // Code dependencies are also referenced by semantic cache entries, so checking only
            // this intersection table could delete rows a semantic entry still uses. Code
            // therefore goes through the two-table check instead.
            if (dependencyType != DependencyType.Code)
            {
                DeleteNotFoundInForeignTable(dependencyTable, TableId(dependencyTable), intersectionTableName);
            }
            else
            {
                DeleteCodeDependenciesIfNotUsedByAnyCacheEntry();
            }
        }

        /// <summary>
        /// Removes a semantic entry's code dependency links. The orphan check below still keeps
        /// rows linked from compile cache entries.
        /// </summary>
        private void DeleteSemanticCacheEntryCodeDependencies(long cacheEntryId)
        {
            var semanticCacheEntryIdPair = GetPair(TableId(SemanticCacheEntryTableName), cacheEntryId);
            Delete(SemanticCacheEntryCodeDependencyIntersectionTableName, new[] { semanticCacheEntryIdPair });

            DeleteCodeDependenciesIfNotUsedByAnyCacheEntry();
        }

        /// <summary>
        /// Deletes a code dependency row only when its id appears in neither the compile cache
        /// intersection table nor the semantic cache intersection table.
        /// </summary>
        private void DeleteCodeDependenciesIfNotUsedByAnyCacheEntry()
        {
            var compileCacheEntryCodeDependency = new TableNameAndColumn(CacheEntryCodeDependencyIntersectionTableName,
                                                                        TableId(CodeDependencyTableName));

            var semanticCacheEntryCodeDependency = new TableNameAndColumn(SemanticCacheEntryCodeDependencyIntersectionTableName,
                                                                          TableId(CodeDependencyTableName));
            DeleteNotFoundInForeignTable(CodeDependencyTableName,
                TableId(CodeDependencyTableName),
                new[] { compileCacheEntryCodeDependency, semanticCacheEntryCodeDependency });
        }

        /// <summary>
        /// Removes one compile cache entry and its dependency links. It returns quietly when the
        /// build spec or the entry has no row, which the lookups report as id 0.
        /// </summary>
        internal void DeleteCompileCacheEntry(SpecAndQName specAndQName)
        {
            var buildSpecId = GetBuildSpecId(specAndQName.BuildSpec);
            if (buildSpecId == 0)
                return;

            var cacheEntryId = GetCompileCacheEntryId(specAndQName.QualifiedName, buildSpecId);
            if (cacheEntryId == 0)
                return;

            // All four dependency types are unlinked before the entry row is deleted, so no
            // intersection row is left pointing at a deleted entry.
            DeleteCompileCacheEntryDependencies(DependencyType.Code, cacheEntryId);
            DeleteCompileCacheEntryDependencies(DependencyType.Signature, cacheEntryId);
            DeleteCompileCacheEntryDependencies(DependencyType.RunnableExistence, cacheEntryId);
            DeleteCompileCacheEntryDependencies(DependencyType.Existence, cacheEntryId);

            Delete(CacheEntryTableName, cacheEntryId);
        }

        /// <summary>
        /// Clears the stored built package for a name and build spec but keeps the cache entry row.
        /// </summary>
        internal void DeleteBuiltPackage(SpecAndQName specAndQName)
        {
            try
            {
                var buildSpecId = GetBuildSpecId(specAndQName.BuildSpec);
                if (buildSpecId == 0)
                    return;

                var extendedQualifiedNamePair = GetPair(ExtendedQualifiedNameColumn, ExtendedQualifiedNameHelper.ToEncodedString(specAndQName.QualifiedName));
                var buildSpecIdPair = GetPair(TableId(BuildSpecTableName), buildSpecId);
                var whereClause = new[]
                                    {
                                        extendedQualifiedNamePair,
                                        buildSpecIdPair
                                    };

                // Setting BuiltPackage to null keeps the entry's other columns. With a null value,
                // the update passes a null through GetPair instead of deleting the row.
                Update(CacheEntryTableName, whereClause, new[] {GetPair(BuiltPackageColumn, null)});
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                CompileHelper.LogException(ex, "Failed to delete built package for " + specAndQName.Name);
                RecreateDatabaseFile(ex, "DeleteBuiltPackage");
            }
        }

        /// <summary>
        /// Deletes the hierarchy's AllDependencies rows first, using the hierarchy id looked up by
        /// name and build spec, and then deletes the hierarchy row itself.
        /// </summary>
        internal void DeleteBuildSpecHierarchy(SpecAndQName specAndQName)
        {
            long buildSpecHierarchyId;
            var extendedQualifiedNamePair = GetPair(ExtendedQualifiedNameColumn, ExtendedQualifiedNameHelper.ToEncodedString(specAndQName.QualifiedName));
            var buildSpecIdPair = GetPair(TableId(BuildSpecTableName), GetBuildSpecId(specAndQName.BuildSpec));

            buildSpecHierarchyId = SelectId(BuildSpecHierarchyTableName, new[] { extendedQualifiedNamePair, buildSpecIdPair });
            var buildSpecHierarchyIdPair = GetPair(TableId(BuildSpecHierarchyTableName), buildSpecHierarchyId);
            // The dependency rows are matched by hierarchy id, so they must be removed while that
            // id can still be looked up, before the hierarchy row goes away.
            Delete(AllDependenciesTableName, new[] { buildSpecHierarchyIdPair });
            Delete(BuildSpecHierarchyTableName, new[] { extendedQualifiedNamePair, buildSpecIdPair });
        }

        /// <summary>
        /// Inside one transaction, deletes every build spec that no table in _tableNames
        /// references, together with its symbols and top-level source models.
        /// </summary>
        internal void DeleteAllUnusedBuildSpecs()
        {
            using (var transaction = _connection.BeginTransaction())
            {
                // The selection returns build spec ids missing from the build spec id column of
                // every table listed in _tableNames.
                foreach (var buildSpecResult in SelectNotFoundInForeignTables(BuildSpecTableName, TableId(BuildSpecTableName), _tableNames, TableId(BuildSpecTableName)))
                {
                    // A null result row is treated as id 0 and skipped.
                    var buildSpecId = buildSpecResult == null ? 0 : Convert.ToInt64(buildSpecResult[0], CultureInfo.InvariantCulture);
                    if (buildSpecId != 0)
                    {
                        // The id is removed from the in-memory _loadedBuildSpecs cache so it no
                        // longer holds a build spec that is about to be deleted.
                        _loadedBuildSpecs.Remove(buildSpecId);
                        DeleteSymbols(buildSpecId);
                        DeleteTopLevelSourceModels(buildSpecId);
                        Delete(BuildSpecTableName, new[] { GetPair(TableId(BuildSpecTableName), buildSpecId) });
                    }
                }
                // Commit runs only after the loop finishes. If an exception leaves the using block
                // first, the transaction is disposed without a commit and is rolled back.
                transaction.Commit();
            }
        }

        /// <summary>
        /// Deletes one build spec only when no table in _tableNames still references its id.
        /// </summary>
        internal void DeleteUnusedBuildSpec(long buildSpecId)
        {
            using (var transaction = _connection.BeginTransaction())
            {
                var whereClauses = new[] { GetPair(TableId(BuildSpecTableName), buildSpecId) };
                var buildSpecResult = SelectFromMultipleTables(_tableNames, whereClauses, new[] { TableId(BuildSpecTableName) }, false);
                // Returning here disposes the transaction without a commit. Nothing has been
                // changed yet, so nothing is lost.
                if (buildSpecResult.Any())
                    return;
                _loadedBuildSpecs.Remove(buildSpecId);
                DeleteSymbols(buildSpecId);
                DeleteTopLevelSourceModels(buildSpecId);
                Delete(BuildSpecTableName, new[] { GetPair(TableId(BuildSpecTableName), buildSpecId) });
                transaction.Commit();
            }
        }

        //! <summary>
        //! Builds the HashSet of build specs and names whose names match the string that is passed in.
        //! </summary>
        private HashSet<SpecAndQName> GetAllBuildSpecsContainingName(string encodedName, bool matchAnythingBefore, bool matchAnythingAfter)
        {
            // Collects matches from the cache entry table and the four dependency tables. The
            // HashSet removes pairs that appear in more than one table.
            try
            {
                HashSet<SpecAndQName> allBuildSpecs = new HashSet<SpecAndQName>();
                AddAllBuildSpecsContainingNameFromTable(encodedName, CacheEntryTableName, matchAnythingBefore, matchAnythingAfter, allBuildSpecs);
                AddAllBuildSpecsContainingNameFromTable(encodedName, CodeDependencyTableName, matchAnythingBefore, matchAnythingAfter, allBuildSpecs);
                AddAllBuildSpecsContainingNameFromTable(encodedName, RunnableExistenceDependencyTableName, matchAnythingBefore, matchAnythingAfter, allBuildSpecs);
                AddAllBuildSpecsContainingNameFromTable(encodedName, ExistenceDependencyTableName, matchAnythingBefore, matchAnythingAfter, allBuildSpecs);
                AddAllBuildSpecsContainingNameFromTable(encodedName, SignatureDependencyTableName, matchAnythingBefore, matchAnythingAfter, allBuildSpecs);

                return allBuildSpecs;
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                CompileHelper.LogException(ex, "Exception on GetAllBuildSpecsContainingName in compiled code database");
                RecreateDatabaseFile(ex, "GetAllBuildSpecsContainingName");
                return new HashSet<SpecAndQName>();
            }
        }

        /// <summary>
        /// Adds to allBuildSpecs every build spec and name pair in one table whose encoded name
        /// matches the pattern.
        /// </summary>
        private void AddAllBuildSpecsContainingNameFromTable(string name, string tableName, bool matchAnythingBefore, bool matchAnythingAfter, HashSet<SpecAndQName> allBuildSpecs)
        {
            // Wildcards are added around the name as asked: for the name "abc", with
            // matchAnythingBefore true and matchAnythingAfter false, the pattern is "%abc".
            var pattern = (matchAnythingBefore ? "%" : string.Empty) + name + (matchAnythingAfter ? "%" : string.Empty);

            // The selected columns are passed as a single comma-joined string, so result[0] is the
            // build spec id and result[1] is the encoded name.
            var selectOptions = SelectOptions.Create(new[] { GetPair(ExtendedQualifiedNameColumn, pattern) }, new[] { TableId(BuildSpecTableName) + ", " + ExtendedQualifiedNameColumn }, true);
            var results = Select(tableName, selectOptions);

            foreach (var result in results)
            {
                var buildSpecId = Convert.ToInt64(result[0], CultureInfo.InvariantCulture);
                var extendedQualifiedName = ExtendedQualifiedName.FromEncodedString(ConvertToString(result[1]));
                // Ids of 0 or less, and ids for which LoadBuildSpec returns null, are skipped, so
                // only loadable build specs are added.
                if (buildSpecId > 0)
                {
                    var buildSpec = LoadBuildSpec(buildSpecId);
                    if (buildSpec != null)
                    {
                        allBuildSpecs.Add(new SpecAndQName(buildSpec, extendedQualifiedName));
                    }
                }
            }
        }

        internal HashSet<SpecAndQName> GetAllSpecAndQNames()
        {
            // Passing "%" with no extra wildcards gives the pattern "%". That pattern matches
            // every name only because the search uses LIKE.
            return GetAllBuildSpecsContainingName("%", false, false);
        }

        internal IEnumerable<ExtendedQualifiedName> GetAllNamesAssociatedWithCompiler(TargetCompiler compiler)
        {
            try
            {
                // The helper builds its whole HashSet before returning, so any database exception
                // is raised inside this try and can be caught.
                return GetAllNamesAssociatedWithCompilerFromTable(compiler, BuildSpecTableName);
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                CompileHelper.LogException(ex, "Exception on GetAllNamesAssociatedWithCompiler in CompiledCodeCacheDatabase");
                RecreateDatabaseFile(ex, "GetAllNamesAssociatedWithCompiler");
                return new HashSet<ExtendedQualifiedName>();
            }
        }

        /// <summary>
        /// First finds the build spec ids whose target compiler column equals the compiler's
        /// encoded target name, then gathers the names of the cache entries under those build
        /// specs.
        /// </summary>
        private IEnumerable<ExtendedQualifiedName> GetAllNamesAssociatedWithCompilerFromTable(TargetCompiler compiler, string tableName)
        {
            var allNames = new HashSet<ExtendedQualifiedName>();
            var whereClause = new[] { GetPair(TargetCompilerColumn, compiler.TargetName.ToEncodedString()) };
            var selectBuildSpecOptions = SelectOptions.Create(whereClause, new[] { TableId(BuildSpecTableName) }, true);
            var buildSpecResults = Select(tableName, selectBuildSpecOptions);
            foreach (var buildSpecResult in buildSpecResults)
            {
                var buildSpecId = Convert.ToInt64(buildSpecResult[0], CultureInfo.InvariantCulture);

                // Ids of 0 or less are skipped and not queried.
                if (buildSpecId <= 0)
                    continue;

                var buildSpecIdPair = GetPair(TableId(BuildSpecTableName), buildSpecId);
                var selectOptions = SelectOptions.Create(new[] { buildSpecIdPair }, new[] { ExtendedQualifiedNameColumn });

                var results = Select(CacheEntryTableName, selectOptions);
                foreach (var result in results)
                {
                    var compiledEncodedName = Convert.ToString(result[0], CultureInfo.InvariantCulture);
                    var encodedName = ExtendedQualifiedName.FromEncodedString(compiledEncodedName);
                    // A name found under several build specs is stored once because the result is
                    // a HashSet.
                    allNames.Add(encodedName);
                }
            }
            return allNames;
        }

        //! <summary>
        //! Builds a string to use in a select statement.  If passed an empty list of names it will return "*"
        //! </summary>
        private static string BuildSelectString(IEnumerable<string> columnNames)
        {
            // For the columns ["a", "b"] the result is "a,b". An empty column list selects every
            // column with "*".
            return EnumerableHelper.ToSafeEnumerable(columnNames).Any() ? string.Join(",", columnNames) : "*";
        }

        //! <summary>
        //! Builds a SQLiteCommand where string from a list of parameters
        //! </summary>
        private static string BuildWhereString(IEnumerable<KeyValuePair<string, object>> whereClause, SQLiteCommand command, bool useLikeOperator)
        {
            // With no conditions, no WHERE text and no parameters are added, so the statement
            // matches every row.
            if (!whereClause.Any())
                return string.Empty;

            // Values are bound as parameters named "@W" plus the column key. Keys, however, are
            // pasted into the SQL text, so they must be column names, and each key may appear only
            // once.
            foreach (var whereParameter in whereClause)
                command.Parameters.Add(new SQLiteParameter("@W" + whereParameter.Key, whereParameter.Value));

            // For the pairs (Name, "x") and (Id, 5) without LIKE, the result is "WHERE Name
            // =@WName AND Id =@WId".
            return "WHERE " + string.Join(" AND ", whereClause.Select(w => CreateWhereParameterString(w, useLikeOperator)));
        }

        private static string CreateWhereParameterString(KeyValuePair<string, object> whereParameter, bool useLikeOperator)
        {
            // The check runs before the null test, so with LIKE a null value fails verification
            // instead of becoming IS NULL.
            if (useLikeOperator)
                Verifier.Verify(whereParameter.Value is string, ExceptionGenerator.Argument, "The LIKE operator can only be used with a string.");

            // A null value needs IS NULL because "= NULL" never matches in SQL. Its parameter is
            // still added above but is not used.
            if (whereParameter.Value == null)
                return string.Format(CultureInfo.InvariantCulture, "{0} IS NULL", whereParameter.Key);

            var comparison = useLikeOperator ? "LIKE @W" : "=@W";
            // The result is the key, a space, the comparison and the parameter name: "Name
            // =@WName", or "Name LIKE @WName" when LIKE is used.
            return string.Format(CultureInfo.InvariantCulture, "{0} {1}{2}", whereParameter.Key, comparison, whereParameter.Key);
        }
    }
}
