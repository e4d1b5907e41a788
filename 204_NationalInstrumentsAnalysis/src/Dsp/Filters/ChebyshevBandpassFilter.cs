/*
 * Designs a Chebyshev bandpass IIR filter through a native context and keeps the two cutoffs and
 * the ripple for reading back. The constructor and Reset store the settings, create a context
 * sized by the order, and install it on the base as IirFilterHandle. They then configure it with
 * AALFunc24, which takes the ripple as an extra argument after the cutoffs. The native status goes
 * to ValidateAnalysisResult, and the getters check disposal before they return stored values.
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
	public class ChebyshevBandpassFilter : IirFilterBase
	{
		double lowerCutoff;

		double upperCutoff;

		/// <summary>
		/// Holds the ripple exactly as supplied; it is passed unchanged to AALFunc24, and
		/// StopbandRipple returns this copy rather than reading a value back from native code.
		/// </summary>
		double ripple;

		NativeSignalHandle filterHandle;

		[SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		public ChebyshevBandpassFilter(int filterOrder, double samplingFrequency, double lowerCutoffFrequency, double upperCutoffFrequency, double stopbandRipple)
			: base(filterOrder, samplingFrequency)
		{
			AnalysisLicenser analysisLicenser = new AnalysisLicenser();
			lowerCutoff = lowerCutoffFrequency;
			upperCutoff = upperCutoffFrequency;
			ripple = stopbandRipple;
			// A null context stops construction with InvalidIirFilterInfo before anything is
			// installed on the base.
			filterHandle = NianlysNative.CreateContext(2, filterOrder);
			if ((object)filterHandle == null)
			{
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
			}
			IirFilterHandle = filterHandle;
			// The argument order is sampling rate, lower cutoff, upper cutoff, then ripple,
			// followed by the handle as a pointer.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc24(samplingFrequency, lowerCutoffFrequency, upperCutoffFrequency, stopbandRipple, (IntPtr)filterHandle));
		}

		public double LowerCutoffFrequency
		{
			get
			{
				EnsureNotDisposed();
				return lowerCutoff;
			}
		}

		public double UpperCutoffFrequency
		{
			get
			{
				EnsureNotDisposed();
				return upperCutoff;
			}
		}

		public double StopbandRipple
		{
			get
			{
				EnsureNotDisposed();
				return ripple;
			}
		}

		[SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		public void Reset(int filterOrder, double samplingFrequency, double lowerCutoffFrequency, double upperCutoffFrequency, double stopbandRipple)
		{
			// Reset requires a live filter and then replaces every setting, so a single call fully
			// redefines the design.
			EnsureNotDisposed();
			base.FilterOrder = filterOrder;
			base.SamplingFrequency = samplingFrequency;
			lowerCutoff = lowerCutoffFrequency;
			upperCutoff = upperCutoffFrequency;
			ripple = stopbandRipple;
			// The replacement context is created before the old one is disposed, so a null result
			// throws while the old context is still in use.
			NativeSignalHandle unmanagedHandle = NianlysNative.CreateContext(2, filterOrder);
			if ((object)unmanagedHandle == null)
			{
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
			}
			filterHandle.Dispose();
			filterHandle = unmanagedHandle;
			IirFilterHandle = filterHandle;
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc24(samplingFrequency, lowerCutoffFrequency, upperCutoffFrequency, stopbandRipple, (IntPtr)filterHandle));
		}
	}
}
