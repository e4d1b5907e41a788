using System;
using System.Security.Permissions;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments;
using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;
namespace NationalInstruments.Analysis.Monitoring {
	/// <summary>Finds the indices in the input array where its values exceed the threshold and are the maximum values within the width.</summary>
	public sealed class ThresholdPeakDetector {
		private ThresholdPeakDetector() {	
		}
		static ThresholdPeakDetector() { AnalysisLicenser createLicenseVariable = new AnalysisLicenser(); 
			
		}
		
		/// <summary>
		/// Computes the indices of the peaks in the given data with the given threshold and width.
		/// </summary>
		/// <param name="inputData">The given data in which we want to search for peaks.</param>
		/// <param name="threshold">The threshold is the smallest value that the output array includes.</param>
		/// <param name="width">We should search for peaks within each width of inputData.</param>
		/// <returns>The array of indices in the input array where its values exceed the threshold and are the maximum values within the width.</returns>
		[Obsolete("Use the Analyze method to achieve the same functionality.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
		public static double[] Compute(double[] inputData, double threshold, int width) {
			// This wrapper runs the same search as Analyze and widens each int index to double.
			int[] peakIndices = Analyze(inputData, threshold, width);
			double[] returnVal = new double[peakIndices.Length];
		    Array.Copy(peakIndices, 0, returnVal, 0, peakIndices.Length);
			return returnVal;
		}
		/// <summary>
		/// Finds the indices in the input array where its values exceed the threshold and are the maximum values within the width.
		/// </summary>
		/// <param name="inputData">The given data in which we want to search for peaks.</param>
		/// <param name="threshold">The threshold is the smallest value that the output array includes.</param>
		/// <param name="width">We should search for peaks within each width of inputData.</param>
		/// <returns>The array of indices in the input array where its values exceed the threshold and are the maximum values within the width.</returns>
		[SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
		public static int[] Analyze(double[] inputData, double threshold, int width) {
			if (inputData == null) {
				throw ExceptionBuilderBase.ArgumentNull("inputData");
			}
			
			int length = inputData.Length;
			// The width must be at least 1 and less than the number of samples. For example, 100
			// samples accept widths from 1 to 99.
			if (width <= 0 || width >= length) {
				throw ExceptionBuilder.WidthOutOfRange();
			}
			
			int[] peakIndices;
			// The native routine takes pointer-sized lengths, counts and indices. The 64-bit path
			// therefore uses long buffers and narrows the result to int afterwards.
			if (NianlysNative.Is64Bit) {
				// There is room for one peak per full width window, plus one. For example, 100
				// samples with width 10 give 11 slots.
				long[] buffer = new long[length / width + 1];
				long numberOfPeaks;
				AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc237(inputData, inputData.LongLength, threshold, (long)width, buffer, out numberOfPeaks));
				int actualNumberOfPeaks = (int) numberOfPeaks;
				// Only the first numberOfPeaks entries of the buffer are filled. When no peaks are
				// found the result is an empty array, never null.
				if (actualNumberOfPeaks > 0) {
					peakIndices = new int[actualNumberOfPeaks];
					AnalysisDataConverter.CopyInt64ArrayToInt32Array(buffer, peakIndices, actualNumberOfPeaks);
				} else {
					peakIndices = new int[0];
				}
			} else {
				int[] buffer = new int[length / width + 1];
				int numberOfPeaks;
				AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc237(inputData, inputData.Length, threshold, width, buffer, out numberOfPeaks));
				if (numberOfPeaks > 0) {
					peakIndices = new int[numberOfPeaks];
					Array.Copy(buffer, peakIndices, numberOfPeaks);
				} else {
					peakIndices = new int[0];
				}
			}
			return peakIndices;
		}
		
	}
}
