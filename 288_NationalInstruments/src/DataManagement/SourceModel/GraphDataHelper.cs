/*
 * Bridges untyped arrays, buffers and chart collections to their generic implementations. Each
 * public method obtains a delegate from an IGenericMaker for the runtime element type, or for the
 * index and data types, and then invokes it. ValriTor element types are turned into runtime types
 * with ValriTorToRuntimeType. The private generic methods do the work: wrapping arrays in pooled
 * buffers, growing and appending to a ChartCollection, listing buffer contents and fetching empty
 * buffers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.SourceModel
{
    internal static class GraphDataHelper
    {
        /// <summary>
        /// The double in the lambda only names the generic method; each call hands Make the actual
        /// runtime type.
        /// </summary>
        private static readonly IGenericMaker<Func<Array, IBuffer>> BufferMaker =
            GenericMemberUtility.CreateMethodMaker<Array, IBuffer>(() => ArrayToBufferInternal<double>(null));

        private static readonly IGenericMaker<Func<IGraphDataCollection, IBuffer, IBuffer, IGraphDataCollection>>
            AppendToChartCollectionMaker =
                GenericMemberUtility.CreateMethodMaker<IGraphDataCollection, IBuffer, IBuffer, IGraphDataCollection>(
                    () => AppendToChartCollectionInternal<double, double>(null, null, null));

        private static readonly IGenericMaker<Func<IBuffer, IList>> BufferToListMaker =
            GenericMemberUtility.CreateMethodMaker<IBuffer, IList>(() => BufferToListInternal<double>(null));

        private static readonly IGenericMaker<Func<object, IBuffer>> EmptyBufferMaker =
            GenericMemberUtility.CreateMethodMaker<object, IBuffer>(() => CreateEmptyBufferMakerInternal<double>(0));

        public static IBuffer ArrayToBuffer(Array arrayData, ValriTor elementType)
        {
            // The array's element type has to match the runtime type derived from elementType,
            // since the delegate expects that typed array.
            return BufferMaker.Make(elementType.ValriTorToRuntimeType()).Invoke(arrayData);
        }

        public static IGraphDataCollection AppendBuffersToChartCollection(IGraphDataCollection chartCollection, IBuffer indexBuffer, IBuffer dataBuffer)
        {
            if (indexBuffer == null)
            {
                throw new ArgumentNullException("indexBuffer");
            }
            if (dataBuffer == null)
            {
                throw new ArgumentNullException("dataBuffer");
            }
            // The maker is keyed on both buffer types, so chartCollection must be null or a
            // ChartCollection of exactly those index and data types.
            return AppendToChartCollectionMaker.Make(indexBuffer.DataType, dataBuffer.DataType).Invoke(chartCollection, indexBuffer, dataBuffer);
        }

        public static IList BufferToList(this IBuffer buffer)
        {
            if (buffer == null)
            {
                throw new ArgumentException("buffer can not be null");
            }
            return BufferToListMaker.Make(buffer.DataType).Invoke(buffer);
        }

        /// <summary>
        /// Gets each buffer of a plot's data, the index data first, with complex data left whole.
        /// </summary>
        public static BufferCollection GetDataBuffers(this IGraphDataCollection collection)
        {
            return collection.GetDataBuffers(null);
        }

        public static IBuffer CreateEmptyBuffer(ValriTor dataType)
        {
            // The default value only fills the object parameter; CreateEmptyBufferMakerInternal
            // ignores it and returns the pool's empty buffer.
            return EmptyBufferMaker.Make(dataType.ValriTorToRuntimeType()).Invoke(dataType.CreateDefaultValue());
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "Reflection invocation")]
        private static IBuffer ArrayToBufferInternal<TData>(TData[] data)
        {
            if (data == null)
            {
                // A null array becomes a zero-length one, so the caller receives an empty buffer
                // instead of an exception.
                data = new TData[0];
            }
            return BufferPool.Default.GetBuffer(data, Unit.None);
        }

        private static IGraphDataCollection AppendToChartCollectionInternal<TIndexData, TData>(ChartCollection<TIndexData, TData> chartData, Buffer<TIndexData> indexBuffer, Buffer<TData> dataBuffer)
            where TIndexData : IComparable<TIndexData>
        {
            if (chartData == null)
            {
                // Starts with room for at least 10000 points: a 500-point buffer gets capacity
                // 10000, a 25000-point buffer gets 25000.
                chartData = new ChartCollection<TIndexData, TData>(Math.Max(indexBuffer.Size, 10000));
            }
            else
            {
                // Make room for the data being added.
                var dataSize = chartData.Count + indexBuffer.Size;
                // Capacity doubles until it covers the total: with capacity 10000, count 9000 and
                // 3000 new points, dataSize is 12000 and capacity becomes 20000.
                if (dataSize > chartData.Capacity)
                {
                    // Double the Capacity of data in chart
                    int maxCapacity = chartData.Capacity;
                    while (maxCapacity < dataSize)
                    {
                        maxCapacity = maxCapacity * 2;
                    }

                    chartData.Capacity = maxCapacity;
                }
            }

            // Checked after any capacity change but before Append, so a size mismatch throws
            // without adding points.
            if (indexBuffer.Size != dataBuffer.Size)
            {
                throw new ArgumentException("buffer sizes should be same");
            }

            chartData.Append(indexBuffer, dataBuffer);
            // The result is a new collection when null was passed, so callers must keep the
            // returned value.
            return chartData;
        }

        private static List<TData> BufferToListInternal<TData>(Buffer<TData> buffer)
        {
            return buffer.ToList();
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Reflection Invocation")]
        private static IBuffer CreateEmptyBufferMakerInternal<TData>(TData dummy)
        {
            //default value is of type TData. should not really be used
            return BufferPool.GetEmptyBuffer<TData>();
        }
    }
}
