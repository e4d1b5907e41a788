/*
 * Computes a system's frequency response from a stimulus and a response sampled at interval dt.
 * The managed code checks the inputs and sizes the output arrays, then a native routine fills the
 * magnitude and phase arrays and returns the bin spacing in df.
 */
using System;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Restricted;
using NationalInstruments.Analysis.Internal;
namespace NationalInstruments.Analysis.SpectralMeasurements {

	/// <summary>Computes of the frequency response function of a system.</summary>
	public sealed class TransferFunction {
		/// <summary>
		/// The private constructor prevents instances, so callers use only the static Compute
		/// method.
		/// </summary>
		private TransferFunction() {
		}
		static TransferFunction() { AnalysisLicenser createLicenseVariable = new AnalysisLicenser(); }
			
		/// <summary>Computes the frequency response function of a system.</summary>
		[SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
		public static void Compute(double[] stimulus, double[] response, double dt, out double[] magnitudeTransfer, out double[] phaseTransfer, out double df) {
			if (stimulus == null) {
				throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("stimulus");
			}
			if (response == null) {
				throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("response");
			}
			// The native call receives only the stimulus length, so both arrays must match before
			// it runs.
			if (stimulus.Length != response.Length) {
				throw NationalInstruments.Analysis.Internal.ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
			}
			
			// Each output holds half the sample count, rounded down by integer division; for
			// example, 1025 samples give 512 elements.
			magnitudeTransfer = new double[stimulus.Length/2];
			phaseTransfer = new double[stimulus.Length/2];
			
			// Call to the to computation DLL
	 		AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc176(stimulus, response, (IntPtr)stimulus.Length, dt, magnitudeTransfer, phaseTransfer, out df));
		}
	}
}
