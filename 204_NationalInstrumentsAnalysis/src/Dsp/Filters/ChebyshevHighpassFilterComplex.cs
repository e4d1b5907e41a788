/*
 * Builds a Chebyshev highpass IIR filter for complex data on a native design context and a
 * matching native state object, both sized by the filter order. The constructor and Reset create
 * the pair, throw InvalidIirFilterInfo if either object is null, and install them on the base as
 * IirFilterHandle and IirFilterStateHandle. They then configure the context through AALFunc24 with
 * one cutoff, 0.0 in the second frequency slot, and the ripple. Reset disposes the old pair only
 * after both replacements exist.
 */
using System;
using System.Security.Permissions;
using NationalInstruments.Analysis;
using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Dsp.Filters
{
	public class ChebyshevHighpassFilterComplex : IirFilterComplexBase
	{
		double cutoff;

		/// <summary>
		/// Holds the ripple as supplied; it is passed to AALFunc24 and returned by StopbandRipple
		/// without any change.
		/// </summary>
		double ripple;

		NativeSignalHandle filterHandle;

		NativeHandle stateHandle;

		[SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		public ChebyshevHighpassFilterComplex(int filterOrder, double samplingFrequency, double cutoffFrequency, double stopbandRipple)
			: base(filterOrder, samplingFrequency)
		{
			AnalysisLicenser analysisLicenser = new AnalysisLicenser();
			cutoff = cutoffFrequency;
			ripple = stopbandRipple;
			filterHandle = NianlysNative.CreateContext(1, filterOrder);
			// The state object uses the same integer and order as the context, so the two are
			// created as a matched pair.
			stateHandle = NianlysNative.CreateResult(1, filterOrder);
			if ((object)filterHandle == null || (object)stateHandle == null)
			{
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
			}
			IirFilterHandle = filterHandle;
			IirFilterStateHandle = stateHandle;
			// Only the context is configured; the state handle is handed to the base untouched.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc24(samplingFrequency, cutoffFrequency, 0.0, stopbandRipple, (IntPtr)filterHandle));
		}

		public double CutoffFrequency
		{
			get
			{
				EnsureNotDisposed();
				return cutoff;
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
		public void Reset(int filterOrder, double samplingFrequency, double cutoffFrequency, double stopbandRipple)
		{
			EnsureNotDisposed();
			base.FilterOrder = filterOrder;
			base.SamplingFrequency = samplingFrequency;
			cutoff = cutoffFrequency;
			ripple = stopbandRipple;
			NativeSignalHandle unmanagedHandle = NianlysNative.CreateContext(1, filterOrder);
			NativeHandle unmanagedHandle2 = NianlysNative.CreateResult(1, filterOrder);
			if ((object)unmanagedHandle == null || (object)unmanagedHandle2 == null)
			{
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
			}
			// The old context and state are disposed only after both new objects pass the null
			// check, so the previous pair stays usable if either allocation fails.
			filterHandle.Dispose();
			stateHandle.Dispose();
			filterHandle = unmanagedHandle;
			stateHandle = unmanagedHandle2;
			IirFilterHandle = filterHandle;
			// Both base handles are reassigned together so that the base does not combine the new
			// context with the old state.
			IirFilterStateHandle = stateHandle;
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc24(samplingFrequency, cutoffFrequency, 0.0, stopbandRipple, (IntPtr)filterHandle));
		}
	}
}
