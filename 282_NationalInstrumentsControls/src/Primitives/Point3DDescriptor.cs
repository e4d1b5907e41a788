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
using Media3D = System.Windows.Media.Media3D;

namespace NationalInstruments.Controls.Primitives
{
#pragma warning disable 1591 // Disable missing xml documentation warning
    /// <summary>
    /// Defines how to decompose and compose values of type <see cref="Media3D.Point3D"/>.
    /// </summary>
    /// <remarks><see cref="Point3DDescriptor"/> is a <b>descriptor</b>. If you type 'Point3DDescriptor' in the Object
    /// Browser window of Visual Studio, you see some public members. <see cref="Point3DDescriptor"/> also has public
    /// members of interest, but these members are not in the Object Browser view since these members are implementing
    /// an interface. To see these members, browse to <see cref="IDataTypeDescriptor{T}"/> in the Object Browser;
    /// you see they are defining a specific descriptor and providing methods that are used by the library.
    /// </remarks>
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "Descriptors do not support equality.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public struct Point3DDescriptor : IDataTypeDescriptor<Media3D.Point3D>, IOpMultiDimensional<Media3D.Point3D>
    {
        /// <summary>
        /// Each point splits into three double buffers, in the order X, Y, Z; ComposeValues checks
        /// incoming buffers against this same list, so its length and order fix the buffer layout
        /// both ways.
        /// </summary>
        private static readonly ReadOnlyCollection<Type> _dimensionDataTypes =
            new Type[] { typeof(double), typeof(double), typeof(double) }.ToReadOnlyCollection();

        /// <summary>
        /// Returns the default value of a <see cref="Media3D.Point3D"/>.
        /// </summary>
        /// <returns>The default value of a <see cref="Media3D.Point3D"/>.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:Use properties where appropriate", Justification = "Implements interface.")]
        public Media3D.Point3D GetDefaultValue()
        {
            // The default point is (0, 0, 0).
            return default(Media3D.Point3D);
        }

        /// <summary>
        /// Returns a list of data types that supports the decomposition or composition.
        /// </summary>
        /// <param name="value">A value that specifies the type of sub-values into which the data point value can be decomposed or composed.</param>
        /// <param name="decomposeOption">A Trait value that refine the capability of existing data types in which <paramref name="value" /> can be decomposed or composed.</param>
        /// <returns>
        /// A list of data types in which <paramref name="value " />is decomposed or composed.
        /// </returns>
        public ReadOnlyCollection<Type> GetDimensionDataTypes(Media3D.Point3D value, Trait decomposeOption)
        {
            // The same shared list is returned for every value and trait, because a Point3D always
            // splits into three doubles whatever its content.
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
        public IList<IBuffer> DecomposeValues(Buffer<Media3D.Point3D> values, Trait decomposeOption)
        {
            // A null buffer is rejected here, before Size is read.
            values.GuardParam(nameof(values)).NotNull();
            int count = values.Size;

            // An empty input returns three empty pooled buffers at once, so callers still get one
            // buffer per dimension and no writable buffers are rented for zero elements.
            if (count == 0)
            {
                return new IBuffer[] { BufferPool.GetEmptyBuffer<double>(), BufferPool.GetEmptyBuffer<double>(), BufferPool.GetEmptyBuffer<double>() };
            }

            // explicitly retrieving writable buffers from the pool so we can avoid unnecessary allocations
            using (var d1 = BufferPool.Default.GetWritableBuffer<double>(count, Unit.None))
            using (var d2 = BufferPool.Default.GetWritableBuffer<double>(count, Unit.None))
            using (var d3 = BufferPool.Default.GetWritableBuffer<double>(count, Unit.None))
            {
                // These indexers are asserted to exist; the loop below writes by index and depends
                // on the pooled buffers being array-backed.
                var d1Array = d1.TryGetArrayIndexer().AssertValue();
                var d2Array = d2.TryGetArrayIndexer().AssertValue();
                var d3Array = d3.TryGetArrayIndexer().AssertValue();

                // For values (1,2,3) and (4,5,6) the result is X=[1,4], Y=[2,5], Z=[3,6]; index i
                // in each buffer belongs to the same point.
                for (int i = 0; i < count; i++)
                {
                    Media3D.Point3D value = values[i];
                    d1Array[i] = value.X;
                    d2Array[i] = value.Y;
                    d3Array[i] = value.Z;
                }

                // The readable views are made inside the using block, before the writable buffers
                // are disposed; the returned buffers are those views.
                var dims1Buffer = d1.MakeReadable();
                var dims2Buffer = d2.MakeReadable();
                var dims3Buffer = d3.MakeReadable();

                return new IBuffer[] { dims1Buffer, dims2Buffer, dims3Buffer };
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
        public Buffer<Media3D.Point3D> ComposeValues(IList<IBuffer> dimensionValues, Trait composeOption)
        {
            // The guard requires three non-null buffers whose types match the three doubles and
            // whose sizes agree, so d1.Size is a valid length for d2 and d3 as well.
            dimensionValues.GuardParam(nameof(dimensionValues)).NotNull().NoNullElements().BufferTypesAndSizesMatch(_dimensionDataTypes);
            Buffer<double> d1 = dimensionValues[0].AssertType<Buffer<double>>();
            Buffer<double> d2 = dimensionValues[1].AssertType<Buffer<double>>();
            Buffer<double> d3 = dimensionValues[2].AssertType<Buffer<double>>();

            // The output length is taken from the first dimension, which the guard has already
            // matched to the other two.
            var array = new Media3D.Point3D[d1.Size];
            for (int i = 0; i < array.Length; i++)
            {
                // Point i is rebuilt from element i of each buffer, reversing DecomposeValues.
                array[i] = new Media3D.Point3D(d1[i], d2[i], d3[i]);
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
