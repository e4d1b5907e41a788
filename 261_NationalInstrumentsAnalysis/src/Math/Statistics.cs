using System;
using System.ComponentModel;
using System.Security.Permissions;

using NationalInstruments.Restricted;
using NationalInstruments.Analysis.Internal;

namespace NationalInstruments.Analysis.Math
{
	/// <summary>
	/// Provides methods for the following Statistics computations:
	///		Arithmetic Mean,
	///		Mode,	
	///		Median,
	///		Moment,
	///		Standard Deviation,
	///		Variance,
	///		Root Mean Squared and
	///		Histogram.
	/// </summary>
	public sealed class Statistics
	{
		/// <summary>
		/// Private constructor as this is not meant to be instantiated.
		/// </summary>
		private Statistics()
		{
		}
			
		/// <summary>
		/// Runs once, before the first use of any Statistics member. The AnalysisLicenser instance
		/// is created only for its constructor and is not kept.
		/// </summary>
		static Statistics()
		{			
			new AnalysisLicenser();
		}
		
		/// <summary>
		/// Computes the mean of the input signal.
		/// </summary>
		/// 
		/// <param name="inputData">
		/// Array to be processed.
		/// </param>
		///
		/// <returns>
		/// The mean of the signal.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double Mean(double[] inputData)
		{
            // Null and empty input are rejected here, so the native engine always receives at
            // least one sample.
            if (inputData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputData");
            }
            if (inputData.Length == 0)
            {
                throw ExceptionBuilder.InputArrayEmpty("inputData");
            }
			double mean;
			// The length is passed as IntPtr to match the native pointer-sized count. The returned
			// status code goes to NativeStatusChecker before mean is returned.
			NativeStatusChecker.ProcessAnalysisCode(NativeAnalysisMethods.MeanR64(inputData, (IntPtr)inputData.Length, out mean));
			return mean;
		}

        /// <summary>
        /// Computes the moment of a distribution.
        /// </summary>
        /// 
        /// <param name="inputData">
        /// Array to be processed.
        /// </param>
        /// 
        /// <param name="order">
        /// Order of the moment (must be a positive integer).
        /// </param>
        /// 
        /// <returns>
        /// The moment of the distribution.
        /// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double Moment(double[] inputData, int order)
		{
            if (inputData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputData");
            }
            if (inputData.Length == 0)
            {
                throw ExceptionBuilder.InputArrayEmpty("inputData");
            }

			double moment;
			// order is not range-checked here; it goes to the native engine unchanged.
			NativeStatusChecker.ProcessAnalysisCode(NativeAnalysisMethods.MomentR64(inputData, (IntPtr)inputData.Length, order, out moment));
			
			return moment;
		}

		/// <summary>
		/// Computes the median of the input signal.
		/// </summary>
		/// 
		/// <param name="inputData">
		/// Array to be processed.
		/// </param>
		///
		/// <returns>
		/// The median of the signal.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double Median(double[] inputData)
		{
            if (inputData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputData");
            }
            if (inputData.Length == 0)
            {
                throw ExceptionBuilder.InputArrayEmpty("inputData");
            }

			double median;
			NativeStatusChecker.ProcessAnalysisCode(NativeAnalysisMethods.MedianR64(inputData, (IntPtr)inputData.Length, out median));
			
			return median;
		}
		
