// Written new (the data store library the salt service names, not in the tree; the one beside 409 and 416 is another,
// asynchronous version on net10.0): the synchronous data providers, their changes and paging, and the migrator.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.Shared.Service;

namespace NationalInstruments.Skyline.DataStore.Core
{
    /// <summary>
    /// A data store's connection string and the database the service keeps its data in.
    /// </summary>
    public class ConnectionSettings
    {
        public ConnectionSettings(string connectionString, string database)
        {
            ConnectionString = connectionString;
            Database = database;
        }

        public string ConnectionString { get; }

        public string Database { get; }
    }

    /// <summary>
    /// A page of a query's results: the first <see cref="Skip"/> items are passed over, at most <see cref="Take"/> follow.
    /// </summary>
    public class PaginationQuery
    {
        public PaginationQuery(int skip, int take)
        {
            Skip = skip;
            Take = take;
        }

        public int Skip { get; }

        public int Take { get; }
    }

    /// <summary>
    /// The order of a query's results: ascending by the key the selector reads.
    /// </summary>
    public class OrderByQuery<T>
    {
        public OrderByQuery(Expression<Func<T, object>> keySelector)
        {
            KeySelector = keySelector;
        }

        public Expression<Func<T, object>> KeySelector { get; }
    }

    /// <summary>
    /// The fields an update sets, each with its new value; a later change to a field replaces an earlier one.
    /// </summary>
    public class Changes<T> : IEnumerable<KeyValuePair<LambdaExpression, object>>
    {
        private readonly List<KeyValuePair<LambdaExpression, object>> _changes = new List<KeyValuePair<LambdaExpression, object>>();

        public Changes<T> Add<TField>(Expression<Func<T, TField>> field, TField value)
        {
            _changes.Add(new KeyValuePair<LambdaExpression, object>(field, value));
            return this;
        }

        public Changes<T> AddRange(IEnumerable<KeyValuePair<LambdaExpression, object>> changes)
        {
            _changes.AddRange(changes);
            return this;
        }

        public IEnumerator<KeyValuePair<LambdaExpression, object>> GetEnumerator() => _changes.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// A collection of items of one type that can be read, counted, inserted into, updated and deleted from.
    /// </summary>
    public interface IDataProvider<T>
    {
        IEnumerable<T> GetAll();

        IEnumerable<T> Get(Expression<Func<T, bool>> match);

        IEnumerable<T> Get(Expression<Func<T, bool>> match, PaginationQuery page);

        IEnumerable<T> Get(Expression<Func<T, bool>> match, OrderByQuery<T> orderBy, PaginationQuery page);

        long Count(Expression<Func<T, bool>> match);

        long CountAll();

        void Insert(T item);

        /// <summary>
        /// Inserts every item; when some have the key of a stored item, the others are still inserted and
        /// <see cref="ProviderDuplicateKeyException{T}"/> names those that were not.
        /// </summary>
        void Insert(IEnumerable<T> items);

        /// <summary>
        /// Applies the changes to every item that matches; returns how many were changed.
        /// </summary>
        long Update(Expression<Func<T, bool>> match, Changes<T> changes);

        long Delete(Expression<Func<T, bool>> match);
    }

    /// <summary>
    /// A data provider whose items can be read in part (a projection) or queried with LINQ.
    /// </summary>
    public interface ISelectableDataProvider<T> : IDataProvider<T>
    {
        IEnumerable<TResult> Get<TResult>(Expression<Func<T, bool>> match, Expression<Func<T, TResult>> projection);

        IQueryable<T> AsQueryable();
    }

    /// <summary>
    /// Some of the inserted items have the key of a stored item.
    /// </summary>
    [Serializable]
    public class ProviderDuplicateKeyException<T> : Exception
    {
        public ProviderDuplicateKeyException(IEnumerable<T> duplicateItems, Exception innerException)
            : base("Some items have the key of a stored item.", innerException)
        {
            DuplicateItems = duplicateItems.ToList();
        }

        public IEnumerable<T> DuplicateItems { get; }
    }

    /// <summary>
    /// Brings a service's stored data to the model its code reads.
    /// </summary>
    public interface IDataStoreMigrator
    {
        /// <summary>
        /// Migrates the data of the database the settings name; null when it succeeded.
        /// </summary>
        Error MigrateDatabase(IServiceSettings serviceSettings);
    }
}
