// Written new (service infrastructure library, not in the tree): moves the systems, groups and jobs of the older
// systems management store into the service's store, once.
using System.Linq;
using System.Threading.Tasks;
using MongoDB.Bson;
using MongoDB.Driver;
using NationalInstruments.Skyline.DataStore;
using NationalInstruments.Skyline.DataStore.Core;
using NationalInstruments.SystemLink.Auth;

namespace NationalInstruments.SystemsManagementService.Infrastructure.Migration
{
    /// <summary>
    /// Reads the version document from the target database first and stops when it is already at
    /// CurrentVersion. Otherwise it copies the listed collections from the source database into the
    /// target, if the two differ. It then records CurrentVersion, so later calls return at once.
    /// </summary>
    public class MigrationManager
    {
        /// <summary>
        /// The data version this service writes; a store at this version is not migrated again.
        /// </summary>
        public const int CurrentVersion = 1;

        private readonly IDataStoreConnectionProvider _source;
        private readonly IDataStoreConnectionProvider _target;
        private readonly IUserServicesClient _userServicesClient;
        private readonly string _whitelistedApiKey;
        /// <summary>
        /// Fixed in the constructor as groups, systems, jobs, and copied in that order.
        /// </summary>
        private readonly string[] _collections;
        /// <summary>
        /// Holds the version record, a document with an integer "version" field that the end of
        /// MigrateAsync rewrites.
        /// </summary>
        private readonly string _versionCollection;

        public MigrationManager(
            IDataStoreConnectionProvider source,
            IDataStoreConnectionProvider target,
            IUserServicesClient userServicesClient,
            string whitelistedApiKey,
            string groupsCollection,
            string systemsCollection,
            string jobsCollection,
            string versionCollection)
        {
            _source = source;
            _target = target;
            _userServicesClient = userServicesClient;
            _whitelistedApiKey = whitelistedApiKey;
            _collections = new[] { groupsCollection, systemsCollection, jobsCollection };
            _versionCollection = versionCollection;
        }

        /// <summary>
        /// Copies each document of the older store that the service's store lacks (matched by its _id); documents
        /// without an organization are given the default organization. Repeating a partly done migration is safe.
        /// </summary>
        public async Task MigrateAsync()
        {
            var target = Database(_target);
            var versions = target.GetCollection<BsonDocument>(_versionCollection);
            // No filter or sort is given, so the first document found is taken. A successful run
            // leaves just one there.
            var version = await versions.Find(FilterDefinition<BsonDocument>.Empty).FirstOrDefaultAsync().ConfigureAwait(false);
            // A document lacking "version" reads as 0 and so is migrated. For example, a stored 1
            // meets CurrentVersion 1 and returns.
            if (version != null && version.GetValue("version", 0).ToInt32() >= CurrentVersion)
            {
                return;
            }

            var sourceSettings = _source.GetDataStoreConnectionSettings();
            var targetSettings = _target.GetDataStoreConnectionSettings();
            // When both providers name the same connection string and database, every _id would
            // already be present, so the copy is skipped and only the version is written.
            if (sourceSettings.ConnectionString != targetSettings.ConnectionString || sourceSettings.Database != targetSettings.Database)
            {
                var source = Database(_source);
                // Fetched at most once per run, and only when a document without orgId is met.
                string defaultOrgId = null;
                foreach (var name in _collections)
                {
                    var targetCollection = target.GetCollection<BsonDocument>(name);
                    // Each source collection is loaded whole into memory before its documents are
                    // checked and inserted.
                    foreach (var document in await source.GetCollection<BsonDocument>(name).Find(FilterDefinition<BsonDocument>.Empty).ToListAsync().ConfigureAwait(false))
                    {
                        // A document whose _id the target already holds is skipped, so a rerun
                        // after a failure only adds what is missing.
                        if (await targetCollection.CountDocumentsAsync(Builders<BsonDocument>.Filter.Eq("_id", document["_id"])).ConfigureAwait(false) > 0)
                        {
                            continue;
                        }

                        if (!document.Contains("orgId"))
                        {
                            defaultOrgId ??= (await _userServicesClient.GetSystemLinkOrgAsync(_whitelistedApiKey).ConfigureAwait(false)).Id;
                            // Only the in-memory copy gains orgId; the source document is not
                            // written back.
                            document["orgId"] = defaultOrgId;
                        }

                        await targetCollection.InsertOneAsync(document).ConfigureAwait(false);
                    }
                }
            }

            // Reached only after every collection is copied, so a failure above leaves no version
            // and the next call repeats the copy.
            await versions.DeleteManyAsync(FilterDefinition<BsonDocument>.Empty).ConfigureAwait(false);
            await versions.InsertOneAsync(new BsonDocument("version", CurrentVersion)).ConfigureAwait(false);
        }

        /// <summary>
        /// Creates a new MongoClient from the provider's connection string on each call.
        /// </summary>
        private static IMongoDatabase Database(IDataStoreConnectionProvider provider)
        {
            var settings = provider.GetDataStoreConnectionSettings();
            return new MongoClient(settings.ConnectionString).GetDatabase(settings.Database);
        }
    }
}
