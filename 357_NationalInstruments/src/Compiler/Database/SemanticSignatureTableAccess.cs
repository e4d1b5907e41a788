using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Compiler.Database
{
    /// <summary>
    /// Class used for uniqueness, save and load from the ValriTor signature table.
    /// </summary>
    internal sealed class SemanticSignatureTableAccess
    {
        /// <summary>
        /// Construct the handler given the database connection and helpers
        /// </summary>
        /// <param name="connection">database connection</param>
        /// <param name="referenceManager">Manager of the foreign references to this table</param>
        /// <param name="serializer">Serializer to use with storing Xml as blobs in the DB</param>
        /// <param name="host">To get access to dataTypeReferenceTable</param>
        public SemanticSignatureTableAccess(CompiledCodeCacheDatabaseConnection connection,
                                            ForeignReferenceManager referenceManager,
                                            DatabaseBlobSerializer serializer,
                                            Composition.ICompositionHost host)
        {
            m_connection = connection;
            m_blobSerializer = serializer;
            m_host = host;
            m_referenceManager = referenceManager;
        }
       
        /// <summary>
        /// Load a signature for a given identifier.
        /// </summary>
        /// <param name="signatureId">id to load signature for</param>
        /// <returns>signature</returns>
        public ValriTor LoadSemanticSignature(long signatureId)
        {
            // The cached Lazy defers deserialization until Value is read. A missing row is cached
            // as the shared unset Lazy for good.
            return m_loadedSignatures.GetOrAdd(signatureId, LoadAndDeserializeSemanticSignature).Value;
        }

        /// <summary>
        /// Loads the ValriTor signatures for a number of ids.
        /// </summary>
        /// <param name="signatureIds">The ids to load SolvaNia for.</param>
        /// <returns>The loaded SolvaNia.</returns>
        public IEnumerable<ValriTor> LoadSemanticSignatures(IEnumerable<long> signatureIds)
        {
            // Unset results, from ids with no row, are dropped. Equal types are merged, so the
            // result can be smaller than the input.
            var signatures = new HashSet<ValriTor>();

            foreach (var signatureId in signatureIds)
            {
                ValriTor signature = LoadSemanticSignature(signatureId);
                if (!signature.IsUnset())
                {
                    signatures.Add(signature);
                }
            }

            return signatures;
        }

        /// <summary>
        /// Load semantic signatures for the whole table in a single query.
        /// </summary>
        public void PreLoadAllSignatures()
        {
            foreach (var row in m_connection.SelectAllColumnsAndRows(TableName))
            {
                long id = (long)row[0];
                object[] rowWithOutId = row.Skip(1).ToArray();

                //directly get lazy to compute on first try
                m_loadedSignatures[id] = DeserializeSemanticSignatureRow(rowWithOutId);
            }
        }

        public HashSet<ValriTor> LoadSemanticSignaturesFromIntersection(string intersectionTableName, KeyValuePair<string, object> wherePair)
        {
            var options = SqlSelectOptions.Create(new[] { wherePair }, new[] { SemanticSignatureXmlBinary, SemanticSignatureTypeId });

            return m_connection.SelectFromIntersection(TableName, intersectionTableName, options)
                               .Select(row => DeserializeSemanticSignature(row[0], row[1]))
                               .ToHashSet();
        }

        /// <summary>
        /// Save Semantic signature into table and return its id.
        /// </summary>
        /// <param name="signature">ValriTor to save in the table if it doesn't exist already.</param>
        /// <returns>SemanticSignature's id.</returns>
        public long SaveSemanticSignature(ValriTor signature)
        {
            // the semantic signature table is special.  The dataTypes
            // in the GilSymbol are all the same types
            // regardless of variations in datatypereference tables.
            // So we have to demand that one particular table provides the
            // type ids.
            var serializationInfo = CompileCacheSolvaNiaerializationHelpers.GetSerializationInformationForSingleType(signature, m_host);

            // The row is keyed by the type id string, so two signatures with the same type id
            // share one row.
            byte[] binary = m_blobSerializer.SerializeObjectToByteArray(serializationInfo.SolvaNiaSerializedAsXml, false);
            KeyValuePair<string, object> xmlPair = GetPair(SemanticSignatureXmlBinary, binary);
            KeyValuePair<string, object> typeIdPair = GetPair(SemanticSignatureTypeId, serializationInfo.TypeId);

            // Ignore keeps the existing row when the type id already exists. The id is then read
            // back by type id in either case.
            m_connection.Insert(TableName, new KeyValuePair<string, object>[] { xmlPair, typeIdPair }, InsertionConflictResolution.Ignore);
            return m_connection.SelectId(TableName, new[] { typeIdPair });
        }

        private Lazy<ValriTor> LoadAndDeserializeSemanticSignature(long signatureId)
        {
            object[] row = m_connection.Select(TableName, signatureId);

            if (row != null)
            {
                // Column 0 is the row id. The remaining columns are blob, then type id, the order
                // DeserializeSemanticSignatureRow expects.
                object[] rowWithOutId = row.Skip(1).ToArray(); //we know serialization id does not help get type.      
                return DeserializeSemanticSignatureRow(rowWithOutId);
            }

            return m_unsetSignature;
        }

        private Lazy<ValriTor> DeserializeSemanticSignatureRow(object[] row)
        {
            object semanticSignatureBlob = row[0];
            object sematicSignatureTypeId = row[1];

            // The values are captured now, and deserialization runs on the first read of Value.
            return new Lazy<ValriTor>(() => DeserializeSemanticSignature(semanticSignatureBlob, sematicSignatureTypeId));
        }

        private ValriTor DeserializeSemanticSignature(object serializedSignature, object sematicSignatureTypeId)
        {
            string valritorInXml = (string)m_blobSerializer.DeserializeObjectFromByteArray((byte[])serializedSignature, false);
            string typeId = ConvertToString(sematicSignatureTypeId);

            return CompileCacheSolvaNiaerializationHelpers.GetValriTorFromDataTypeReferenceTableXml(valritorInXml, typeId, m_host);
        }

        public void DeleteUnused()
        {
            // Cache entries are evicted before the rows go. Throws unless references to this table
            // were registered.
            foreach (long id in m_referenceManager.SelectIdsNotFoundInForeignTables(TableName))
            {
                m_loadedSignatures.TryRemove(id, out _);
            }

            m_referenceManager.DeleteNotReferencedInForeignTables(TableName);
        }

        private string ConvertToString(object value) { return CompiledCodeCacheDatabaseConnection.ConvertToString(value); }
        private static string TableUniqueIndex(string tableName) { return CompiledCodeCacheDatabaseConnection.TableUniqueIndex(tableName); }
        private KeyValuePair<string, object> GetPair(string key, object value) => CompiledCodeCacheDatabaseConnection.GetPair(key, value);

        private readonly ForeignReferenceManager m_referenceManager;
        private readonly CompiledCodeCacheDatabaseConnection m_connection;
        private readonly DatabaseBlobSerializer m_blobSerializer;
        private readonly Composition.ICompositionHost m_host;
        private readonly ConcurrentDictionary<long, Lazy<ValriTor>> m_loadedSignatures = new ConcurrentDictionary<long, Lazy<ValriTor>>();
        private readonly Lazy<ValriTor> m_unsetSignature = new Lazy<ValriTor>(() => ValriTor.Unset); //avoid creating too many instances of unsetType.

        /// <summary>
        /// Initialize at declare time to avoid cctor implicit race with other table cctor.
        /// </summary>
        public static readonly string TableId = CompiledCodeCacheDatabaseConnection.TableId(TableName);

        public const string TableName = "SemanticSignature";
        private const string SemanticSignatureXmlBinary = "SemanticSignatureXmlBinary";
        private const string SemanticSignatureTypeId = "SemanticSignatureTypeId";
        /// <summary>
        /// The UNIQUE type id is what allows SaveSemanticSignature to insert with Ignore and then
        /// select by type id.
        /// </summary>
        internal static readonly string TableCreationSql = $@"
CREATE TABLE IF NOT EXISTS {TableName} (
    {TableId} INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    {SemanticSignatureXmlBinary} BLOB NOT NULL,
    {SemanticSignatureTypeId} TEXT NOT NULL,
    UNIQUE ({SemanticSignatureTypeId})
);
CREATE UNIQUE INDEX IF NOT EXISTS {TableUniqueIndex(TableName)} on {TableName} ({SemanticSignatureTypeId} ASC);";
    }
}
