/*
 * Builds a Chebyshev bandstop IIR filter for complex data on a native design context and a native
 * state object, both created with the same integer and filter order. The constructor and Reset
 * require both objects to be non-null, install them on the base as IirFilterHandle and
 * IirFilterStateHandle, and configure the context through AALFunc24 with the two cutoffs and the
 * ripple. Reset disposes the old pair only after both replacements exist. Each getter calls
 * EnsureNotDisposed before it returns its stored value.
 */
using System;
using System.Security.Permissions;
using NationalInstruments.Analysis;
using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Dsp.Filters
{
	public class ChebyshevBandstopFilterComplex : IirFilterComplexBase
	{
		double lowerCutoff;

		double upperCutoff;

		/// <summary>
		/// Holds the ripple exactly as given; it is forwarded to AALFunc24 and reported by
		/// StopbandRipple.
		/// </summary>
		double ripple;

		NativeSignalHandle filterHandle;

		NativeHandle stateHandle;

		[SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		public ChebyshevBandstopFilterComplex(int filterOrder, double samplingFrequency, double lowerCutoffFrequency, double upperCutoffFrequency, double stopbandRipple)
			: base(filterOrder, samplingFrequency)
		{
			AnalysisLicenser analysisLicenser = new AnalysisLicenser();
			lowerCutoff = lowerCutoffFrequency;
			upperCutoff = upperCutoffFrequency;
			ripple = stopbandRipple;
			filterHandle = NianlysNative.CreateContext(3, filterOrder);
			// The state object is sized to match the context, and both are checked in one
			// condition below.
			stateHandle = NianlysNative.CreateResult(3, filterOrder);
			if ((object)filterHandle == null || (object)stateHandle == null)
			{
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
			}
			IirFilterHandle = filterHandle;
			IirFilterStateHandle = stateHandle;
			// Only the design context is configured here; the state handle just goes to the base.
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
			// The disposal check runs before the settings are overwritten, so a disposed instance
			// is not changed.
			EnsureNotDisposed();
			base.FilterOrder = filterOrder;
			base.SamplingFrequency = samplingFrequency;
			lowerCutoff = lowerCutoffFrequency;
			upperCutoff = upperCutoffFrequency;
			ripple = stopbandRipple;
			NativeSignalHandle unmanagedHandle = NianlysNative.CreateContext(3, filterOrder);
			NativeHandle unmanagedHandle2 = NianlysNative.CreateResult(3, filterOrder);
			if ((object)unmanagedHandle == null || (object)unmanagedHandle2 == null)
			{
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
			}
			// Disposal waits until both new objects are confirmed, so a null from either
			// allocation leaves the old pair in use.
			filterHandle.Dispose();
			stateHandle.Dispose();
			filterHandle = unmanagedHandle;
			stateHandle = unmanagedHandle2;
			IirFilterHandle = filterHandle;
			// Both base handles are replaced together so that the context and state the base holds
			// always belong to the same pair.
			IirFilterStateHandle = stateHandle;
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc24(samplingFrequency, lowerCutoffFrequency, upperCutoffFrequency, stopbandRipple, (IntPtr)filterHandle));
		}
	}
}
