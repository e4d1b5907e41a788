/*
 * Static helpers that fill per-point high and low error arrays for three modes. The none mode
 * hands back one shared empty array, constant repeats the given offsets length times, and percent
 * scales each data value.
 */
using System.ComponentModel;

namespace NationalInstruments.UI.Internal
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class ErrorDataModeImpl
	{

		/// <summary>
		/// Both outputs of the none mode receive this same zero-length instance.
		/// </summary>
		private static readonly double[] emptyArray = new double[0];
		
		private ErrorDataModeImpl() { }

		public static void CalculateNoneModeErrorData(
			out double[] highErrorData,
			out double[] lowErrorData)
		{
			highErrorData = emptyArray;
			lowErrorData = emptyArray;
		}
		
		public static void CalculateConstantModeErrorData(
			double highOffset,
			double lowOffset,
			int length,
			out double[] highErrorData,
			out double[] lowErrorData)
		{
			highErrorData = new double[length];
			lowErrorData = new double[length];

			for (int i = 0; i < length; i++)
			{
				highErrorData[i] = highOffset;
				lowErrorData[i] = lowOffset;
			}
		}

		public static void CalculatePercentModeErrorData(
			double highOffset,
			double lowOffset,
			double[] data,
			out double[] highErrorData,
			out double[] lowErrorData)
		{
			// Offsets are percentages: an offset of 10 on a data value of 50 gives an error of 5.
			highOffset /= 100;
			lowOffset /= 100;
			highErrorData = new double[data.Length];
			lowErrorData = new double[data.Length];

			for (int i = 0; i < data.Length; i++)
			{
				highErrorData[i] = data[i] * highOffset;
				lowErrorData[i] = data[i] * lowOffset;
			}
		}
	}
}
