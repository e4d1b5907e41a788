using System;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Provides a lockable version of a 2D vector data store.
    /// </summary>
    /// <typeparam name="TData">The underlying Data Type.</typeparam>
    internal sealed partial class Array2DLockableDataStore<TData> : Array2DDataStoreBase<TData>
    {
        /// <summary>
        /// Used as a helper so this class can inherit from
        /// <see cref="Array2DDataStoreBase{TData}"/> and then use the
        /// lockable data store base class via composition.
        /// </summary>
        private readonly LockableDataStoreHelper<TData[,]> _helper;

        /// <inheritdoc/>
        public override int Rows { get; }

        /// <inheritdoc/>
        public override int Columns { get; }

        /// <summary>
        /// Gets the cached lifetime provider name-value pair trait.
        /// </summary>
        public NamedValueTrait CachedLifetimeProviderTrait => _helper.CachedLifetimeProviderTrait;

        /// <inheritdoc/>
        protected override TData[,] GetArray()
        {
            // Every read goes through the helper's current value.
            return _helper.Value;
        }

        /// <inheritdoc/>
        public override void AddReference()
        {
            // Reference calls go to the helper, so AddReference and RemoveReference must stay
            // balanced.
            _helper.AddReference();
        }

        /// <inheritdoc/>
        public override void RemoveReference()
        {
            _helper.RemoveReference();
        }
    }
}
