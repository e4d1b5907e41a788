/*
 * Builds a Butterworth lowpass IIR filter for complex data on a native design context and a
 * matching native state object. Both are created with the same integer and filter order, checked
 * for null together, and installed on the base as IirFilterHandle and IirFilterStateHandle. The
 * context is then configured through AALFunc18 with one cutoff. Reset repeats this sequence and
 * disposes the old pair only after the new pair exists, so the base never holds a disposed handle
 * while the new pair is being built.
 */
using System;
using System.Security.Permissions;
using NationalInstruments.Analysis;
using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Dsp.Filters
{
	public class ButterworthLowpassFilterComplex : IirFilterComplexBase
	{
		double cutoff;

		NativeSignalHandle filterHandle;

		NativeHandle stateHandle;

		[SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		public ButterworthLowpassFilterComplex(int filterOrder, double samplingFrequency, double cutoffFrequency)
			: base(filterOrder, samplingFrequency)
		{
			AnalysisLicenser analysisLicenser = new AnalysisLicenser();
			cutoff = cutoffFrequency;
			base.FilterOrder = filterOrder;
			base.SamplingFrequency = samplingFrequency;
			filterHandle = NianlysNative.CreateContext(0, filterOrder);
			// The state object is sized by the same order as the context; the two are created in
			// the same call pattern so that they stay paired.
			stateHandle = NianlysNative.CreateResult(0, filterOrder);
			if ((object)filterHandle == null || (object)stateHandle == null)
			{
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
			}
			IirFilterHandle = filterHandle;
			IirFilterStateHandle = stateHandle;
			IirFilterHandle = filterHandle;
			// Passing 0.0 as the second frequency leaves only the single cutoff in effect for this
			// design.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc18(samplingFrequency, cutoffFrequency, 0.0, (IntPtr)filterHandle));
		}

		/// <summary>
		/// The getter checks disposal first and then returns the stored cutoff.
		/// </summary>
		public double CutoffFrequency
		{
			get
			{
				EnsureNotDisposed();
				return cutoff;
			}
		}

		[SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		public void Reset(int filterOrder, double samplingFrequency, double cutoffFrequency)
		{
			EnsureNotDisposed();
			base.FilterOrder = filterOrder;
			base.SamplingFrequency = samplingFrequency;
			cutoff = cutoffFrequency;
			NativeSignalHandle unmanagedHandle = NianlysNative.CreateContext(0, filterOrder);
			NativeHandle unmanagedHandle2 = NianlysNative.CreateResult(0, filterOrder);
			if ((object)unmanagedHandle == null || (object)unmanagedHandle2 == null)
			{
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
			}
			// Disposal happens after both replacements pass the null check, so an allocation
			// failure leaves the earlier context and state installed.
			filterHandle.Dispose();
			stateHandle.Dispose();
			filterHandle = unmanagedHandle;
			stateHandle = unmanagedHandle2;
			IirFilterHandle = filterHandle;
			// Both base handles are reassigned so that the base sees the new context and state
			// together rather than a mix of old and new objects.
			IirFilterStateHandle = stateHandle;
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc18(samplingFrequency, cutoffFrequency, 0.0, (IntPtr)filterHandle));
		}
	}
}
