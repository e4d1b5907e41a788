namespace NationalInstruments.DataInfrastructure.Primitives
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using NationalInstruments.DataInfrastructure.Descriptors;
    using NationalInstruments.DataInfrastructure.Internal;

    using NationalInstruments.Restricted;

    /// <summary>
    /// Represents an enumerable data type that provides the behavior a collection type.
    /// </summary>
    /// <remarks>
    /// The <see cref="EnumerableDescriptor{T, K}" /> type exposes information about the following operations
    /// that are specified in the <see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IDataTypeDescriptor`1"/> interface:
    /// 
    /// <list type="table">
    /// <listheader>
    /// <term>Operation</term>
    /// <description>Description</description>
    /// </listheader>
    /// <item>
    /// <term><see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IDataTypeDescriptor`1.GetDimensionDataTypes"/></term>
    /// <description>Gets the ordered list of buffer element types for all dimensions.</description>
    /// </item>
    /// <item>
    /// <term><see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IDataTypeDescriptor`1.Compose"/></term>
    /// <description>Composes an instance of <see cref="T:System.Collections.Generic.IEnumerable`1" /> from a component dimension.</description>
    /// </item>
    /// <item>
    /// <term><see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IDataTypeDescriptor`1.Decompose"/></term>
    /// <description>Decomposes an instance of <see cref="T:System.Collections.Generic.IEnumerable`1" /> into its component dimension.</description>
    /// </item>
    /// </list>
    /// 
    /// <para>
    /// The <see cref="EnumerableDescriptor{T, K}" /> type extends the <see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IDataTypeDescriptor`1"> IDataTypeDescriptor</see> interface
    /// with the following interfaces:
    /// <list type="table">
    /// <listheader>
    /// <term>Interface</term>
    /// <description>Description</description>
    /// </listheader>
    /// <item>
    /// <term><see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IOpMultiSample`1" /></term>
    /// <description>Specifies the behavior necessary for working with collections of type <see cref="T:System.Collections.Generic.IEnumerable`1" />.</description>
    /// </item>
    /// </list>
    /// </para>
    /// </remarks>
    /// <typeparam name="TEnumerable">A type that implements <see cref="T:System.Collections.Generic.IEnumerable`1" />.</typeparam>
    /// <typeparam name="TData">The element type of the collection.</typeparam>
    public struct EnumerableDescriptor<TEnumerable, TData> : IOpMultiSample<TEnumerable>
        where TEnumerable : IEnumerable<TData>
    {
        /// <summary>
        /// Decompose order: an index series of ints at 0, then the element series at 1. Compose
        /// checks against the same list.
        /// </summary>
        private static readonly ReadOnlyCollection<Type> TimingTypes = new[] { typeof(int), typeof(TData) }.ToReadOnlyCollection();
        /// <summary>
        /// Static per closed generic type, so each TEnumerable and TData pair builds its composer
        /// once. Concurrent first calls may each build one, and the last write is kept.
        /// </summary>
        private static Func<Buffer<TData>, object> s_collectionComposer;

        #region IDataTypeDescriptor<T> Members

        /// <summary>
        /// Returns the default value for a collection.
        /// </summary>
        /// <returns>The default value.</returns>
        public TEnumerable GetDefaultValue()
        {
            // The empty buffers are released as soon as Compose returns.
            using (var timeSeries = BufferPool.GetEmptyBuffer<int>())
            using (var dataSeries = BufferPool.GetEmptyBuffer<TData>())
            {
                return this.Compose(new IBuffer[] { timeSeries, dataSeries }, null);
            }
        }

        /// <summary>
        /// Gets the ordered collection of buffer element types for all dimensions.
        /// </summary>
        /// <param name="value">The value to be decomposed.</param>
        /// <param name="decomposeOption">This trait is currently unused.</param>
        /// <returns>The ordered collection of buffer element types for all dimensions.</returns>
        public ReadOnlyCollection<Type> GetDimensionDataTypes(TEnumerable value, Trait decomposeOption)
        {
            // The null check only matters when TEnumerable is a reference type; a struct value
            // always passes.
            value.GuardParam("value").Satisfies(value != null, GuardExceptions.CreateArgumentNullException, " ");

            return TimingTypes;
        }

        /// <summary>
        /// Gets the ordered list of dimension values for the enumerable, which are composed of the index and data series.
        /// </summary>
        /// <param name="value">The value to be decomposed.</param>
        /// <param name="decomposeOption">This trait is currently unused.</param>
        /// <returns>
        /// The ordered list of dimension values for the enumerable. This list has size 2.
        /// </returns>
        public IList<IBuffer> Decompose(TEnumerable value, Trait decomposeOption)
        {
            value.GuardParam("value").Satisfies(value != null, GuardExceptions.CreateArgumentNullException, " ");

            var dataSeries = BufferPool.Default.GetBuffer<TData>(value, Unit.None);
            // Indexes 0, 1, 2 and so on, one per element. The trait marks the series as an index
            // rather than real time.
            var timeSeries = SequenceBufferPool.CreateIntervalBuffer(dataSeries.Size, Unit.None, 0, 1);
            timeSeries.Traits.Add(IndexBufferTrait.Instance);
            return new IBuffer[] { timeSeries, dataSeries };
        }

        /// <summary>
        /// Composes an instance of the <see cref="T:System.Collections.Generic.IEnumerable`1" /> from the component dimensions.
        /// </summary>
        /// <param name="dimensionValues">The ordered list of component dimension values.</param>
        /// <param name="composeOption">This trait is currently unused.</param>
        /// <returns>A composed instance of the <see cref="T:System.Collections.Generic.IEnumerable`1" />.</returns>
        public TEnumerable Compose(IList<IBuffer> dimensionValues, Trait composeOption)
        {
            // The buffer count, the element types and equal sizes are all checked before anything
            // is composed.
            dimensionValues.GuardParam("dimensionValues").NotNull().NoNullElements().BufferTypesAndSizesMatch(TimingTypes);
            
            if (s_collectionComposer == null)
            {
                s_collectionComposer = CommonDescriptorOperations.GetCollectionComposer<TData, TEnumerable>();
            }

            var dataSeries = dimensionValues[1].AssertType<Buffer<TData>>();
            // Only the data series is used; the index series is validated but otherwise ignored.
            var result = (TEnumerable)s_collectionComposer(dataSeries);
            return result;
        }

        #endregion IDataTypeDescriptor<T> Members

        /// <summary>
        /// Obtains a String representing this data type.
        /// </summary>
        /// <returns>A String containing the name of this data type.</returns>
        public override string ToString()
        {
            return this.GetType().GetDisplayName();
        }
    }
}
