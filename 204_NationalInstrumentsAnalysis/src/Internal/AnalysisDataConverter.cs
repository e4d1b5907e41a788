using System;

namespace NationalInstruments.Analysis.Internal
{
	/// <summary>
	/// Provides methods for copying and converting arrays of one element type to another.
	/// </summary>
	internal static class AnalysisDataConverter
	{
		/// <summary>
		/// Copies an array of <see cref="Int32"/> values to an array of <see cref="Int64"/> values.
		/// </summary>
		/// <param name="source">
		/// The intput array of <see cref="Int32"/> values.
		/// </param>
		/// <param name="destination">
		/// The output array of <see cref="Int64"/> values.
		/// </param>
		public static void CopyInt32ArrayToInt64Array(int[] source, long[] destination)
		{
			// A null on either side makes this a silent no-op rather than an exception.
			if ((source == null) || (destination == null))
			{
				return;
			}
			// Array.Copy widens each Int32 to Int64. It throws if the destination is shorter than
			// the source.
			Array.Copy(source, destination, source.Length);
		}

		/// <summary>
		/// Copies an array of <see cref="Int64"/> values to an array of <see cref="Int32"/> values.
		/// </summary>
		/// <param name="source">
		/// The intput array of <see cref="Int64"/> values.
		/// </param>
		/// <param name="destination">
		/// The output array of <see cref="Int32"/> values.
		/// </param>
		public static void CopyInt64ArrayToInt32Array(long[] source, int[] destination)
		{
			// A null array on either side returns without copying anything.
			if ((source == null) || (destination == null))
			{
				return;
			}
			// The loop is bounded by the destination length, so a shorter source throws
			// IndexOutOfRangeException.
			for (int index = 0; index < destination.Length; index++)
			{
				// The cast is unchecked and keeps only the low 32 bits, so 4294967297 becomes 1
				// and 2147483648 becomes -2147483648.
				destination[index] = (int)source[index];
			}
		}

		/// <summary>
		/// Copies an two dimensional array of <see cref="Int64"/> values to an two dimensional array of <see cref="Int32"/> values.
		/// </summary>
		/// <param name="source">
		/// The intput two dimensional array of <see cref="Int64"/> values.
		/// </param>
		/// <param name="destination">
		/// The output two dimensional array of <see cref="Int32"/> values.
		/// </param>
		public static void CopyInt64ArrayToInt32Array(long[,] source, int[,] destination)
		{
			if ((source == null) || (destination == null))
			{
				return;
			}
			// Both dimensions are bounded by the destination, so a smaller source throws when
			// indexed.
			for (int row = 0; row < destination.GetLength(0); row++)
			{
				for (int column = 0; column < destination.GetLength(1); column++)
				{
					destination[row, column] = (int)source[row, column];
				}
			}
		}

		/// <summary>
		/// Copies an array of <see cref="Int64"/> values to an array of <see cref="Int32"/> values.
		/// </summary>
		/// <param name="source">
		/// The intput array of <see cref="Int64"/> values.
		/// </param>
		/// <param name="destination">
		/// The output array of <see cref="Int32"/> values.
		/// </param>
		/// <param name="count">
		/// The number of array elements to convert and store in the output array.
		/// </param>
		public static void CopyInt64ArrayToInt32Array(long[] source, int[] destination, int count)
		{
			if ((source == null) || (destination == null))
			{
				return;
			}
			// Taking the minimum of both lengths and count keeps every index in range. A zero or
			// negative count copies nothing.
			int limit = System.Math.Min(source.Length, destination.Length);
			limit = System.Math.Min(limit, count);
			for (int index = 0; index < limit; index++)
			{
				// The unchecked narrowing keeps the low 32 bits, so out-of-range values wrap
				// instead of throwing.
				destination[index] = (int)source[index];
			}
		}
	}
}
