using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// A 2d scatter data implementation that locks and operates with one dimension of memory. Used when you want
    /// extremely tight control over who is using what data.
    /// </summary>
    [DataTypeDescriptor(typeof(LockingScatterDataDescriptor))]
    public class LockingScatterData
    {
        /// <summary>
        /// The wrapper is shared rather than copied, so every instance built from it sees and locks
        /// the same x and y arrays.
        /// </summary>
        internal LockingScatterData(NativeDataWrapperArray1D<double[]> wrapper)
        {
            // Decompose and the per-axis stores index slots 0 and 1, so the wrapper must hold
            // exactly two arrays, x first and then y.
            Debug.Assert(wrapper.Value.Length == 2, "Incorrect amount of dimensions");
            Value = wrapper;
        }

        /// <summary>
        /// Constructor for the locking scatter data.
        /// </summary>
        public LockingScatterData(double[] xData, double[] yData)
        {
            // The given arrays are wrapped as they are, so later changes made through the caller's
            // references show up in this data.
            Value = new NativeDataWrapperArray1D<double[]>(new[] { xData, yData });
        }

        /// <summary>
        /// Try to get a write lock on the data.
        /// </summary>
        public bool TryGetWriteLockedDataView(TimeSpan timeout, [NotNullWhen(true)] out IWriteLockedDataView<double[][]>? dataView) =>
            Value.TryGetWriteLockedDataView(timeout, out dataView);

        /// <summary>
        /// Create a shallow copy of the scatter data.
        /// </summary>
        public LockingScatterData CreateShallowCopy()
        {
            // For shallow copy, we can simply create a new LockingScatterData using the same primitive data Value
            return new LockingScatterData(Value);
        }

        /// <summary>
        /// Underlying data value.
        /// </summary>
        public NativeDataWrapperArray1D<double[]> Value { get; }
    }

    /// <summary>
    /// Data type descriptor for locking scatter data.
    /// </summary>
    public struct LockingScatterDataDescriptor :
        IOpMultiSample<LockingScatterData>
    {
        /// <summary>
        /// One double dimension for x and one for y, in the same order as the buffers that
        /// Decompose returns.
        /// </summary>
        private static readonly System.Collections.ObjectModel.ReadOnlyCollection<Type> _dimensionDataTypes =
            new Type[] { typeof(double), typeof(double) }.ToReadOnlyCollection();

        /// <inheritdoc cref="IDataTypeDescriptor{T}.GetDefaultValue"/>
        public LockingScatterData GetDefaultValue() => null;

        /// <inheritdoc cref="IDataTypeDescriptor{T}.GetDimensionDataTypes"/>
        public ReadOnlyCollection<Type> GetDimensionDataTypes(LockingScatterData value, Trait decomposeOption) => _dimensionDataTypes;

        /// <inheritdoc cref="IDataTypeDescriptor{T}.Decompose"/>
        public IList<IBuffer> Decompose(LockingScatterData value, Trait decomposeOption)
        {
            // Index 0 is read as x and index 1 as y, so the data must hold exactly two arrays.
            Debug.Assert(value.Value.Value.Length == 2, "Incorrect amount of dimensions");
            // Each store wraps the whole shared value, so locking it covers both axes while it
            // reads only its own array.
            var xStore = new ScatterDataLockableDataStore(value, 0);
            var yStore = new ScatterDataLockableDataStore(value, 1);
            var xArrayBuffer = DescriptorUtility.CreateBuffer(xStore, Unit.None);
            var yArrayBuffer = DescriptorUtility.CreateBuffer(yStore, Unit.None);
            // Each buffer carries the trait from its own store, so the buffer's lifetime is tied
            // to that store.
            xArrayBuffer.Traits.Add(xStore.CachedLifetimeProviderTrait);
            yArrayBuffer.Traits.Add(yStore.CachedLifetimeProviderTrait);

            // The buffer order has to match the dimension type list: x first, then y.
            return new IBuffer[] { xArrayBuffer, yArrayBuffer };
        }

        /// <inheritdoc cref="IDataTypeDescriptor{T}.Compose"/>
        public LockingScatterData Compose(IList<IBuffer> dimensionValues, Trait composeOption) => null;

        /// <summary>
        /// A one-dimensional view of one axis of the scatter data, with locking done on the full
        /// two-array value.
        /// </summary>
        private sealed class ScatterDataLockableDataStore : Array1DLockableDataStore<double[][], double>
        {
            private readonly double[] _array;

            public ScatterDataLockableDataStore(LockingScatterData value, int index)
                : base(new LockableDataStoreHelper<double[][]>(value.Value))
            {
                // The axis array is picked once at construction, so a later replacement of the
                // outer array is not seen by this store.
                _array = Helper.Value[index];
            }

            /// <summary>
            /// The array is the one cached at construction, not a fresh look-up of the shared
            /// value.
            /// </summary>
            protected override double[] GetArray() => _array;
        }
    }
}
