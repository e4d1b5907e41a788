using System;
using System.Linq;
using System.Windows.Data;
using System.Globalization;
using NationalInstruments.DataValues;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A converter to convert <see cref="Number"/> data into <see cref="double"/> data.
    /// </summary>
    public class FixedPointToDoubleGraphDataConverter : IValueConverter
    {
        /// <summary>
        /// Singleton instance of <see cref="FixedPointToDoubleGraphDataConverter"/>.
        /// </summary>
        public static readonly FixedPointToDoubleGraphDataConverter Instance = new FixedPointToDoubleGraphDataConverter();

        /// <summary>
        /// Converts value into double, if required
        /// </summary>
        /// <param name="value">value to convert</param>
        /// <param name="targetType">target data type</param>
        /// <param name="parameter">parameter is not used in this case</param>
        /// <param name="culture">culture to use if required</param>
        /// <returns>converted value</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object convertedValue;

            // History buffers are tried first because they keep Capacity and TotalCount, which a
            // plain array copy would lose.
            if (TryConvertToHistoryBuffer1DDouble(value, out convertedValue))
            {
                return convertedValue;
            }
            if (TryConvertToHistoryBuffer2DDouble(value, out convertedValue))
            {
                return convertedValue;
            }
            // All Number shapes are tried before the ComplexNumber shapes, and the first converter
            // that succeeds wins.
            if (TryConvertTo1DArray<Number, double>(value, number => number.ToDouble(), out convertedValue))
            {
                return convertedValue;
            }
            if (TryConvertTo2DArray<Number, double>(value, number => number.ToDouble(), out convertedValue))
            {
                return convertedValue;
            }
            // The cluster-array check runs before the array-of-cluster-of-arrays check because
            // both accept ICluster[]. A cluster whose first field is an array of T fails the "is
            // T" test here and falls through to the later check.
            if (TryConvertTo1DClusterArray<Number, double>(value, number => number.ToDouble(), out convertedValue))
            {
                return convertedValue;
            }
            if (TryConvertTo2DClusterArray<Number, double>(value, number => number.ToDouble(), out convertedValue))
            {
                return convertedValue;
            }
            if (TryConvertToClusterOfArrays<Number, double>(value, number => number.ToDouble(), out convertedValue))
            {
                return convertedValue;
            }
            if (TryConvertTo1DArrayOfClusterOfArrays<Number, double>(value, number => number.ToDouble(), out convertedValue))
            {
                return convertedValue;
            }
            if (TryConvertTo1DArray<ComplexNumber, ComplexDouble>(value, number => new ComplexDouble(number.Real.ToDouble(), number.Imaginary.ToDouble()), out convertedValue))
            {
                return convertedValue;
            }
            if (TryConvertTo2DArray<ComplexNumber, ComplexDouble>(value, number => new ComplexDouble(number.Real.ToDouble(), number.Imaginary.ToDouble()), out convertedValue))
            {
                return convertedValue;
            }
            if (TryConvertTo1DClusterArray<ComplexNumber, ComplexDouble>(value, number => new ComplexDouble(number.Real.ToDouble(), number.Imaginary.ToDouble()), out convertedValue))
            {
                return convertedValue;
            }
            if (TryConvertTo2DClusterArray<ComplexNumber, ComplexDouble>(value, number => new ComplexDouble(number.Real.ToDouble(), number.Imaginary.ToDouble()), out convertedValue))
            {
                return convertedValue;
            }
            if (TryConvertToClusterOfArrays<ComplexNumber, ComplexDouble>(value, number => new ComplexDouble(number.Real.ToDouble(), number.Imaginary.ToDouble()), out convertedValue))
            {
                return convertedValue;
            }
            if (TryConvertTo1DArrayOfClusterOfArrays<ComplexNumber, ComplexDouble>(value, number => new ComplexDouble(number.Real.ToDouble(), number.Imaginary.ToDouble()), out convertedValue))
            {
                return convertedValue;
            }

            // Values of any other shape, null included, are returned unchanged.
            return value;
        }

        /// <summary>
        /// Converts to <see cref="double"/> <see cref="HistoryBuffer{T}"/> if possible.
        /// </summary>
        /// <param name="value">Value to try converting.</param>
        /// <param name="convertedValue">The converted value.</param>
        /// <returns>true if <paramref name="value"/> as successfully converted to a double based <see cref="HistoryBuffer{T}"/>; false otherwise.</returns>
        private static bool TryConvertToHistoryBuffer1DDouble(object value, out object convertedValue)
        {
            var fixedPointBuffer = value as HistoryBuffer<Number>;
            convertedValue = null;

            if (fixedPointBuffer == null)
            {
                return false;
            }

            // A buffer that already has a converted form reuses it instead of converting every
            // sample again.
            if (fixedPointBuffer.ConvertedHistoryBuffer != null)
            {
                convertedValue = fixedPointBuffer.ConvertedHistoryBuffer;
                ((HistoryBuffer<double>)convertedValue).CloneConvertedHistoryBufferState(null);
                return true;
            }

            // Only the Count stored samples are copied, while Capacity and TotalCount are handed
            // to the new buffer.
            var doubleValues = new double[fixedPointBuffer.Count];
            for (var i = 0; i < fixedPointBuffer.Count; i++)
            {
                doubleValues[i] = fixedPointBuffer[i].ToDouble();
            }

            var doubleBuffer = new HistoryBuffer<double>(fixedPointBuffer.Capacity, fixedPointBuffer.TotalCount, doubleValues);
            // Links the new double buffer to its fixed-point source.
            doubleBuffer.CloneConvertedHistoryBufferState(fixedPointBuffer);
            convertedValue = doubleBuffer;
            return true;
        }

        /// <summary>
        /// Converts to <see cref="double"/> <see cref="HistoryBuffer2D{T}"/> if possible.
        /// </summary>
        /// <param name="value">Value to try converting.</param>
        /// <param name="convertedValue">The converted value.</param>
        /// <returns>true if <paramref name="value"/> as successfully converted to a double based <see cref="HistoryBuffer2D{T}"/>; false otherwise.</returns>
        private static bool TryConvertToHistoryBuffer2DDouble(object value, out object convertedValue)
        {
            var fixedPointBuffer = value as HistoryBuffer2D<Number>;
            convertedValue = null;

            if (fixedPointBuffer == null)
            {
                return false;
            }

            if (fixedPointBuffer.ConvertedHistoryBuffer != null)
            {
                convertedValue = fixedPointBuffer.ConvertedHistoryBuffer;
                ((HistoryBuffer2D<double>)convertedValue).CloneConvertedHistoryBufferState(null);
                return true;
            }

            // Each row keeps its Width, so a buffer of 3 rows by 4 columns gives a 3x4 double
            // array.
            var doubleValues = new double[fixedPointBuffer.Count, fixedPointBuffer.Width];
            for (var i = 0; i < fixedPointBuffer.Count; i++)
            {
                for (var j = 0; j < fixedPointBuffer.Width; j++)
                {
                    doubleValues[i, j] = fixedPointBuffer[i, j].ToDouble();
                }
            }

            var doubleBuffer = new HistoryBuffer2D<double>(fixedPointBuffer.Capacity, fixedPointBuffer.TotalCount, doubleValues);
            doubleBuffer.CloneConvertedHistoryBufferState(fixedPointBuffer);
            convertedValue = doubleBuffer;
            return true;
        }

        /// <summary>
        /// Converts to 1D array if possible. Otherwise, returns the input.
        /// </summary>
        /// <param name="value">value to convert.</param>
        /// <param name="converter">the method to convert each element of the input data</param>
        /// <param name="convertedValue">the converted value.</param>
        /// <typeparam name="T">type of elements of input data</typeparam>
        /// <typeparam name="Y">type of elements of output data</typeparam>
        /// <returns>if conversion has been performed</returns>
        private static bool TryConvertTo1DArray<T, Y>(object value, Func<T, Y> converter, out object convertedValue)
        {
            var fixedPointArray = value as T[];
            convertedValue = null;

            if (fixedPointArray == null)
            {
                return false;
            }

            var doubleArray = new Y[fixedPointArray.Length];

            for (var i = 0; i < fixedPointArray.Length; i++)
            {
                // The converter runs once for each element, in index order.
                doubleArray[i] = converter(fixedPointArray[i]);
            }

            convertedValue = doubleArray;
            return true;
        }

        /// <summary>
        /// Converts to 2D array if possible. Otherwise, returns the input.
        /// </summary>
        /// <param name="value">value to convert.</param>
        /// <param name="converter">the method to convert each element of the input data</param>
        /// <param name="convertedValue">the converted value.</param>
        /// <typeparam name="T">type of elements of input data</typeparam>
        /// <typeparam name="Y">type of elements of output data</typeparam>
        /// <returns>if conversion has been performed</returns>
        private static bool TryConvertTo2DArray<T, Y>(object value, Func<T, Y> converter, out object convertedValue)
        {
            var fixedPointArray = value as T[,];
            convertedValue = null;

            if (fixedPointArray == null)
            {
                return false;
            }

            var doubleArray = new Y[fixedPointArray.GetLength(0), fixedPointArray.GetLength(1)];

            for (var i = 0; i < fixedPointArray.GetLength(0); i++)
            {
                for (var j = 0; j < fixedPointArray.GetLength(1); j++)
                {
                    doubleArray[i, j] = converter(fixedPointArray[i, j]);
                }
            }

            convertedValue = doubleArray;
            return true;
        }

        /// <summary>
        /// Converts to 1D array of clusters if possible. Otherwise, returns <paramref name="value"/>.
        /// </summary>
        /// <param name="value">value to convert.</param>
        /// <param name="converter">the method to convert each element of the input data</param>
        /// <param name="convertedValue">the converted value.</param>
        /// <typeparam name="T">type of elements of input data</typeparam>
        /// <typeparam name="Y">type of elements of output data</typeparam>
        /// <returns>if conversion has been performed</returns>
        private static bool TryConvertTo1DClusterArray<T, Y>(object value, Func<T, Y> converter, out object convertedValue)
        {
            var clusterValue = value as ICluster[];
            convertedValue = null;

            // The first element decides the shape. Only two-field clusters are treated as X/Y
            // pairs, and an empty array is left unconverted.
            if (clusterValue == null || clusterValue.Length == 0 || clusterValue[0].Count != 2)
            {
                return false;
            }

            // Each field is checked only on the first cluster, and every later cluster is cast the
            // same way.
            var convertible0 = clusterValue[0][0] is T;
            var convertible1 = clusterValue[0][1] is T;

            if (!convertible0 && !convertible1)
            {
                return false;
            }

            var convertedCluster = new ICluster[clusterValue.Length];

            for (var i = 0; i < clusterValue.Length; i++)
            {
                // The new cluster always uses the field names X and Y, whatever names the input
                // had.
                var newCluster = new DynamicCluster(new [] { "X", "Y" });
                // A field that is not of type T is copied as it is, so a (Number, double) pair
                // becomes (double, double).
                newCluster[0] = convertible0 ? converter((T)clusterValue[i][0]) : clusterValue[i][0];
                newCluster[1] = convertible1 ? converter((T)clusterValue[i][1]) : clusterValue[i][1];
                convertedCluster[i] = newCluster;
            }

            convertedValue = convertedCluster;
            return true;
        }

        /// <summary>
        /// Converts to 2D array of clusters if possible. Otherwise, returns <paramref name="value"/>.
        /// </summary>
        /// <param name="value">value to convert.</param>
        /// <param name="converter">the method to convert each element of the input data</param>
        /// <param name="convertedValue">the converted value.</param>
        /// <typeparam name="T">type of elements of input data</typeparam>
        /// <typeparam name="Y">type of elements of output data</typeparam>
        /// <returns>if conversion has been performed</returns>
        private static bool TryConvertTo2DClusterArray<T, Y>(object value, Func<T, Y> converter, out object convertedValue)
        {
            var clusterValue = value as ICluster[,];
            convertedValue = null;

            // Returns false if either dimension is zero, because there would be no [0,0] element
            // to inspect.
            if (clusterValue == null || clusterValue.GetLength(0) == 0 || clusterValue.GetLength(1) == 0 || clusterValue[0, 0].Count != 2)
            {
                return false;
            }

            var convertible0 = clusterValue[0, 0][0] is T;
            var convertible1 = clusterValue[0, 0][1] is T;

            if (!convertible0 && !convertible1)
            {
                return false;
            }

            var convertedCluster = new ICluster[clusterValue.GetLength(0), clusterValue.GetLength(1)];

            for (var i = 0; i < clusterValue.GetLength(0); i++)
            {
                for (var j = 0; j < clusterValue.GetLength(1); j++)
                {
                    var newCluster = new DynamicCluster(new [] { "X", "Y" });
                    newCluster[0] = convertible0 ? converter((T)clusterValue[i, j][0]) : clusterValue[i, j][0];
                    newCluster[1] = convertible1 ? converter((T)clusterValue[i, j][1]) : clusterValue[i, j][1];
                    convertedCluster[i, j] = newCluster;
                }
            }

            convertedValue = convertedCluster;
            return true;
        }

        /// <summary>
        /// Converts to cluster of arrays if possible. Otherwise, returns <paramref name="value"/>.
        /// </summary>
        /// <param name="value">value to convert.</param>
        /// <param name="converter">the method to convert each element of the input data</param>
        /// <param name="convertedValue">the converted value.</param>
        /// <typeparam name="T">type of elements of input data</typeparam>
        /// <typeparam name="Y">type of elements of output data</typeparam>
        /// <returns>if conversion has been performed</returns>
        private static bool TryConvertToClusterOfArrays<T, Y>(object value, Func<T, Y> converter, out object convertedValue)
        {
            var clusterClusterArray = value as ICluster;
            convertedValue = null;

            // Only two-field clusters with at least one T[] field are converted.
            if (clusterClusterArray == null || !CheckIfClusterOfArraysNeedsConversion<T>(clusterClusterArray))
            {
                return false;
            }

            convertedValue = ConvertClusterOfArrays(clusterClusterArray, converter);
            return true;
        }

        /// <summary>
        /// Converts to 1D array of cluster of arrays if possible. Otherwise, returns <paramref name="value"/>.
        /// </summary>
        /// <param name="value">value to convert.</param>
        /// <param name="converter">the method to convert each element of the input data</param>
        /// <param name="convertedValue">the converted value.</param>
        /// <typeparam name="T">type of elements of input data</typeparam>
        /// <typeparam name="Y">type of elements of output data</typeparam>
        /// <returns>if conversion has been performed</returns>
        private static bool TryConvertTo1DArrayOfClusterOfArrays<T, Y>(object value, Func<T, Y> converter, out object convertedValue)
        {
            var clusterClusterArray = value as ICluster[];
            convertedValue = null;

            // Only the first element is checked; each later element goes through
            // ConvertClusterOfArrays whatever its field types.
            if (clusterClusterArray == null || clusterClusterArray.Length == 0 || !CheckIfClusterOfArraysNeedsConversion<T>(clusterClusterArray[0]))
            {
                return false;
            }

            var convertedCluster = new ICluster[clusterClusterArray.Length];

            for (int i = 0; i < clusterClusterArray.Length; i++)
            {
                convertedCluster[i] = ConvertClusterOfArrays(clusterClusterArray[i], converter);
            }

            convertedValue = convertedCluster;
            return true;
        }

        /// <summary>
        /// Converts a fixed point value cluster of arrays to a double value cluster of arrays.
        /// </summary>
        /// <param name="clusterOfArrays">cluster of arrays to convert.</param>
        /// <param name="converter">the method to convert each element of the input data</param>
        /// <typeparam name="T">type of elements of input data</typeparam>
        /// <typeparam name="Y">type of elements of output data</typeparam>
        /// <returns>converted cluster of arrays.</returns>
        private static ICluster ConvertClusterOfArrays<T, Y>(ICluster clusterOfArrays, Func<T, Y> converter)
        {
            var convertedCluster = new DynamicCluster(new [] { "X", "Y" });

            object convertedArray0;
            // A field that is not a T[] is kept as it is, so only the convertible field changes.
            if (!TryConvertTo1DArray(clusterOfArrays[0], converter, out convertedArray0))
            {
                convertedArray0 = clusterOfArrays[0];
            }

            object convertedArray1;
            if (!TryConvertTo1DArray(clusterOfArrays[1], converter, out convertedArray1))
            {
                convertedArray1 = clusterOfArrays[1];
            }

            convertedCluster[0] = convertedArray0;
            convertedCluster[1] = convertedArray1;
            return convertedCluster;
        }

        /// <summary>
        /// Returns true if cluster of arrays has at least 1 element that needs conversion from fixed point to double.
        /// </summary>
        /// <param name="clusterOfArrays">cluster of arrays to check.</param>
        /// <typeparam name="T">type of elements of input data</typeparam>
        /// <returns>true if conversion from fixed point to double is required; false otherwise.</returns>
        private static bool CheckIfClusterOfArraysNeedsConversion<T>(ICluster clusterOfArrays)
        {
            // Count is tested first, so indexing [0] and [1] is never tried on a smaller cluster.
            return clusterOfArrays.Count == 2 && (clusterOfArrays[0] is T[] || clusterOfArrays[1] is T[]);
        }

        /// <summary>
        /// Converts back.
        /// </summary>
        /// <param name="value">value to convert back</param>
        /// <param name="targetType">target data type</param>
        /// <param name="parameter">parameter is not used in this case</param>
        /// <param name="culture">culture to use if required</param>
        /// <returns>converted back value</returns>
        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Conversion is one-way. The double data cannot be turned back into fixed-point
            // values.
            throw new NotSupportedException();
        }
    }
}
