using System;
using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Driver;

namespace NationalInstruments.Skyline.SkylineUtilities
{
    /// <summary>
    /// Manager class for handling data migrations for MongoDB.
    /// </summary>
    public class MongoMigrationManager : DataMigrationManager
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MongoMigrationManager"/> class
        /// using the specified <see cref="IMongoDatabase"/> and database name where
        /// the migration-version associations are stored.
        /// </summary>
        /// <param name="database">The <see cref="IMongoDatabase"/> instance to migrate.</param>
        /// <param name="dataVersionCollectionName">The name of the collection to use to store collection version information.</param>
        public MongoMigrationManager(IMongoDatabase database, string dataVersionCollectionName)
        {
            Database = database;
            // The version collection is created on first insert if absent, and GetCurrentVersion
            // then returns 0.
            DataVersionCollection = Database.GetCollection<DataVersionModel>(dataVersionCollectionName);
            Migrations = new Dictionary<int, Func<int>>();
        }

        /// <summary>
        /// Gets the latest version from the database. Defaults to 0 if the database has no existing version.
        /// </summary>
        /// <returns>The latest version of the database.</returns>
        public override int GetCurrentVersion()
        {
            var filterAll = Builders<DataVersionModel>.Filter.Empty;
            // The newest entry by Timestamp wins, not the highest Version, so a downgrade record
            // written later counts as current.
            var versionModel = DataVersionCollection.Find(filterAll).ToEnumerable().OrderByDescending(t => t.Timestamp).FirstOrDefault();
            // With no version records yet the database is treated as version 0.
            return versionModel == null ? 0 : versionModel.Version;
        }

        /// <summary>
        /// Gets the latest version of the manager.
        /// </summary>
        public override int LatestVersion => 0;

        /// <summary>
        /// Returns the <see cref="Func{T}"/> migration for the provided version.
        /// </summary>
        /// <param name="version">The version that the function will migrate to.</param>
        /// <returns>The function that will migrate to the provided version.</returns>
        public override Func<int> GetMigration(int version)
        {
            // A version with no registered migration yields null rather than throwing.
            return Migrations.TryGetValue(version, out var action) ? action : null;
        }

        /// <summary>
        /// Handles the case of being asked to migrate to an earlier version (i.e., <see langword="false"/> is returned from <see cref="DataMigrationManager.TryMigrate()"/>).
        /// </summary>
        /// <remarks>
        /// <para>
        /// Since migrations are one way (migrating down is not supported), this method just updates the database tracking information to indicate
        /// that the database is at the latest version.
        /// </para>
        /// </remarks>
        public override void HandleDowngrade()
        {
            // No data is changed here; only a new tracking record for LatestVersion is written.
            UpdateVersion(LatestVersion);
        }

        /// <summary>
        /// Backs up the specified collection.
        /// </summary>
        /// <param name="collectionName">The name of the collection to backup.</param>
        /// <returns>
        /// The <b>backed-up</b> collection name
        /// from which users can manually retrieve data in case there are any issues
        /// with the migration logic.
        /// </returns>
        protected string BackupCollection(string collectionName)
        {
            // first check if the specified collection exists to backup
            var filter = Builders<BsonDocument>.Filter.Eq("name", collectionName);
            var options = new ListCollectionsOptions { Filter = filter };
            // The name filter lists at most the one matching collection, so any result means it
            // exists.
            var collections = Database.ListCollections(options);
            // A missing collection gives an empty string, so callers must treat empty as no backup
            // made.
            if (!collections.ToEnumerable().Any())
            {
                // we didn't find one, so don't bother backing up
                return string.Empty;
            }

            // create a new backup collection based off the given collection name and timestamp
            var backupCollectionName = $"{collectionName}_backup_{DateTime.UtcNow}";
            // The backup is a rename, so after this call the original collection name no longer
            // exists until something recreates it. The name uses DateTime.ToString under the
            // current culture, so its format varies by machine.
            Database.RenameCollection(collectionName, backupCollectionName);
            return backupCollectionName;
        }

        /// <summary>
        /// Updates the database with the provided version.
        /// </summary>
        /// <param name="version">The version to update in the database.</param>
        public override void UpdateVersion(int version)
        {
            // Each update inserts a new record instead of overwriting, keeping the version
            // history; GetCurrentVersion reads the newest by Timestamp.
            var dataVersion = new DataVersionModel
            {
                Id = ObjectId.GenerateNewId().ToString(),
                Timestamp = DateTime.UtcNow,
                Version = version
            };
            DataVersionCollection.InsertOne(dataVersion);
        }

        /// <summary>
        /// The <see cref="IMongoDatabase"/> against which to migrate.
        /// </summary>
        protected IMongoDatabase Database { get; }

        /// <summary>
        /// The <see cref="IMongoCollection{T}"/> where the tracking information is stored.
        /// </summary>
        protected IMongoCollection<DataVersionModel> DataVersionCollection { get; }

        /// <summary>
        /// A <see cref="Dictionary{TKey, TValue}"/> mapping database versions to corresponding <see cref="Func{T}"/> migration functions.
        /// Populate this dictionary with the functions for the given database.
        /// The key is the database version, and the value is the function to be run for that version.
        /// </summary>
        protected Dictionary<int, Func<int>> Migrations { get; }
    }
}
