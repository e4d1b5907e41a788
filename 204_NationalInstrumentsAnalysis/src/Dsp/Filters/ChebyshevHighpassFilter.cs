/*
 * Designs a Chebyshev highpass IIR filter through a native context and keeps the cutoff and ripple
 * for reading back. The constructor and Reset store the settings, create a context sized by the
 * order, and install it on the base as IirFilterHandle. They then configure it with AALFunc24,
 * putting 0.0 in the second frequency slot because only one cutoff is used. The getters check
 * disposal before they return stored values.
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
	public class ChebyshevHighpassFilter : IirFilterBase
	{
		double cutoff;

		/// <summary>
		/// Holds the ripple as given; StopbandRipple returns it, and AALFunc24 receives it
		/// unchanged.
		/// </summary>
		double ripple;

		NativeSignalHandle filterHandle;

		[SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		public ChebyshevHighpassFilter(int filterOrder, double samplingFrequency, double cutoffFrequency, double stopbandRipple)
			: base(filterOrder, samplingFrequency)
		{
			AnalysisLicenser analysisLicenser = new AnalysisLicenser();
			cutoff = cutoffFrequency;
			ripple = stopbandRipple;
			// A null context becomes InvalidIirFilterInfo before the base receives any handle.
			filterHandle = NianlysNative.CreateContext(1, filterOrder);
			if ((object)filterHandle == null)
			{
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
			}
			IirFilterHandle = filterHandle;
			// The 0.0 occupies the slot that the band filters fill with their upper cutoff.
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
			// The replacement context is created before the old one is disposed, so an allocation
			// failure keeps the old context installed.
			NativeSignalHandle unmanagedHandle = NianlysNative.CreateContext(1, filterOrder);
			if ((object)unmanagedHandle == null)
			{
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
			}
			filterHandle.Dispose();
			filterHandle = unmanagedHandle;
			// The base is repointed at the new context because the previous one has just been
			// disposed.
			IirFilterHandle = filterHandle;
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc24(samplingFrequency, cutoffFrequency, 0.0, stopbandRipple, (IntPtr)filterHandle));
		}
	}
}
