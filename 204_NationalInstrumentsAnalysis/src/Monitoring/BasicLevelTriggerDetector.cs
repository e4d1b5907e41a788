using System;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Restricted;
using NationalInstruments.Analysis.Internal;
namespace NationalInstruments.Analysis.Monitoring {

	/// <summary>Finds trigger locations in the input signal.</summary>
	public sealed class BasicLevelTriggerDetector {
		private BasicLevelTriggerDetector() {	
		}
		static BasicLevelTriggerDetector() { AnalysisLicenser createLicenseVariable = new AnalysisLicenser(); }
		
		// <summary>"Detect" analyzes the signal and determines if a trigger was found</summary>
		[SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
		public static bool Detect(double[] inputData, double level, double hysteresis, TriggerSlope slope, bool initialize, out int triggerIndex) {
			// Flag used to denote whether trigger was found in this chunk of input data
			bool foundTrigger;
			// Call trigger dll code
			int size = inputData.Length;
			IntPtr triggerLocation;
			// The native routine reports the index as a pointer-sized integer, which is narrowed
			// to int below. The initialize flag is passed straight through.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc419(inputData, (IntPtr)size, level, hysteresis, slope, initialize, out triggerLocation, out foundTrigger));
			// Assign results to output variable
			triggerIndex = (int)(IntPtr)triggerLocation;
			return foundTrigger;
		}
		
		
		
		

		/// <summary>Detect analyzes the input signals from multiple channels, and returns the location of each channel's trigger, if any were found</summary>
		[SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
		public static bool[] Detect2D(double[,] inputData, double[] levels, double[] hystereses, TriggerSlope[] slopes, bool initialize, out int[] triggerIndexes) {
			// Perform basic checks on arguments
			int numberOfChannels = inputData.GetLength(0);
			// The first dimension of inputData is the channel and the second is the sample, so
			// every channel has the same dataLength.
			int dataLength = inputData.GetLength(1);
			// Create array of bools, one for each channel in the input signal, to denote whether a
			//  trigger was found in this iteration					
			bool[] foundTrigger = new bool[numberOfChannels];
			// Create locations array, one trigger location for each channel in input signal
			IntPtr[] triggerIndices = new IntPtr[numberOfChannels];
			if (levels == null) {
				throw ExceptionBuilderBase.ArgumentNull("levels");
			}
			if (hystereses == null) {
				throw ExceptionBuilderBase.ArgumentNull("hystereses");
			}
			if (slopes == null) {
				throw ExceptionBuilderBase.ArgumentNull("slopes");
			}
			
			// Each per-channel setting array needs exactly one entry per row of inputData, because
			// the native call reads them by channel index.
			if (levels.Length != numberOfChannels) {
				throw ExceptionBuilder.InvalidArraySize("levels", "The size of levels must be equal to the number of channels in inputData.");
			}
			if (hystereses.Length != numberOfChannels) {
				throw ExceptionBuilder.InvalidArraySize("hystereses", "The size of hystereses must be equal to the number of channels in inputData.");
			}
			if (slopes.Length != numberOfChannels) {
				throw ExceptionBuilder.InvalidArraySize("slopes", "The size of slopes must be equal to the number of channels in inputData.");
			}
			// Call trigger dll code
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc420(inputData, (IntPtr)numberOfChannels, (IntPtr)dataLength, levels, hystereses, slopes, initialize, triggerIndices, foundTrigger));
			// Assign results to output variable
			triggerIndexes = new int[numberOfChannels];
			for (int i=0; i < numberOfChannels; i++) {
				// The pointer-sized indices from the native call are narrowed to int, one channel
				// at a time.
				triggerIndexes[i] = (int)(IntPtr)triggerIndices[i];
			}
			return foundTrigger;
		}
	}
}
