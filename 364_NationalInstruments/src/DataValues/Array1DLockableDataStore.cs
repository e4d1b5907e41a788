using System;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Provides a Lockable data store backed by an array.
    /// </summary>
    /// <typeparam name="TSource">The underlying source type.</typeparam>
    /// <typeparam name="TData">The underlying data type.</typeparam>
    public abstract partial class Array1DLockableDataStore<TSource, TData> : Array1DDataStoreBase<TData>
    {
        /// <summary>
        /// Gets the helper class used to manage lifetimes for <see cref="Array1DLockableDataStore{TSource,TData}"/> instances.
        /// </summary>
        protected LockableDataStoreHelper<TSource> Helper { get; }

        /// <summary>
        /// Gets the cached value of the size of this datastore.
        /// </summary>
        private Nullable<int> _size;

        /// <inheritdoc/>
        public override int Size
        {
            get
            {
                // The length is read once and cached, which assumes the array this store returns
                // keeps the same length.
                return _size ?? (_size = GetArray().Length).Value;
            }
        }

        /// <summary>
        /// Gets the cached lifetime provider name-value pair trait.
        /// </summary>
        public NamedValueTrait CachedLifetimeProviderTrait
        {
            get
            {
                return Helper.CachedLifetimeProviderTrait;
            }
        }

        /// <inheritdoc/>
        public override void AddReference()
        {
            // Each AddReference must be matched by a RemoveReference so the helper can release the
            // shared source.
            Helper.AddReference();
        }

        /// <inheritdoc/>
        public override void RemoveReference()
        {
            Helper.RemoveReference();
        }
    }
}
