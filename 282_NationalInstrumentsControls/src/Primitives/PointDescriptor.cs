using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
#pragma warning disable 1591 // Disable missing xml documentation warning

    /// <summary>
    /// Defines how to decompose and compose values of type <see cref="Point"/>.
    /// </summary>
    /// <remarks><see cref="PointDescriptor"/> is a <b>descriptor</b>. If you type 'PointDescriptor' in the Object
    /// Browser window of Visual Studio, you see some public members. <see cref="PointDescriptor"/> also has public
    /// members of interest, but these members are not in the Object Browser view since these members are implementing
    /// an interface. To see these members, browse to <see cref="IDataTypeDescriptor{T}"/> in the Object Browser;
    /// you see they are defining a specific descriptor and providing methods that are used by the library.
    /// </remarks>
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "Descriptors do not support equality.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public struct PointDescriptor : IDataTypeDescriptor<Point>, IOpMultiDimensional<Point>
    {
        /// <summary>
        /// A Point splits into two double buffers, X then Y; ComposeValues validates its input
        /// against this list, so both directions share this order.
        /// </summary>
        private static readonly ReadOnlyCollection<Type> _dimensionDataTypes =
            new[] { typeof(double), typeof(double) }.ToReadOnlyCollection();

        /// <summary>
        /// Returns the default value of a <see cref="Point"/>.
        /// </summary>
        /// <returns>The default value of a <see cref="Point"/>.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:Use properties where appropriate", Justification = "Implements interface.")]
        public Point GetDefaultValue()
        {
            // The default point is (0, 0).
            return default(Point);
        }

        /// <summary>
        /// Returns a list of data types that supports the decomposition or composition.
        /// </summary>
        /// <param name="value">A value that specifies the type of sub-values into which the data point value can be decomposed or composed.</param>
        /// <param name="decomposeOption">A Trait value that refine the capability of existing data types in which <paramref name="value" /> can be decomposed or composed.</param>
        /// <returns>
        /// A list of data types in which <paramref name="value " />is decomposed or composed.
        /// </returns>
        public ReadOnlyCollection<Type> GetDimensionDataTypes(Point value, Trait decomposeOption)
        {
            // The same shared list is returned for every value and trait.
            return _dimensionDataTypes;
        }

        /// <summary>
        /// Decomposes a sequence of data values into multiple <see cref="IBuffer" />s.
        /// </summary>
        /// <param name="values">The values to decompose.</param>
        /// <param name="decomposeOption">An optional value that defines how to decompose the data values.
        /// The default decomposition behavior for this data type is returned when passing <see cref="Trait.None"/>.</param>
        /// <returns>
        /// A list of <see cref="IBuffer"/> objects, where each one represents a dimension into which the
        /// provided <paramref name="values"/> have been decomposed.  Empty data values are passed in as Empty <see cref="IBuffer"/>s.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "SA1503:Braces must not be omitted", Justification = "Moving to roslyn")]
        public IList<IBuffer> DecomposeValues(Buffer<Point> values, Trait decomposeOption)
        {
            // A null buffer is rejected before Size is read.
            values.GuardParam(nameof(values)).NotNull();
            int count = values.Size;

            // An empty input still gives one empty buffer per dimension, and no pooled writable
            // buffers are rented.
            if (count == 0)
            {
                return new IBuffer[] { BufferPool.GetEmptyBuffer<double>(), BufferPool.GetEmptyBuffer<double>() };
            }

            // explicitly retrieving writable buffers from the pool so we can avoid unnecessary allocations
            using (var dims1Buffer = BufferPool.Default.GetWritableBuffer<double>(count, Unit.None))
            using (var dims2Buffer = BufferPool.Default.GetWritableBuffer<double>(count, Unit.None))
            {
                // The loop writes by index, so both pooled buffers must expose an array indexer;
                // this is asserted.
                var dims1Array = dims1Buffer.TryGetArrayIndexer().AssertValue();
                var dims2Array = dims2Buffer.TryGetArrayIndexer().AssertValue();

                // For points (1,2) and (3,4) the buffers become X=[1,3] and Y=[2,4].
                for (int i = 0; i < count; i++)
                {
                    Point value = values[i];
                    dims1Array[i] = value.X;
                    dims2Array[i] = value.Y;
                }

                // The readable views are taken while the writable buffers are still inside their
                // using scope.
                var dims1 = dims1Buffer.MakeReadable();
                var dims2 = dims2Buffer.MakeReadable();

                return new IBuffer[] { dims1, dims2 };
            }
        }

        /// <summary>
        /// Composes multiple <see cref="IBuffer" />s into a list of data values.
        /// </summary>
        /// <param name="dimensionValues">The values to compose.</param>
        /// <param name="composeOption">An optional value that defines how to compose the buffers. The default 
        /// composition behavior for this data type is returned when passing <see cref="Trait.None" />.</param>
        /// <returns>
        /// The composed values.
        /// </returns>
        public Buffer<Point> ComposeValues(IList<IBuffer> dimensionValues, Trait composeOption)
        {
            // Two non-null double buffers of equal size are required, so indexing d2 by d1's
            // length stays in range.
            dimensionValues.GuardParam(nameof(dimensionValues)).NotNull().NoNullElements().BufferTypesAndSizesMatch(_dimensionDataTypes);
            Buffer<double> d1 = dimensionValues[0].AssertType<Buffer<double>>();
            Buffer<double> d2 = dimensionValues[1].AssertType<Buffer<double>>();

            var array = new Point[d1.Size];
            for (int i = 0; i < array.Length; i++)
            {
                // Point i pairs element i of X with element i of Y, reversing DecomposeValues.
                array[i] = Create.Point(d1[i], d2[i]);
            }

            return BufferPool.Default.GetBuffer(array, Unit.None);
        }

        /// <summary>
        /// Returns a <see cref="T:System.String" /> that represents the current <see cref="T:System.Object" />.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String" /> that represents the current <see cref="T:System.Object" />.
        /// </returns>
        public override string ToString()
        {
            return GetType().GetDisplayName();
        }
    }
#pragma warning restore  1591 // Restore missing xml documentation warning
}
