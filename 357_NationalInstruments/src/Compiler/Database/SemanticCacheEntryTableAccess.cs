/*
 * Stores and looks up rows of the SemanticCacheEntry table, each tying a compilable definition
 * name and a build spec to an entry id, a revision token and a source file URI. Lookups go first
 * to the shared SemanticCacheEntryIdAndRevisionTokenCache.
 * LoadAndCacheAllSemanticCacheEntryIdAndRevisionToken can fill that cache from the whole table,
 * after which misses are answered without a query. Build specs are resolved through
 * BuildSpecTableAccess both when reading and when saving. Rows are read by position: id,
 * serialized extended qualified name, build spec id, revision token, source file URI.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;

namespace NationalInstruments.Compiler.Database
{
    /// <summary>
    /// To handle all of the statements of the SemanticCacheEntry table. There will be one instance of this class per SQLITE connection.
    /// SemanticCacheEntry associates Routines / ClassTypes / Stateful ViMs to Build Specs, revision tokens and URIs.
    /// </summary>
    internal sealed class SemanticCacheEntryTableAccess
    {
        internal SemanticCacheEntryTableAccess(CompiledCodeCacheDatabaseConnection connection, BuildSpecTableAccess buildSpecTable, SemanticCacheEntryIdAndRevisionTokenCache semanticCacheEntryIdAndRevisionTokenCache)
        {
            m_connection = connection;
            m_buildSpecTable = buildSpecTable;
            m_semanticCacheEntryIdAndRevisionTokenCache = semanticCacheEntryIdAndRevisionTokenCache;
        }

        internal void LoadAndCacheAllSemanticCacheEntryIdAndRevisionToken()
        {
            var allDataInCache = new Dictionary<CompileSpecification, SemanticCacheEntryIdAndRevisionToken>();

            foreach (var row in m_connection.SelectAllColumnsAndRows(SemanticCacheEntryTableName))
            {
                // id is the first column
                long semanticCacheEntryId = (long)row[0];

                // The second column is a serialized extended qualified name
                var extendedQualifiedName = m_connection.ConvertToExtendedQualifiedName(row[1]);

                // The third column is the build spec id.
                if (!m_buildSpecTable.TryGetCachedBuildSpec((long)row[2], out BuildSpec buildSpec)) //pick the value from table
                {
                    // Rows whose build spec id is not in the build spec table's cache are skipped,
                    // so after this preload they are reported as not found.
                    continue;
                }

                var compileSpecification = new CompileSpecification(ExtendedQualifiedNameHelper.CreateCompilableDefinitionName(extendedQualifiedName), buildSpec);

                // The fourth column is the revision token.
                string revisionToken = (string)row[3];

                // The fifth column is the source file URI
                string sourceFileUri = (string)row[4];

                var semanticCacheEntryIdAndRevisionToken = new SemanticCacheEntryIdAndRevisionToken(semanticCacheEntryId, revisionToken, sourceFileUri);

                // The check runs only in debug builds; otherwise a later row for the same
                // specification replaces the earlier one.
                Debug.Assert(!allDataInCache.ContainsKey(compileSpecification),
                    "More than one entry exist in the database for the same compile specification.");
                allDataInCache[compileSpecification] = semanticCacheEntryIdAndRevisionToken;
            }

            // Initialize replaces the cache content and marks it as preloaded.
            m_semanticCacheEntryIdAndRevisionTokenCache.Initialize(allDataInCache);
        }

        internal bool TryGetSemanticCacheEntryIdAndRevisionToken(CompileSpecification compileSpecification, out SemanticCacheEntryIdAndRevisionToken info)
        {
            if (m_semanticCacheEntryIdAndRevisionTokenCache.TryGetValue(compileSpecification, out info))
            {
                return true;
            }

            // Once the whole table has been preloaded, a cache miss means no row exists, so the
            // database is not queried.
            if (m_semanticCacheEntryIdAndRevisionTokenCache.HasPreLoaded)
            {
                return false;
            }

            long buildSpecId = m_buildSpecTable.GetBuildSpecId(compileSpecification.BuildSpec);
            // A zero id is taken to mean the build spec has no stored row, so no entry can match
            // and no query is run.
            if (buildSpecId == 0)
            {
                return false;
            }

            // The name is matched in the same serialized form that
            // SaveSemanticCacheEntryIdAndRevisionToken writes, together with the build spec id.
            KeyValuePair<string, object> extendedQualifiedPair = GetPair("ExtendedQualifiedName", (ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(compileSpecification.Name)).ToSerializedString());
            KeyValuePair<string, object> buildSpecIdPair = GetPair(BuildSpecTableAccess.TableId, buildSpecId);
            SqlSelectOptions query = SqlSelectOptions.Create(new[] { extendedQualifiedPair, buildSpecIdPair });
            // Only the first matching row is used; null means no row matched.
            object[] informationFromDb = m_connection.Select(SemanticCacheEntryTableName, query).FirstOrDefault();

            if (informationFromDb == null)
            {
                return false;
            }

            // id is the first column
            long semanticCacheEntryId = (long)informationFromDb[0];

            // The fourth column is the revision token.
            string revisionToken = (string)informationFromDb[3];

            // The fifth column is the source file URI
            string sourceFileUri = (string)informationFromDb[4];

            info = new SemanticCacheEntryIdAndRevisionToken(semanticCacheEntryId, revisionToken, sourceFileUri);

            // Found rows are cached so the next lookup skips the query; misses are not cached.
            m_semanticCacheEntryIdAndRevisionTokenCache.Insert(compileSpecification, info);

            return true;
        }

        internal void Remove(long semanticCacheEntryId, CompileSpecification compileSpecification)
        {
            m_semanticCacheEntryIdAndRevisionTokenCache.Remove(compileSpecification);
            // The cache entry is removed by specification and the row by id, so the caller must
            // pass the id and the specification of the same entry.
            m_connection.Delete(SemanticCacheEntryTableName, TableId, semanticCacheEntryId);
        }

        internal long SaveSemanticCacheEntryIdAndRevisionToken(CompileSpecification compileSpecification, GetRevisionTokenFunction getRevisionToken)
        {
            Uri sourceFileUri = null;
            CompilableEnvoyName compilableEnvoyName = compileSpecification.EnvoyName;
            // The delegate returns the revision token and sets sourceFileUri through its ref
            // argument.
            string revisionTokenString = getRevisionToken(compilableEnvoyName, ref sourceFileUri).ToString();
            // A null URI is stored as an empty string, both in the row and in the cache.
            var uriString = (sourceFileUri != null) ? sourceFileUri.ToString() : string.Empty;
            
            KeyValuePair<string, object> extendedQualifiedPair = GetPair("ExtendedQualifiedName", (ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(compileSpecification.Name)).ToSerializedString());

            // The build spec is saved first so that its id can be written into the entry row.
            long buildSpecId = m_buildSpecTable.SaveBuildSpec(compileSpecification.BuildSpec);

            KeyValuePair<string, object> buildSpecIdPair = GetPair(BuildSpecTableAccess.TableId, buildSpecId);
            KeyValuePair<string, object> revisionTokenPair = GetPair("ModificationToken", revisionTokenString);
            KeyValuePair<string, object> uriPair = GetPair("SourceFileUri", uriString);

            // None of our fields should conflict, so we don't need to specify a conflict resolution algorithm.
            KeyValuePair<string, object>[] pairs = new KeyValuePair<string, object>[] { extendedQualifiedPair, buildSpecIdPair, revisionTokenPair, uriPair };
            long rowId = m_connection.InsertAndGetId(SemanticCacheEntryTableName, pairs, InsertionConflictResolution.Default);

            // The cache gets the same strings that were written, keyed by the specification, and
            // replaces any older entry for it.
            var semanticCacheEntryIdAndRevisionToken = new SemanticCacheEntryIdAndRevisionToken(rowId, revisionTokenString, uriString);
            m_semanticCacheEntryIdAndRevisionTokenCache.Insert(compileSpecification, semanticCacheEntryIdAndRevisionToken);

            return rowId;
        }

        private static KeyValuePair<string, object> GetPair(string key, object value) => CompiledCodeCacheDatabaseConnection.GetPair(key, value);

        public const string SemanticCacheEntryTableName = "SemanticCacheEntry";
        /// <summary>
        /// Computed from the table name and used as the id column when deleting rows.
        /// </summary>
        private string TableId { get; } = CompiledCodeCacheDatabaseConnection.TableId(SemanticCacheEntryTableName);
        private readonly SemanticCacheEntryIdAndRevisionTokenCache m_semanticCacheEntryIdAndRevisionTokenCache;
        private readonly CompiledCodeCacheDatabaseConnection m_connection;
        private readonly BuildSpecTableAccess m_buildSpecTable;
    }
}
