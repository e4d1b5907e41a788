/*
 * Reads the MongoDB connection string from the service settings, opens one client and database per
 * MongoDataContext, and serves one collection per MongoDataProvider through the generic data
 * provider interfaces. A provider runs its model registrar, when one is given, before it asks the
 * database for its collection, and then maps each query, count, replace, insert, delete and index
 * request onto the driver's calls for that collection. Field projections pass through
 * ToElementPath, which turns member paths into the element names that the registered class maps
 * store them under. The connection settings are computed once, when the connection provider is
 * built, and are then handed out unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Driver;
using NationalInstruments.Skyline.DataStore.Core;

namespace NationalInstruments.Skyline.DataStore.Providers.Mongo
{
    /// <summary>
    /// Registers how a model type is stored (its BSON class map); registering twice does nothing.
    /// </summary>
    public interface IBsonDataModelRegistrar
    {
        void RegisterModel();
    }

    /// <summary>
    /// The MongoDB connection from the service's settings: "Mongo.CustomConnectionString" is the
    /// connection string, and the database is the one it names, else "nirepo".
    /// </summary>
    public class MongoDataStoreConnectionProvider : IDataStoreConnectionProvider
    {
        /// <summary>
        /// Read once, in the constructor; a missing or empty value makes construction throw, so a
        /// provider never exists without a connection string.
        /// </summary>
        public const string ConnectionStringSetting = "Mongo.CustomConnectionString";
        public const string DefaultDatabase = "nirepo";

        private readonly ConnectionSettings _connectionSettings;

        public MongoDataStoreConnectionProvider(IServiceSettings settings)
        {
            var connectionString = settings.GetSetting(ConnectionStringSetting);
            if (string.IsNullOrEmpty(connectionString))
            {
                throw new ArgumentException($"The setting {ConnectionStringSetting} is required.", nameof(settings));
            }

            var database = new MongoUrl(connectionString).DatabaseName;
            _connectionSettings = new ConnectionSettings(connectionString, string.IsNullOrEmpty(database) ? DefaultDatabase : database);
        }

        public ConnectionSettings GetDataStoreConnectionSettings() => _connectionSettings;
    }

    /// <summary>
    /// The database a service's data providers share.
    /// </summary>
    public class MongoDataContext
    {
        public MongoDataContext(ConnectionSettings connectionSettings)
        {
            // Each context makes its own MongoClient, so providers built from the same context
            // share one client and one database.
            Database = new MongoClient(connectionSettings.ConnectionString).GetDatabase(connectionSettings.Database);
        }

        public IMongoDatabase Database { get; }
    }

    public class MongoDataProvider<T> : ISelectableDataProvider<T>
    {
        private readonly IMongoCollection<T> _collection;

        public MongoDataProvider(MongoDataContext dataContext, string collectionName)
            : this(dataContext, collectionName, null)
        {
        }

        /// <summary>
        /// The registrar sets up how the type is stored before its collection is made (which fixes the type's
        /// mapping).
        /// </summary>
        public MongoDataProvider(MongoDataContext dataContext, string collectionName, IBsonDataModelRegistrar registrar)
        {
            registrar?.RegisterModel();
            _collection = dataContext.Database.GetCollection<T>(collectionName);
        }

        public Task<IEnumerable<T>> Get(Expression<Func<T, bool>> match) => Get(match, null);

        /// <summary>
        /// A null match counts every document in the collection; Get treats a null match the same
        /// way.
        /// </summary>
        public Task<long> Count(Expression<Func<T, bool>> match) => _collection.CountDocumentsAsync(match ?? (_ => true));

        public async Task<bool> Replace(Expression<Func<T, bool>> match, T item, bool upsert = false)
        {
            var result = await _collection.ReplaceOneAsync(match, item, new ReplaceOptions { IsUpsert = upsert }).ConfigureAwait(false);
            // MatchedCount counts a match even when the replacement equals the stored document, so
            // a replace that changes nothing still returns true. With upsert and no match,
            // MatchedCount is 0 but UpsertedId is set, so the result is also true; without upsert
            // and no match it is false.
            return result.MatchedCount > 0 || result.UpsertedId != null;
        }

        public async Task<IEnumerable<T>> Get(Expression<Func<T, bool>> match, IEnumerable<string> fields)
        {
            var find = _collection.Find(match ?? (_ => true));
            // Only a null field list skips the projection; an empty list still builds one, from no
            // fields.
            if (fields != null)
            {
                var projection = Builders<T>.Projection.Combine(fields.Select(f => Builders<T>.Projection.Include(ToElementPath(typeof(T), f))));
                // Project<T> keeps the result type T, so members left out of the projection come
                // back at their default values.
                find = find.Project<T>(projection);
            }

            return await find.ToListAsync().ConfigureAwait(false);
        }

        public async Task Insert(IEnumerable<T> items)
        {
            // The items are enumerated exactly once, into a list.
            var list = items.ToList();
            // The driver refuses an empty batch, so nothing is sent when there is nothing to
            // insert.
            if (list.Count > 0)
            {
                await _collection.InsertManyAsync(list).ConfigureAwait(false);
            }
        }

        public Task Delete(Expression<Func<T, bool>> match) => _collection.DeleteManyAsync(match);

        public async Task CreateOrUpdateIndexes(IEnumerable<IndexSpecification<T>> indexes)
        {
            foreach (var index in indexes)
            {
                // Keys are combined in list order, which is the order of the index's keys; for
                // example, keys (Name ascending, Version descending) become {Name: 1, Version:
                // -1}.
                var keys = Builders<T>.IndexKeys.Combine(index.Keys.Select(k => k.Properties.OrderBy == IndexKeyOrderBy.Descending
                    ? Builders<T>.IndexKeys.Descending(k.Selector)
                    : Builders<T>.IndexKeys.Ascending(k.Selector)));
                var model = new CreateIndexModel<T>(keys, new CreateIndexOptions { Name = index.Name, Unique = index.Unique });
                try
                {
                    // Indexes are created one after another; when a later one fails, those before
                    // it stay created.
                    await _collection.Indexes.CreateOneAsync(model).ConfigureAwait(false);
                }
                catch (MongoCommandException ex) when (ex.CodeName == "IndexOptionsConflict" || ex.CodeName == "IndexKeySpecsConflict")
                {
                    // Same name, other keys: the old index gives way to the new one.
                    await _collection.Indexes.DropOneAsync(index.Name).ConfigureAwait(false);
                    // MongoDB refuses an index whose name exists with other keys or options, hence
                    // the drop first; a failure of this second create propagates after the old
                    // index is already dropped.
                    await _collection.Indexes.CreateOneAsync(model).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Turns a dotted member path into the stored element names, through the registered class
        /// maps: "Package.Name" of a type stored as "package" becomes "package.Name".
        /// </summary>
        public static string ToElementPath(Type type, string memberPath)
        {
            var elements = new List<string>();
            foreach (var memberName in memberPath.Split('.'))
            {
                // Each path segment is looked up among the member maps of the current type by
                // member name, not by element name.
                var memberMap = BsonClassMap.LookupClassMap(type).AllMemberMaps.FirstOrDefault(m => m.MemberName == memberName);
                if (memberMap == null)
                {
                    // A segment with no member map keeps its own name and leaves type unchanged,
                    // so the next segment is looked up on the same type.
                    elements.Add(memberName);
                    continue;
                }

                elements.Add(memberMap.ElementName);
                // The walk descends into the member's declared type; for a collection member that
                // is the collection type itself, not its element type.
                type = memberMap.MemberType;
            }

            // For example, "Package.Name", where Package is stored as "package" and Name keeps its
            // name, gives "package.Name"; memberPath must not be null.
            return string.Join(".", elements);
        }
    }
}
