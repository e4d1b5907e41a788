// Written new (the data store library the salt service names, not in the tree): the synchronous data providers over
// the MongoDB driver.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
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
    /// The database a service's data providers share.
    /// </summary>
    public interface IMongoDataContext
    {
        IMongoDatabase Database { get; }
    }

    public class MongoDataContext : IMongoDataContext
    {
        public MongoDataContext(ConnectionSettings connectionSettings)
        {
            Database = new MongoClient(connectionSettings.ConnectionString).GetDatabase(connectionSettings.Database);
        }

        public IMongoDatabase Database { get; }
    }

    /// <summary>
    /// The items of one collection, stored as the registrar maps their type.
    /// </summary>
    public class MongoDataProvider<T> : ISelectableDataProvider<T>
    {
        private const int DuplicateKeyErrorCode = 11000;

        /// <summary>
        /// The registrar sets up how the type is stored before its collection is made.
        /// </summary>
        public MongoDataProvider(IMongoDataContext context, string collectionName, IBsonDataModelRegistrar registrar)
        {
            registrar?.RegisterModel();
            Collection = context.Database.GetCollection<T>(collectionName);
        }

        protected IMongoCollection<T> Collection { get; }

        public IEnumerable<T> GetAll() => Collection.Find(FilterDefinition<T>.Empty).ToList();

        public IEnumerable<T> Get(Expression<Func<T, bool>> match) => Collection.Find(match).ToList();

        public IEnumerable<T> Get(Expression<Func<T, bool>> match, PaginationQuery page)
            => Collection.Find(match).Skip(page.Skip).Limit(page.Take).ToList();

        public IEnumerable<T> Get(Expression<Func<T, bool>> match, OrderByQuery<T> orderBy, PaginationQuery page)
            => Collection.Find(match).SortBy(orderBy.KeySelector).Skip(page.Skip).Limit(page.Take).ToList();

        /// <summary>
        /// The projection is taken of each matching item as it is read.
        /// </summary>
        public IEnumerable<TResult> Get<TResult>(Expression<Func<T, bool>> match, Expression<Func<T, TResult>> projection)
            => Get(match).Select(projection.Compile()).ToList();

        public IQueryable<T> AsQueryable() => Collection.AsQueryable();

        public long Count(Expression<Func<T, bool>> match) => Collection.CountDocuments(match);

        public long CountAll() => Collection.CountDocuments(FilterDefinition<T>.Empty);

        public void Insert(T item) => Insert(new[] { item });

        public void Insert(IEnumerable<T> items)
        {
            var list = items.ToList();
            if (list.Count == 0)
            {
                return;
            }

            try
            {
                Collection.InsertMany(list, new InsertManyOptions { IsOrdered = false });
            }
            catch (MongoBulkWriteException<T> e) when (e.WriteErrors.Any(error => error.Code == DuplicateKeyErrorCode))
            {
                throw new ProviderDuplicateKeyException<T>(e.WriteErrors.Where(error => error.Code == DuplicateKeyErrorCode).Select(error => list[error.Index]), e);
            }
        }

        public long Update(Expression<Func<T, bool>> match, Changes<T> changes)
        {
            var update = Builders<T>.Update.Combine(changes.Select(change => Set(change.Key, change.Value)));
            return Collection.UpdateMany(match, update).ModifiedCount;
        }

        public long Delete(Expression<Func<T, bool>> match) => Collection.DeleteMany(match).DeletedCount;

        /// <summary>
        /// The field the expression names, rendered as the type is stored, set to the value.
        /// </summary>
        private static UpdateDefinition<T> Set(LambdaExpression field, object value)
        {
            var set = typeof(MongoDataProvider<T>).GetMethod(nameof(SetTyped), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .MakeGenericMethod(field.ReturnType);
            return (UpdateDefinition<T>)set.Invoke(null, new[] { field, value });
        }

        private static UpdateDefinition<T> SetTyped<TField>(Expression<Func<T, TField>> field, TField value) => Builders<T>.Update.Set(field, value);
    }
}