		/// <summary>
		/// Computes the mode of a distribution.
		/// </summary>
		/// 
		/// <param name="inputData">
		/// Input distribution.
		/// </param>
		///
		/// <param name="modeBase">
		/// Base of the distribution's range of values.
		/// </param>
		///
		/// <param name="modeTop">
		/// Top of the distribution's range of values.
		/// </param>
		///
		/// <param name="modeIntervals">
		/// Number of intervals in the distribution's range of values.
		/// </param>
		///
		/// <returns>
		/// The mode of the distribution.
		/// </returns>
		[Obsolete("Use the overload of this method to achieve the same functionality.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double Mode(double[] inputData, double modeBase, double modeTop, int modeIntervals)
		{
            if (inputData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputData");
            }
            if (inputData.Length == 0)
            {
                throw ExceptionBuilder.InputArrayEmpty("inputData");
            }

			double mode;
			// modeBase, modeTop and modeIntervals are not validated here; they go to the native
			// call unchanged.
			NativeStatusChecker.ProcessAnalysisCode(NativeAnalysisMethods.ModeR64(inputData, (IntPtr)inputData.Length, modeBase, modeTop, (IntPtr)modeIntervals, out mode));
			return mode;
		}

		/// <summary>
		/// Computes the mode of a distribution.
		/// </summary>
		/// 
		/// <param name="inputData">
		/// Input distribution.
		/// </param>
		///
		/// <param name="intervals">
		/// The mode is computed based upon a histogram, with the number of intervals specified by this parameter. By
		/// default, this parameter is -1 and 20 log2() intervals are created.
		/// </param>
		///
		/// <returns>
		/// The mode of the distribution, in an array. If no mode exists, an array of length 0 is returned.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[] Mode(double[] inputData, int intervals)
		{
            if (inputData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputData");
            }
            if (inputData.Length == 0)
            {
                throw ExceptionBuilder.InputArrayEmpty("inputData");
            }
			
            // modeCount is in/out: it carries the buffer capacity (64) in and the number of modes
            // found out. A fixed 64-slot buffer means up to 64 modes need only one native call.
            IntPtr modeCount = (IntPtr)64;
            double[] smallModes = new double[64];
            
            NativeStatusChecker.ProcessAnalysisCode(NativeAnalysisMethods.ModeR64
                (inputData, (IntPtr)inputData.Length, (IntPtr)intervals, smallModes, ref modeCount));

            // modeCount comes back pointer-sized and is narrowed to int for the array length.
            int actualModeCount = (int)modeCount.ToInt64();
            double[] modes = new double[actualModeCount];

            // If there are more modes than fit, the native call is repeated with an array sized to
            // the reported count. For example, 100 modes gives modes 100 slots, and the second
            // call fills it.
            if (actualModeCount > 64)
            {
                NativeStatusChecker.ProcessAnalysisCode(NativeAnalysisMethods.ModeR64
                    (inputData, (IntPtr)inputData.Length, (IntPtr)intervals, modes, ref modeCount));		
            }
            else
            {
                // Only the first actualModeCount entries of smallModes are valid. A count of 0
                // returns an empty array.
                Array.Copy(smallModes, 0, modes, 0, actualModeCount);
            }

			return modes;
		}

		/// <summary>
		/// Computes the mode of a distribution.
		/// </summary>
		/// 
		/// <param name="inputData">
		/// Input distribution.
		/// </param>
		///
		/// <returns>
		/// The mode of the distribution, in an array. If no mode exists, an array of length 0 is returned.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[] Mode(double[] inputData)
		{
			// -1 requests the default interval count described on the intervals parameter.
			return Mode(inputData, -1);
		}

		/// <summary>
		/// Computes the root mean square of a distribution.
		/// </summary>
		/// 
		/// <param name="inputData">
		/// Input distribution.
		/// </param>
		///
		/// <returns>
		/// The root mean square of the input distribution.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double RootMeanSquared(double[] inputData)
		{
            if (inputData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputData");
            }
            if (inputData.Length == 0)
            {
                throw ExceptionBuilder.InputArrayEmpty("inputData");
            }

			double rootMeanSquared;
			NativeStatusChecker.ProcessAnalysisCode(NativeAnalysisMethods.RmsR64(inputData, (IntPtr)inputData.Length, out rootMeanSquared));
			
			return rootMeanSquared;
		}

		/// <summary>
		/// Computes the root mean square of a distribution.
		/// </summary>
		/// 
		/// <param name="inputData">
		/// Input distribution.
		/// </param>
		///
		/// <returns>
		/// The root mean square of the input distribution.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double RootMeanSquared(ComplexDouble[] inputData)
		{
            if (inputData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputData");
            }
            if (inputData.Length == 0)
            {
                throw ExceptionBuilder.InputArrayEmpty("inputData");
            }

			double rootMeanSquared;
			// Complex input still yields a real RMS value.
			NativeStatusChecker.ProcessAnalysisCode(NativeAnalysisMethods.RmsC128(inputData, (IntPtr)inputData.Length, out rootMeanSquared));
			
			return rootMeanSquared;
		}

		/// <summary>
		/// Computes the histogram of a distribution.
		/// </summary>
		/// 
		/// <param name="inputData">
		/// Input distribution.
		/// </param>
		///
		/// <param name="histogramBase">
		/// Lock to force the lower bound of the histogram computations.
		/// </param>
		///
		/// <param name="histogramTop">
		/// Lock to force the upper bound of the histogram computations.
		/// </param>
		///
		/// <param name="histogramIntervals">
		/// Number of intervals in the resulting histogram.
		/// </param>
		///
		/// <param name="centerValues">
		/// The center value of each interval in the histogram. The array has histogramIntervals elements.
		/// </param>
		///
		/// <returns>
		/// The occurrences in each bin of the histogram.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static int[] Histogram(double[] inputData, double histogramBase, double histogramTop, 
			int histogramIntervals, out double[] centerValues)
		{
            if (inputData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputData");
            }
            // The interval count is checked before emptiness, so an empty array with zero
            // intervals reports the intervals error.
            if (histogramIntervals <= 0)
            {
                throw ExceptionBuilderBase.InvalidArgument("histogramIntervals", "Number of intervals is less than or equal to zero.");
            }
            if (inputData.Length == 0)
            {
                throw ExceptionBuilder.InputArrayEmpty("inputData");
            }
			
			// Both output arrays hold histogramIntervals elements, the size the native call is
			// told to fill.
			centerValues = new double[histogramIntervals];

            int[] histogram = new int[histogramIntervals];
            // In a 64-bit process the native histogram writes counts as 64-bit integers. A long
            // buffer is filled there and then narrowed into the int result.
            if (NativeAnalysisMethods.Is64Bit)
            {
                long[] histogramInt64 = new long[histogramIntervals];
                NativeStatusChecker.ProcessAnalysisCode(NativeAnalysisMethods.HistogramR64(inputData, (long)inputData.Length, 
                    histogramBase, histogramTop, histogramInt64, centerValues, (long)histogramIntervals));
                AnalysisDataConverter.CopyInt64ArrayToInt32Array(histogramInt64, histogram);
            }
            else
            {
                // In a 32-bit process the counts are int-sized and written straight into
                // histogram.
                NativeStatusChecker.ProcessAnalysisCode(NativeAnalysisMethods.HistogramR64(inputData, inputData.Length, 
                    histogramBase, histogramTop, histogram, centerValues, histogramIntervals));
            }
            return histogram;
		}

		/// <summary>
		/// Computes the standard deviation of a distribution.
		/// </summary>
		/// 
		/// <param name="inputData">
		/// Input distribution.
		/// </param>
		///
		/// <returns>
		/// The standard deviation of the input distribution.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double StandardDeviation(double[] inputData)
		{
            if (inputData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputData");
            }
            if (inputData.Length == 0)
            {
                throw ExceptionBuilder.InputArrayEmpty("inputData");
            }

			double stdDev;
			double ignore;

			// The mean computed alongside the deviation is discarded.
			NativeStatusChecker.ProcessAnalysisCode(NativeAnalysisMethods.StandardDeviationAndMeanR64(inputData, (IntPtr)inputData.Length, out ignore, out stdDev));
			
			return stdDev;
		}

		/// <summary>
		/// Computes the variance of given one dimensional array.
		/// </summary>
		/// 
		/// <param name="inputData">
		/// Input distribution.
		/// </param>
		///
		/// <returns>
		/// The variance of the array.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double Variance(double[] inputData)
		{
            if (inputData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputData");
            }
            if (inputData.Length == 0)
            {
                throw ExceptionBuilder.InputArrayEmpty("inputData");
            }

			double variance;
			double ignore;

			// The mean computed alongside the variance is discarded.
			NativeStatusChecker.ProcessAnalysisCode(NativeAnalysisMethods.VarianceAndMeanR64(inputData, (IntPtr)inputData.Length, out ignore, out variance));

			return variance;
		}
	}
}
