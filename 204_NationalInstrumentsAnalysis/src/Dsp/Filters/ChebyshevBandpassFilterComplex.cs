/*
 * Builds a Chebyshev bandpass IIR filter for complex data on a native design context plus a native
 * state object, both sized by the filter order. The constructor and Reset create the pair, reject
 * it if either object is null, and install it on the base as IirFilterHandle and
 * IirFilterStateHandle. They then configure the context through AALFunc24 with both cutoffs and
 * the ripple. The getters return the stored settings after a disposal check. Reset swaps the old
 * pair out only once the new pair exists.
 */
using System;
using System.Security.Permissions;
using NationalInstruments.Analysis;
using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Dsp.Filters
{
	public class ChebyshevBandpassFilterComplex : IirFilterComplexBase
	{
		double lowerCutoff;

		double upperCutoff;

		/// <summary>
		/// Holds the ripple as given; it is forwarded to AALFunc24 and returned by StopbandRipple
		/// without any change.
		/// </summary>
		double ripple;

		NativeSignalHandle filterHandle;

		NativeHandle stateHandle;

		[SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		public ChebyshevBandpassFilterComplex(int filterOrder, double samplingFrequency, double lowerCutoffFrequency, double upperCutoffFrequency, double stopbandRipple)
			: base(filterOrder, samplingFrequency)
		{
			AnalysisLicenser analysisLicenser = new AnalysisLicenser();
			lowerCutoff = lowerCutoffFrequency;
			upperCutoff = upperCutoffFrequency;
			ripple = stopbandRipple;
			filterHandle = NianlysNative.CreateContext(2, filterOrder);
			// The state object uses the same integer and order as the context, so the two stay
			// paired.
			stateHandle = NianlysNative.CreateResult(2, filterOrder);
			if ((object)filterHandle == null || (object)stateHandle == null)
			{
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
			}
			IirFilterHandle = filterHandle;
			IirFilterStateHandle = stateHandle;
			// Configuration uses the context alone; the state handle only reaches the base class.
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
			// The disposal check comes before any field is overwritten, so a disposed filter is
			// not partly reconfigured.
			EnsureNotDisposed();
			base.FilterOrder = filterOrder;
			base.SamplingFrequency = samplingFrequency;
			lowerCutoff = lowerCutoffFrequency;
			upperCutoff = upperCutoffFrequency;
			ripple = stopbandRipple;
			NativeSignalHandle unmanagedHandle = NianlysNative.CreateContext(2, filterOrder);
			NativeHandle unmanagedHandle2 = NianlysNative.CreateResult(2, filterOrder);
			if ((object)unmanagedHandle == null || (object)unmanagedHandle2 == null)
			{
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
			}
			// Both old objects are disposed only after both new ones pass the null check, so an
			// allocation failure leaves the previous pair installed.
			filterHandle.Dispose();
			stateHandle.Dispose();
			filterHandle = unmanagedHandle;
			stateHandle = unmanagedHandle2;
			IirFilterHandle = filterHandle;
			// Both base handles are updated together so that the base never pairs the new context
			// with the old state.
			IirFilterStateHandle = stateHandle;
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc24(samplingFrequency, lowerCutoffFrequency, upperCutoffFrequency, stopbandRipple, (IntPtr)filterHandle));
		}
	}
}
