using System;

namespace NationalInstruments.UI.Internal
{
	internal sealed class Arraysmith
	{
		private Arraysmith() {}
		
		/// <summary>
		/// Copies one row of a two-dimensional array of any element type into a new one-dimensional
		/// array, element by element through boxed access.
		/// </summary>
		public static Array GetRow(int rowIndex, Array array)
		{
			// The result has one element per column of the source, and its element type matches
			// the source's element type.
			Array row = Array.CreateInstance(array.GetType().GetElementType(), array.GetLength(1));
			for(int i=array.GetLowerBound(1); i < array.GetLength(1); i++)
				row.SetValue(array.GetValue(rowIndex, i), i);
			return row;
		}
		
		public static double[] GetRow(int rowIndex, double[,] array)
		{
			// The source is two-dimensional, so calculate the position of the beginning of the row to
			// copy. Assume that lower bound is zero, since no other managed languages support non-zero
			// lower bounds for arrays. The destination is one-dimensional, so destination index is zero.
			double[] row = new double[array.GetLength(1)];
			// BlockCopy offsets and counts are in bytes, 8 per double, and a row of a rectangular
			// array is contiguous. For example, with 3 columns, row 2 starts at byte 3 * 2 * 8 =
			// 48 and 24 bytes are copied.
			Buffer.BlockCopy(array, array.GetLength(1) * rowIndex * 8, row, 0, array.GetLength(1) * 8);
			return row;
		}
		
		/// <summary>Gets spreadsheet-style array column as a one-dimensional array of values.</summary>
		/// <param name="columnIndex">The zero-based column number from which to return values.</param>
		/// <param name="array">The two-dimensional array of input data.</param>
		public static Array GetColumn(int columnIndex, Array array)
		{
			// The result has one element per row of the source, and its element type matches the
			// source's element type.
			Array column = Array.CreateInstance(array.GetType().GetElementType(), array.GetLength(0));
			for(int i=array.GetLowerBound(0); i < array.GetLength(0); i++)
				column.SetValue(array.GetValue(i, columnIndex), i);
			return column;
		}
		
		/// <summary>Gets spreadsheet-style array column as a one-dimensional array of values.</summary>
		/// <param name="columnIndex">The zero-based column number from which to return values.</param>
		/// <param name="array">The array of input data.</param>
		public static double[] GetColumn(int columnIndex, double[] array)
		{
			double[] column = new double[array.GetLength(0)];
			for(int i=array.GetLowerBound(0); i < array.GetLength(0); i++)
				column.SetValue(array.GetValue(i), i);
			return column;
		}
		
		/// <summary>Gets the number of rows or columns of the array.</summary>
		/// <param name="array">The array from which to return length.</param>
		/// <param name="orientation">Indicates whether array data is in rows or columns.
		/// Zero is returned if this is not a valid enum value.</param>
		public static int GetLength(double[,] array, DataOrientation orientation)
		{
			// Stays zero for any orientation value other than the two handled below.
			int length = 0;
			switch(orientation)
			{
				case DataOrientation.DataInRows:
					// With data in rows, the count is taken from dimension 0.
					length = array.GetLength(0);
					break;
				case DataOrientation.DataInColumns:
					// With data in columns, the count is taken from dimension 1.
					length = array.GetLength(1);
					break;
			}
			return length;
		}
	}
}
