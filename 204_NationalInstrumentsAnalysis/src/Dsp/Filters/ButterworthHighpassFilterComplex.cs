/*
 * Builds a Butterworth highpass IIR filter for complex data on two native objects: a design
 * context from CreateContext and a state object from CreateResult, both sized by the filter order.
 * The constructor and Reset create both objects, reject the pair if either is null, and hand them
 * to the base as IirFilterHandle and IirFilterStateHandle. They then configure the context through
 * AALFunc18 with a single cutoff. Reset disposes the old pair only after both replacements exist.
 */
using System;
using System.Security.Permissions;
using NationalInstruments.Analysis;
using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Dsp.Filters
{
	public class ButterworthHighpassFilterComplex : IirFilterComplexBase
	{
		double cutoff;

		NativeSignalHandle filterHandle;

		NativeHandle stateHandle;

		[SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		public ButterworthHighpassFilterComplex(int filterOrder, double samplingFrequency, double cutoffFrequency)
			: base(filterOrder, samplingFrequency)
		{
			AnalysisLicenser analysisLicenser = new AnalysisLicenser();
			cutoff = cutoffFrequency;
			filterHandle = NianlysNative.CreateContext(1, filterOrder);
			// The context and the state are created with the same integer and order so that they
			// match, and both are checked together below.
			stateHandle = NianlysNative.CreateResult(1, filterOrder);
			if ((object)filterHandle == null || (object)stateHandle == null)
			{
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
			}
			IirFilterHandle = filterHandle;
			IirFilterStateHandle = stateHandle;
			// The second frequency argument, which carries the upper cutoff in the band filters,
			// is 0.0 here because this design keeps only one cutoff.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc18(samplingFrequency, cutoffFrequency, 0.0, (IntPtr)filterHandle));
		}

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
			cutoff = cutoffFrequency;
			base.FilterOrder = filterOrder;
			base.SamplingFrequency = samplingFrequency;
			NativeSignalHandle unmanagedHandle = NianlysNative.CreateContext(1, filterOrder);
			NativeHandle unmanagedHandle2 = NianlysNative.CreateResult(1, filterOrder);
			if ((object)unmanagedHandle == null || (object)unmanagedHandle2 == null)
			{
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
			}
			// Both old objects are disposed only after the null check passes, so a failed
			// allocation leaves the previous pair installed on the base.
			filterHandle.Dispose();
			stateHandle.Dispose();
			filterHandle = unmanagedHandle;
			stateHandle = unmanagedHandle2;
			IirFilterHandle = filterHandle;
			IirFilterStateHandle = stateHandle;
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc18(samplingFrequency, cutoffFrequency, 0.0, (IntPtr)filterHandle));
		}
	}
}
