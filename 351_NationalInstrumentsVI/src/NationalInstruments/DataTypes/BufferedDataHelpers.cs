using System;
using System.Collections;
using System.Linq;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataValues;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Conversions between the value of a buffered data item (a history buffer, as the item binds it: a 1-D history of
    /// the element of a scalar or 1-D array type, a 2-D history of the element of a 2-D array or of a 1-D array of
    /// waveforms, a 1-D history of the whole type otherwise) and the array that a data element of it holds.
    /// </summary>
    public static class BufferedDataHelpers
    {
        /// <summary>
        /// Gets the type of the data element of a buffered item: an array of the history's element type, of the
        /// history buffer's rank (the rank the item's type gives while no buffer is held).
        /// </summary>
        /// <param name="dataItemType">The data item's type.</param>
        /// <param name="historyBuffer">The data item's current value.</param>
        /// <returns>The array type.</returns>
        public static ValriTor GetDataElementTypeFromHistoryBuffer(ValriTor dataItemType, object historyBuffer)
        {
            int rank;
            var elementType = GetHistoryElementType(dataItemType, out rank);
            if (historyBuffer is IHistoryBuffer)
            {
                rank = historyBuffer is I2DHistoryBuffer ? 2 : 1;
            }
            return elementType.MakeArray(rank);
        }

        /// <summary>
        /// Gets the values a history buffer holds, oldest first: a 1-D array, or a 2-D array of its rows for a 2-D history.
        /// Null stays null; a value that is no history buffer is returned as it is.
        /// </summary>
        /// <param name="historyBuffer">The history buffer.</param>
        /// <param name="dataItemType">The data item's type.</param>
        /// <returns>The array.</returns>
        public static object HistoryBufferToArray(object historyBuffer, ValriTor dataItemType)
        {
            var buffer2D = historyBuffer as I2DHistoryBuffer;
            if (buffer2D != null)
            {
                int rows = Math.Min(buffer2D.Count, buffer2D.Capacity);
                var array = Array.CreateInstance(GetBufferElementRuntimeType(historyBuffer, typeof(I2DHistoryBuffer<>), dataItemType), rows, buffer2D.Width);
                for (int row = 0; row < rows; ++row)
                {
                    for (int column = 0; column < buffer2D.Width; ++column)
                    {
                        array.SetValue(buffer2D.GetValue(row, column), row, column);
                    }
                }
                return array;
            }
            var buffer = historyBuffer as IHistoryBuffer;
            if (buffer != null)
            {
                var values = buffer.Cast<object>().ToArray();
                var array = Array.CreateInstance(GetBufferElementRuntimeType(historyBuffer, typeof(IHistoryBuffer<>), dataItemType), values.Length);
                Array.Copy(values, array, values.Length);
                return array;
            }
            return historyBuffer;
        }

        /// <summary>
        /// Creates a history buffer for a buffered item of the given type that holds the values of an array (all of them:
        /// its capacity is the array's length, or its row count for a 2-D history).
        /// </summary>
        /// <param name="dataItemType">The data item's type.</param>
        /// <param name="value">The array (a single value counts as an array of one).</param>
        /// <returns>The history buffer.</returns>
        public static object ArrayToHistoryBuffer(ValriTor dataItemType, object value)
        {
            return CreateHistoryBuffer(dataItemType, value, -1);
        }

        /// <summary>
        /// Creates a history buffer of the given capacity for a buffered item of the given type, holding the value of a
        /// data element converted to the item's history array (its newest values where it holds more than the capacity).
        /// </summary>
        /// <param name="dataElement">The data element.</param>
        /// <param name="dataItemType">The data item's type.</param>
        /// <param name="bufferSize">The data item's buffer size.</param>
        /// <returns>The history buffer.</returns>
        public static object DataElementToHistoryBuffer(this IDataElement dataElement, ValriTor dataItemType, int bufferSize)
        {
            int rank;
            var arrayType = GetHistoryElementType(dataItemType, out rank).MakeArray(rank);
            var value = DataServices.ConvertData(dataElement.DataType, dataElement.Value, arrayType);
            return CreateHistoryBuffer(dataItemType, value, bufferSize);
        }

        private static object CreateHistoryBuffer(ValriTor dataItemType, object value, int capacity)
        {
            int rank;
            var elementType = GetHistoryElementType(dataItemType, out rank);
            var array = value as Array;
            var runtimeType = elementType.GetDotNetRuntimeType() ?? array?.GetType().GetElementType() ?? typeof(object);
            if (rank == 2)
            {
                int rows = array == null ? 0 : array.Rank == 2 ? array.GetLength(0) : 1;
                int width = array == null ? 0 : array.Rank == 2 ? array.GetLength(1) : array.Length;
                var data = Array.CreateInstance(runtimeType, rows, width);
                for (int row = 0; row < rows; ++row)
                {
                    for (int column = 0; column < width; ++column)
                    {
                        data.SetValue(array.Rank == 2 ? array.GetValue(row, column) : array.GetValue(column), row, column);
                    }
                }
                return Activator.CreateInstance(typeof(HistoryBuffer2D<>).MakeGenericType(runtimeType), capacity < 0 ? rows : capacity, rows, data);
            }
            var values = array != null && array.Rank == 1 ? array.Cast<object>().ToArray() : value == null ? new object[0] : new[] { value };
            var data1D = Array.CreateInstance(runtimeType, values.Length);
            Array.Copy(values, data1D, values.Length);
            return Activator.CreateInstance(typeof(HistoryBuffer<>).MakeGenericType(runtimeType), capacity < 0 ? values.Length : capacity, values.Length, data1D);
        }

        /// <summary>
        /// Gets the element type a buffered item of the given type keeps in its history and the history's rank (the rule of
        /// the item's binding type, GetBufferedTypeForType).
        /// </summary>
        private static ValriTor GetHistoryElementType(ValriTor dataItemType, out int rank)
        {
            rank = 1;
            if (dataItemType.IsArray())
            {
                int arrayRank = dataItemType.GetRank() + (dataItemType.GetElementType().IsAnalogWaveform() ? 1 : 0);
                if (arrayRank <= 2)
                {
                    rank = arrayRank;
                    return dataItemType.GetElementTypeUsingEphemeral();
                }
            }
            return dataItemType;
        }

        private static Type GetBufferElementRuntimeType(object historyBuffer, Type genericBufferInterface, ValriTor dataItemType)
        {
            var bufferInterface = historyBuffer.GetType().GetInterfaces()
                .FirstOrDefault(type => type.IsGenericType && type.GetGenericTypeDefinition() == genericBufferInterface);
            int rank;
            return bufferInterface?.GetGenericArguments()[0] ?? GetHistoryElementType(dataItemType, out rank).GetDotNetRuntimeType() ?? typeof(object);
        }
    }
}
