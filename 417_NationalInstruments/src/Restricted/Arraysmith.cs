/*
 * Copies one row or one column of a two-dimensional array into a new one-dimensional array, and
 * splits a three-dimensional double array into two planes; all members are static and share no
 * state.
 */
using System;

namespace NationalInstruments.Restricted
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public sealed class Arraysmith
    {
        /// <summary>
        /// The private constructor keeps the class from being instantiated.
        /// </summary>
        private Arraysmith()
        { 
        }

        public static Array GetRow(int rowIndex, Array array)
        {
            // The result has one slot per column and the source's element type.
            Array row = Array.CreateInstance(array.GetType().GetElementType(), array.GetLength(1));
            for(int i = array.GetLowerBound(1); i < array.GetLength(1); i++)
            {
                row.SetValue(array.GetValue(rowIndex, i), i);
            }
            return row;
        }

        public static double[] GetRow(int rowIndex, double[,] array)
        {
            double[] row = new double[array.GetLength(1)];
            // Rectangular arrays are stored row by row, so with 4 columns, row 2 starts at byte
            // 2*4*8=64, and 32 bytes are copied.
            Buffer.BlockCopy(array, array.GetLength(1) * rowIndex * sizeof(double), row, 0, array.GetLength(1) * sizeof(double));
            return row;
        }

        public static Array GetColumn(int columnIndex, Array array)
        {
            Array column = Array.CreateInstance(array.GetType().GetElementType(), array.GetLength(0));
            for(int i = array.GetLowerBound(0); i < array.GetLength(0); i++)
            {
                column.SetValue(array.GetValue(i, columnIndex), i);
            }
            return column;
        }

        public static double[] GetColumn(int columnIndex, double[] array)
        {
            // Copies each element, in order, into a new array of the same length.
            double[] column = new double[array.GetLength(0)];
            for (int i = array.GetLowerBound(0); i < array.GetLength(0); i++)
            {
                column.SetValue(array.GetValue(i), i);
            }
            return column;
        }

        public static void Slice(double[,,] data, out double[,] xData, out double[,] yData)
        {
            xData = new double[data.GetLength(0), data.GetLength(1)];
            yData = new double[data.GetLength(0), data.GetLength(1)];

            // Needs a third dimension of at least two, since indexes 0 and 1 are read.
            for (int i = 0; i < data.GetLength(0); i++)
            {
                for (int j = 0; j < data.GetLength(1); j++)
                {
                    xData[i, j] = data[i, j, 0];
                    yData[i, j] = data[i, j, 1];
                }
            }
        }

    }
}
