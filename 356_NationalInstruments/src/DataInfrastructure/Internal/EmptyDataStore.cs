using System;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Internal
{
    /// <summary>
    /// Represents an empty raw data store. Used as a static singleton.
    /// </summary>
    internal sealed class EmptyDataStore<TData> : RawDataStore<TData>
    {
        /// <summary>
        /// The private constructor keeps Instance as the only object per type argument, so each
        /// closed generic type has exactly one empty store.
        /// </summary>
        private EmptyDataStore() { }

        /// <summary>
        /// Represents the only instance of this class.
        /// </summary>
        public static readonly RawDataStore<TData> Instance = new EmptyDataStore<TData>();

        /// <summary>
        /// Gets or sets an item from a specific position.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The value at <paramref name="index"/>.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">The value of '<paramref name="index"/>' is less than zero or greater than or equal to the number of items.</exception>
        public override TData this[int index]
        {
            get
            {
                // With Size zero every index is out of range, including zero, so reads always
                // throw.
                throw ExceptionBuilderBase.IndexOutOfRange();
            }
            set
            {
                // Writes throw for the same reason as reads: no index is in range, whatever
                // IsWritable reports.
                throw ExceptionBuilderBase.IndexOutOfRange();
            }
        }

        /// <summary>
        /// Gets the size of the underlying store.
        /// </summary>
        public override int Size
        {
            get
            {
                // Zero here is what makes every indexed access out of range.
                return 0;
            }
        }

        /// <summary>
        /// Gets whether the raw data store's values can be modified.
        /// </summary>
        /// <remarks>
        /// Raw data stores that are immutable may still be volatile.
        /// </remarks>
        public override bool IsWritable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets whether the raw data store's values can be externally modified.
        /// </summary>
        public override bool IsVolatile
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets reference to BufferPool allocation engine
        /// </summary>
        public override BufferPool BufferPool
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Adds a reference to this raw data store. Does nothing for the empty store.
        /// </summary>
        public override void AddReference()
        {
        }

        /// <summary>
        /// Removes a reference from this raw data store. Does nothing for the empty store.
        /// </summary>
        public override void RemoveReference()
        {
        }

        /// <summary>
        /// Returns this instance, since the empty store holds no data to copy.
        /// </summary>
        /// <returns>A RawDataStore that contains the same data.</returns>
        public override RawDataStore<TData> Copy()
        {
            // A copy of a store with no values is indistinguishable from the original, and the
            // reference calls are no-ops, so sharing this instance never changes its own state.
            return this;
        }

        /// <summary>
        /// Gets the index of a given item.
        /// </summary>
        /// <param name="item">The element to locate.</param>
        /// <returns>The index of <paramref name="item"/>.</returns>
        public override int IndexOf(TData item)
        {
            // No item can be found, so the not-found value is returned without comparing, even for
            // null or default items.
            return -1;
        }

        /// <summary>
        /// Transforms the raw data store by the specified handler.
        /// </summary>
        /// <typeparam name="TResult">The result.</typeparam>
        /// <param name="transformer">The transformer.</param>
        /// <returns>
        /// A raw data store resultant from the transformation.
        /// </returns>
        public override RawDataStore<TResult> Transform<TResult>(Func<TData, TResult> transformer)
        {
            // An empty source yields an empty result, so the transformer is never called and may
            // be null; the shared instance for the result type is returned.
            return EmptyDataStore<TResult>.Instance;
        }

        /// <summary>
        /// Transforms the raw data store by the specified handler.
        /// </summary>
        /// <typeparam name="TResult">The result.</typeparam>
        /// <param name="transformer">The transformer.</param>
        /// <returns>
        /// A raw data store resultant from the transformation.
        /// </returns>
        public override RawDataStore<TResult> Transform<TResult>(Func<TData, int, TResult> transformer)
        {
            // The index-taking transformer is likewise never called; with no items there are no
            // indices to pass.
            return EmptyDataStore<TResult>.Instance;
        }

        /// <summary>
        /// Attempts to join this RawDataStore with another RawDataStore if possible.
        /// </summary>
        /// <param name="other">The raw data store.</param>
        /// <returns>The joined raw data store, which for the empty store is <paramref name="other"/>.</returns>
        public override RawDataStore<TData> TryJoin(RawDataStore<TData> other)
        {
            // Joining adds nothing, so the other store comes back as is, even when it is null or
            // this same instance.
            return other;
        }

        /// <summary>Returns a string that represents the current object.</summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // The fixed text names the store by its state, since there are no values to list.
            return "Empty";
        }
    }
}
