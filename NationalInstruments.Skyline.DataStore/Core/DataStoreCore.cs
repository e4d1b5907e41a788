using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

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
    /// A collection of documents of one type that can be queried, inserted into, replaced in and deleted from.
    /// </summary>
    public interface IDataProvider<T>
    {
        Task<IEnumerable<T>> Get(Expression<Func<T, bool>> match);

        Task<long> Count(Expression<Func<T, bool>> match);

        Task Insert(IEnumerable<T> items);

        /// <summary>
        /// Replaces the first document that matches; with upsert, inserts the item when none does. True when a
        /// document was replaced or inserted.
        /// </summary>
        Task<bool> Replace(Expression<Func<T, bool>> match, T item, bool upsert = false);

        Task Delete(Expression<Func<T, bool>> match);

        /// <summary>
        /// Creates the indexes, or updates those whose keys changed under the same name.
        /// </summary>
        Task CreateOrUpdateIndexes(IEnumerable<IndexSpecification<T>> indexes);
    }

    /// <summary>
    /// A collection whose queries may return only some fields of each document.
    /// </summary>
    public interface ISelectableDataProvider<T> : IDataProvider<T>
    {
        /// <summary>
        /// The documents that match; with fields, only those fields (dotted member paths such as
        /// "Package.Name") are read, the others stay unset.
        /// </summary>
        Task<IEnumerable<T>> Get(Expression<Func<T, bool>> match, IEnumerable<string> fields);
    }

    public enum IndexKeyOrderBy
    {
        Ascending,
        Descending
    }

    public class IndexKeySelectorProperties
    {
        public IndexKeyOrderBy OrderBy { get; set; } = IndexKeyOrderBy.Ascending;
    }

    /// <summary>
    /// One key of an index, ascending unless its properties say otherwise.
    /// </summary>
    public class IndexKeySelector<T>
    {
        public IndexKeySelector(Expression<Func<T, object>> selector, IndexKeySelectorProperties properties = null)
        {
            Selector = selector;
            Properties = properties ?? new IndexKeySelectorProperties();
        }

        public Expression<Func<T, object>> Selector { get; }

        public IndexKeySelectorProperties Properties { get; }
    }

    /// <summary>
    /// A named index over one or more keys, in order; a unique index refuses a second document with the same keys.
    /// </summary>
    public class IndexSpecification<T>
    {
        private IndexSpecification()
        {
        }

        public string Name { get; private set; }

        public bool Unique { get; private set; }

        public IReadOnlyList<IndexKeySelector<T>> Keys => _keys;

        private readonly List<IndexKeySelector<T>> _keys = new List<IndexKeySelector<T>>();

        public class Builder
        {
            private readonly IndexSpecification<T> _specification = new IndexSpecification<T>();

            public Builder AddKeySelector(IndexKeySelector<T> keySelector)
            {
                _specification._keys.Add(keySelector);
                return this;
            }

            public Builder WithUnique(bool unique)
            {
                _specification.Unique = unique;
                return this;
            }

            public Builder WithName(string name)
            {
                _specification.Name = name;
                return this;
            }

            public IndexSpecification<T> Build() => _specification;
        }
    }
}
