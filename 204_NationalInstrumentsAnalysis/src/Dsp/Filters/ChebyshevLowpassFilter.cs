/*
 * Designs a Chebyshev lowpass IIR filter through a native context and keeps the cutoff and ripple
 * for reading back. The constructor and Reset store the settings, create a context sized by the
 * order, and install it on the base as IirFilterHandle. They then configure it with AALFunc24,
 * putting 0.0 in the second frequency slot. The ripple is kept in two fields that are always
 * assigned together, so PassbandRipple and the obsolete StopbandRipple always return the same
 * number.
 */
using System;
using System.Diagnostics;
using System.Security.Permissions;
using NationalInstruments.Analysis;
using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Dsp.Filters
{
	[DebuggerDisplay("\\{FilterOrder={FilterOrder} SamplingFrequency={SamplingFrequency}}")]
	public class ChebyshevLowpassFilter : IirFilterBase
	{
		double cutoff;

		double ripple;

		/// <summary>
		/// Backs the obsolete StopbandRipple getter; every assignment gives it the same value as
		/// ripple.
		/// </summary>
		double legacyRipple;

		NativeSignalHandle filterHandle;

		[SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		public ChebyshevLowpassFilter(int filterOrder, double samplingFrequency, double cutoffFrequency, double passbandRipple)
			: base(filterOrder, samplingFrequency)
		{
			AnalysisLicenser analysisLicenser = new AnalysisLicenser();
			cutoff = cutoffFrequency;
			// The chained assignment sets both ripple fields in one step, so for a passbandRipple
			// of 0.5 both getters return 0.5.
			legacyRipple = (ripple = passbandRipple);
			filterHandle = NianlysNative.CreateContext(0, filterOrder);
			if ((object)filterHandle == null)
			{
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
			}
			IirFilterHandle = filterHandle;
			// The ripple goes to AALFunc24 in the same position the other Chebyshev filters use,
			// after the two frequency arguments.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc24(samplingFrequency, cutoffFrequency, 0.0, passbandRipple, (IntPtr)filterHandle));
		}

		public double CutoffFrequency
		{
			get
			{
				EnsureNotDisposed();
				return cutoff;
			}
		}

		/// <summary>
		/// Returns the passband value despite its name, because legacyRipple always holds the value
		/// passed as passbandRipple.
		/// </summary>
		[Obsolete("Use PassbandRipple instead.")]
		public double StopbandRipple
		{
			get
			{
				EnsureNotDisposed();
				return legacyRipple;
			}
		}

		public double PassbandRipple
		{
			get
			{
				EnsureNotDisposed();
				return ripple;
			}
		}

		[SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		public void Reset(int filterOrder, double samplingFrequency, double cutoffFrequency, double passbandRipple)
		{
			EnsureNotDisposed();
			base.FilterOrder = filterOrder;
			base.SamplingFrequency = samplingFrequency;
			cutoff = cutoffFrequency;
			// Updating both fields together in Reset keeps the obsolete getter in step with
			// PassbandRipple.
			legacyRipple = (ripple = passbandRipple);
			NativeSignalHandle unmanagedHandle = NianlysNative.CreateContext(0, filterOrder);
			if ((object)unmanagedHandle == null)
			{
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
			}
			// The old context is disposed only once the new one exists, so a failed allocation
			// leaves the previous context installed.
			filterHandle.Dispose();
			filterHandle = unmanagedHandle;
			IirFilterHandle = filterHandle;
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc24(samplingFrequency, cutoffFrequency, 0.0, passbandRipple, (IntPtr)filterHandle));
		}
	}
}
