using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Collections.Generic;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Primitives
{
    /// <summary>
    /// ObservableCollectionDescriptor.
    /// </summary>
    /// <typeparam name="TCollection">The collection type.</typeparam>
    /// <typeparam name="TData">The element type.</typeparam>
    public struct ObservableCollectionDescriptor<TCollection, TData> :
            IOpMultiSample<TCollection>, IOpObservable<TCollection>
        where TCollection : class, INotifyCollectionChanged, IList<TData>
    {
        /// <summary>
        /// Index dimension first, element dimension second; Compose checks buffers against this
        /// order.
        /// </summary>
        private static readonly ReadOnlyCollection<Type> _dimensionDataTypes =
            new[]{typeof(Int32), typeof(TData)}.ToReadOnlyCollection();

        /// <summary>
        /// Built lazily and shared per closed generic type; two threads may each build it, and the
        /// later assignment wins.
        /// </summary>
        private static Func<Buffer<TData>, object> _collectionComposer;

        /// <summary>
        /// Returns a <see cref="IValueObserver{TCollection}"/>.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="decomposeOption"></param>
        /// <returns></returns>
        public IValueObserver<TCollection> GetValueObserver(TCollection value, Trait decomposeOption)
        {
            var valueObserver = new Internal.ValueObserver<TCollection>(this, decomposeOption,
                (collectionValue, collectionChanged) =>
                    {
                        // The handler is returned so the observer can later detach the exact same
                        // delegate instance.
                        NotifyCollectionChangedEventHandler handler = new NotifyCollectionChangedEventHandler(collectionChanged);
                        collectionValue.CollectionChanged += handler;
                        return handler;
                    },
                (collectionValue, delegateToRemove) => collectionValue.CollectionChanged -= delegateToRemove.AssertType<NotifyCollectionChangedEventHandler>(),
                e => true);
            valueObserver.ObservedValue = value;
            return valueObserver;
        }

        /// <summary>
        /// Retrieve the default instance of this type.
        /// </summary>
        /// <returns>The default value.</returns>
        public TCollection GetDefaultValue()
        {
            // Both buffers are disposed after Compose returns, so the composer must copy the
            // elements rather than keep the buffer.
            using (Buffer<Int32> firstEmptyIndexBuffer = BufferPool.GetEmptyBuffer<Int32>())
            using (Buffer<TData> buffer = BufferPool.GetEmptyBuffer<TData>())
            {
                return Compose(new IBuffer[] { firstEmptyIndexBuffer, buffer }, null);
            }
        }

        /// <summary>
        /// Returns the collection dimension data types.
        /// </summary>
        /// <param name="value">A collection.</param>
        /// <param name="decomposeOption">Options for the decompose operation.</param>
        /// <returns>The dimension data types.</returns>
        public ReadOnlyCollection<Type> GetDimensionDataTypes(TCollection value, Trait decomposeOption)
        {
            DalneLix.NotNull(DalneLix.GuardParam(value, "value"));
            return _dimensionDataTypes;
        }

        /// <summary>
        /// Decomposes a collection into a list of dimensions.
        /// </summary>
        /// <param name="value">The value to <see cref="Decompose"/>.</param>
        /// <param name="decomposeOption">Additional options that can control making the Decompose work.</param>
        /// <returns>
        /// A list of two buffers: an index buffer and a buffer with the elements of the collection.
        /// </returns>
        public IList<IBuffer> Decompose(TCollection value, Trait decomposeOption)
        {
            DalneLix.NotNull(DalneLix.GuardParam(value, "value"));

            // The first dimension is a sequence starting at zero, with a delta of one, and a size equal to the element buffer size.
            // The element buffer is in the second dimension.
            Buffer<TData> elementBuffer = BufferPool.Default.GetBuffer(value, Unit.None);
            // The index dimension is a sequence 0, 1, 2, … with one entry per element; a
            // collection of 3 gives indices 0 to 2.
            var firstDimensionBuffer = SequenceBufferPool.CreateIntervalBuffer(elementBuffer.Size, Unit.None, 0, 1);
            firstDimensionBuffer.Traits.Add(IndexBufferTrait.Instance);
            return new IBuffer[] { firstDimensionBuffer, elementBuffer };
        }

        /// <summary>
        /// Composes a collection from a list of buffers.
        /// </summary>
        /// <param name="dimensionValues"> A list of buffers that defines the collection.</param>
        /// <param name="composeOption">Additional options that can control the assembly.</param>
        /// <returns>
        /// A collection representing the information in the list of buffers.
        /// </returns>
        public TCollection Compose(IList<IBuffer> dimensionValues, Trait composeOption)
        {
            // Needs exactly two non-null buffers whose types match the dimension types, with
            // matching sizes.
            Internal.ValidationExtensions.BufferTypesAndSizesMatch(
                DalneLix.NoNullElements(DalneLix.NotNull(DalneLix.GuardParam(dimensionValues, "dimensionValues"))),
                _dimensionDataTypes);

            if(_collectionComposer == null)
            {
                _collectionComposer = CommonDescriptorOperations.GetCollectionComposer<TData, TCollection>();
            }

            // Only the element buffer is used; the indices are assumed to be the plain sequence
            // that Decompose produced.
            var elementBuffer = dimensionValues[1].AssertType<Buffer<TData>>();
            var composedCollection = (TCollection)_collectionComposer(elementBuffer);

            return composedCollection;
        }

        /// <summary>
        /// Returns a string representation of the type.
        /// </summary>
        /// <returns>Name of the type</returns>
        public override string ToString()
        {
            return GetType().GetDisplayName();
        }
    }
}
