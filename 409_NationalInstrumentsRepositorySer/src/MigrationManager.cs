/*
 * Brings the repository's MongoDB data up to data version 10, with one upgrade step for each
 * starting version from 0 to 9. The current version is read from a DataVersion collection that
 * keeps a history of stamps, where the newest by timestamp wins, and each completed step appends a
 * new stamp. Steps work on raw BSON documents in the Job, Feed, Package and UpdateDescriptorList
 * collections, removing, renaming or setting fields or deleting documents. The last step moves
 * package files from a local folder into the package content repository. A downgrade renames the
 * existing collections to backups and stamps the latest version.
 */
using MongoDB.Bson;
using MongoDB.Driver;
using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.RepositoryService.WebApi.Repository.Core;
using NationalInstruments.Skyline.DataStore.Core;
using NationalInstruments.SystemLink.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.RepositoryService.WebApi
{
    /// <summary>
    /// Handles data migrations performed on run of the service.
    /// </summary>
    public class MigrationManager : DataMigrationManager
    {
        // Collection Names
        private const string FeedCollectionName = "Feed";
        private const string PackageCollectionName = "Package";
        private const string JobCollectionName = "Job";
        private const string UpdateDescriptorCollectionName = "UpdateDescriptorList";
        private const string DataVersionCollectionName = "DataVersion";

        // Data Folders
        private const string PackageDirectory = "packages";

        // Database
        private readonly IMongoDatabase _database;

        // Collections
        private readonly IMongoCollection<DataVersionModel> _dataVersionCollection;
        private readonly IMongoCollection<BsonDocument> _jobCollection;
        private readonly IMongoCollection<BsonDocument> _feedCollection;
        private readonly IMongoCollection<BsonDocument> _packageCollection;
        private readonly IMongoCollection<BsonDocument> _updateDescriptorCollection;

        // Interface implementations
        private readonly IAuthenticationFacade _authenticationFacade;
        private readonly PackageContentRepository _packageContentRepository;

        // Configuration
        private readonly string _packagePoolPath;

        // Properties
        public override int LatestVersion => 10;
        /// <summary>
        /// Maps a starting version to the step that upgrades from it; each step returns the version
        /// it reaches, one higher than its key, and the chain ends at 9 returning 10 to match
        /// LatestVersion.
        /// </summary>
        private readonly Dictionary<int, Func<Task<int>>> _migrations;

        internal MigrationManager(
            ILogger logger,
            IAuthenticationFacade authenticationFacade,
            PackageContentRepository packageContentRepository,
            ConnectionSettings connectionSettings,
            string baseFilePath)
            : base(logger)
        {
            _authenticationFacade = authenticationFacade;
            _packageContentRepository = packageContentRepository;
            // Package files awaiting migration sit in the packages folder under the base path,
            // e.g. base /data gives /data/packages.
            _packagePoolPath = Path.Combine(baseFilePath, PackageDirectory);

            var client = new MongoClient(connectionSettings.ConnectionString);
            _database = client.GetDatabase(connectionSettings.Database);

            _dataVersionCollection = _database.GetCollection<DataVersionModel>(DataVersionCollectionName);
            _jobCollection = _database.GetCollection<BsonDocument>(JobCollectionName);
            _feedCollection = _database.GetCollection<BsonDocument>(FeedCollectionName);
            _packageCollection = _database.GetCollection<BsonDocument>(PackageCollectionName);
            _updateDescriptorCollection = _database.GetCollection<BsonDocument>(UpdateDescriptorCollectionName);

            _migrations = new Dictionary<int, Func<Task<int>>>
            {
                {0, RunMigrationZero},
                {1, RunMigrationOne},
                {2, RunMigrationTwo},
                {3, RunMigrationThree},
                {4, RunMigrationFour},
                {5, RunMigrationFive },
                {6, RunMigrationSix },
                {7, RunMigrationSeven },
                {8, RunMigrationEight },
                {9, RunMigrationNine },
            };
        }

        public override async Task<int> GetCurrentVersion()
        {
            var filter = Builders<DataVersionModel>.Filter.Empty;
            var versions = await _dataVersionCollection.Find(filter).ToListAsync();

            // Every stamp is loaded and the one with the latest Timestamp wins, so stamps are
            // appended rather than overwritten; e.g. stamps 3 then 4 give 4.
            var latestVersion = versions.OrderByDescending(t => t.Timestamp).FirstOrDefault();

            if (latestVersion == null)
            {
                // An empty collection means the store has never been stamped, so migration starts
                // at step zero.
                return 0;
            }

            return latestVersion.Version;
        }

        public override async Task UpdateVersion(int version)
        {
            // Each call inserts a new stamp with a fresh ObjectId and the current UTC time instead
            // of updating an old one, which is what lets GetCurrentVersion pick the newest.
            var dataVersion = new DataVersionModel() { Id = ObjectId.GenerateNewId().ToString(), Timestamp = DateTime.UtcNow, Version = version };

            await _dataVersionCollection.InsertOneAsync(dataVersion);
        }

        /// <summary>
        /// Returns null for versions with no step, such as 10 or a negative number, which the base
        /// class turns into a NotSupportedException.
        /// </summary>
        public override Func<Task<int>> GetMigration(int version) => _migrations.TryGetValue(version, out var migration) ? migration : null;

        public override async Task HandleDowngrade()
        {
            // Backup all data before making changes
            await BackupCollection(JobCollectionName);
            await BackupCollection(UpdateDescriptorCollectionName);
            await BackupCollection(FeedCollectionName);
            await BackupCollection(PackageCollectionName);

            // With the latest version stamped, the base class rereads 10 afterwards and runs no
            // migration steps over the backed-up data.
            await UpdateVersion(LatestVersion);
        }

        private async Task BackupCollection(string collectionName)
        {
            // Lists only a collection with this exact name, so a missing collection is skipped
            // instead of being passed to the rename.
            var filter = Builders<BsonDocument>.Filter.Eq("name", collectionName);
            var collections = await _database.ListCollections(new ListCollectionsOptions { Filter = filter }).ToListAsync();

            if (collections.Any())
            {
                // The backup name ends with the current UTC time, so backups made at different
                // times do not share a name.
                var backupCollection = $"{collectionName}_backup_{DateTime.UtcNow}";
                await _database.RenameCollectionAsync(collectionName, backupCollection);
            }
        }

        /// <summary>
        /// Step 0 to 1 drops the ResourceUri field from every job; documents without that field are
        /// unaffected.
        /// </summary>
        private async Task<int> RunMigrationZero()
        {
            var jobFilter = Builders<BsonDocument>.Filter.Empty;
            var jobUpdate = Builders<BsonDocument>.Update.Unset("ResourceUri");
            await _jobCollection.UpdateManyAsync(jobFilter, jobUpdate);

            return 1;
        }

        /// <summary>
        /// Step 1 to 2; the collection itself remains, and only its documents are removed.
        /// </summary>
        private async Task<int> RunMigrationOne()
        {
            // Delete all update descriptors
            await _updateDescriptorCollection.DeleteManyAsync(Builders<BsonDocument>.Filter.Empty);

            return 2;
        }

        /// <summary>
        /// Step 2 to 3; Rename only touches documents that still have the old field, so documents
        /// that were already renamed are left alone.
        /// </summary>
        private async Task<int> RunMigrationTwo()
        {
            // Rename Packages to PackageReferences
            var filter = Builders<BsonDocument>.Filter.Empty;
            var update = Builders<BsonDocument>.Update
                .Rename("Packages", "PackageReferences");
            await _feedCollection.UpdateManyAsync(filter, update);

            // Rename References to FeedReferences
            update = Builders<BsonDocument>.Update
                .Rename("References", "FeedReferences");
            await _packageCollection.UpdateManyAsync(filter, update);

            return 3;
        }

        /// <summary>
        /// Steps 3 through 6 each clear the whole Job collection, so a store at version 3 has its
        /// jobs deleted four times on the way to 7.
        /// </summary>
        private async Task<int> RunMigrationThree()
        {
            await DeleteAllJobs();

            return 4;
        }

        private async Task<int> RunMigrationFour()
        {
            await DeleteAllJobs();

            return 5;
        }

        private async Task<int> RunMigrationFive()
        {
            await DeleteAllJobs();

            return 6;
        }

        private async Task<int> RunMigrationSix()
        {
            await DeleteAllJobs();

            return 7;
        }

        /// <summary>
        /// Step 7 to 8 gives every feed, whatever its current Workspace, the global default
        /// workspace id from the authentication facade.
        /// </summary>
        private async Task<int> RunMigrationSeven()
        {
            // Add the 'Workspace' property to all feeds
            var defaultWorkspaceId = await _authenticationFacade.GetGlobalDefaultWorkspaceIdForMigration();

            var filter = Builders<BsonDocument>.Filter.Empty;
            var update = Builders<BsonDocument>.Update.Set("Workspace", defaultWorkspaceId);
            await _feedCollection.UpdateManyAsync(filter, update);

            return 8;
        }

        private async Task<int> RunMigrationEight()
        {
            // Add the 'OrgId' property to all DB collections
            var orgId = await _authenticationFacade.GetOrgIdForMigration();

            var filter = Builders<BsonDocument>.Filter.Empty;
            var update = Builders<BsonDocument>.Update.Set("OrgId", orgId);

            // One filter and update are applied to the four collections one after another; if a
            // call fails partway, the earlier collections keep their new OrgId while the stamp
            // stays at 8.
            await _jobCollection.UpdateManyAsync(filter, update);
            await _feedCollection.UpdateManyAsync(filter, update);
            await _packageCollection.UpdateManyAsync(filter, update);
            await _updateDescriptorCollection.UpdateManyAsync(filter, update);

            return 9;
        }

        private async Task<int> RunMigrationNine()
        {
            // Store the Package files in MongoDb and out of the package pool.

            var filter = Builders<BsonDocument>.Filter.Exists("FileId", false);
            // Only packages without a FileId are picked up, so packages already moved in an
            // earlier interrupted run are not stored twice.
            var packages = await _packageCollection.Find(filter).ToListAsync();

            foreach (var package in packages)
            {
                var fileName = package["Metadata"]["FileName"].AsString;
                var fileId = await MigratePackageToDb(fileName);

                // A null id from a failed file read leaves that package without a FileId; the loop
                // moves on and the step still returns 10.
                if (!string.IsNullOrEmpty(fileId))
                {
                    await UpdatePackageMetadata(package["_id"].AsObjectId, fileId);
                }
            }

            return 10;
        }

        private async Task UpdatePackageMetadata(ObjectId id, string fileId)
        {
            var filter = Builders<BsonDocument>.Filter.Eq("_id", id);
            var update = Builders<BsonDocument>.Update.Set("FileId", fileId);

            await _packageCollection.UpdateOneAsync(filter, update);
        }

        private async Task<string> MigratePackageToDb(string fileName)
        {
            try
            {
                var filePath = Path.Combine(_packagePoolPath, fileName);
                string fileId;

                // The stream is disposed before deletion, so the file is no longer held open when
                // DeleteFile runs.
                using (var stream = File.OpenRead(filePath))
                {
                    fileId = await _packageContentRepository.StorePackage(fileName, stream);
                }

                // Deletion happens only after StorePackage returns an id; a failed delete is
                // logged in DeleteFile and the id is still returned.
                DeleteFile(filePath);
                return fileId;
            }
            catch (IOException ex)
            {
                // Only IOException is caught, which includes a missing file; other exceptions,
                // such as those from the content repository, propagate and stop the migration.
                Logger.LogError($"Could not migrate package '{fileName}', error: {ex}, Skipping...");
            }

            return null;
        }

        private void DeleteFile(string filePath)
        {
            try
            {
                File.Delete(filePath);
            }
            catch (IOException ex)
            {
                Logger.LogError($"Could not delete migrated package on disk '{filePath}', error: {ex}.");
            }
        }

        /// <summary>
        /// Removes every job document but leaves the empty Job collection in place.
        /// </summary>
        private async Task DeleteAllJobs()
        {
            var jobFilter = Builders<BsonDocument>.Filter.Empty;

            await _jobCollection.DeleteManyAsync(jobFilter);
        }
    }
}
