/*
 * Designs a Butterworth bandstop IIR filter through a native context and keeps both cutoffs for
 * reading back. The constructor and Reset follow the same sequence. They store the settings,
 * create a context sized by the filter order, install it on the base as IirFilterHandle, then pass
 * the sampling rate and both cutoffs to AALFunc18 and check the returned status. Every getter
 * calls EnsureNotDisposed before it returns a stored value.
 */
using System;
using System.Diagnostics;
using System.Security.Permissions;
using NationalInstruments.Analysis;
using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Dsp.Filters
{
	/// <summary>
	/// The debugger view shows only the order and sampling rate held by the base class, not the
	/// cutoffs kept here.
	/// </summary>
	[DebuggerDisplay("\\{FilterOrder={FilterOrder} SamplingFrequency={SamplingFrequency}}")]
	public class ButterworthBandstopFilter : IirFilterBase
	{
		double lowerCutoff;

		double upperCutoff;

		NativeSignalHandle filterHandle;

		/// <summary>
		/// Every caller up the stack must hold unmanaged-code permission, because the constructor
		/// calls into native code.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		public ButterworthBandstopFilter(int filterOrder, double samplingFrequency, double lowerCutoffFrequency, double upperCutoffFrequency)
			: base(filterOrder, samplingFrequency)
		{
			AnalysisLicenser analysisLicenser = new AnalysisLicenser();
			lowerCutoff = lowerCutoffFrequency;
			upperCutoff = upperCutoffFrequency;
			// A null context is turned into an InvalidIirFilterInfo error before the base is given
			// any handle.
			filterHandle = NianlysNative.CreateContext(3, filterOrder);
			if ((object)filterHandle == null)
			{
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
			}
			IirFilterHandle = filterHandle;
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc18(samplingFrequency, lowerCutoffFrequency, upperCutoffFrequency, (IntPtr)filterHandle));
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

		[SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		public void Reset(int filterOrder, double samplingFrequency, double lowerCutoffFrequency, double upperCutoffFrequency)
		{
			EnsureNotDisposed();
			base.FilterOrder = filterOrder;
			base.SamplingFrequency = samplingFrequency;
			lowerCutoff = lowerCutoffFrequency;
			upperCutoff = upperCutoffFrequency;
			// The new context is created before the old one is disposed, so a failed allocation
			// throws while the previous context is still installed.
			NativeSignalHandle unmanagedHandle = NianlysNative.CreateContext(3, filterOrder);
			if ((object)unmanagedHandle == null)
			{
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
			}
			filterHandle.Dispose();
			filterHandle = unmanagedHandle;
			// Reassigning IirFilterHandle keeps the base class pointed at the live context rather
			// than at the disposed one.
			IirFilterHandle = filterHandle;
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc18(samplingFrequency, lowerCutoffFrequency, upperCutoffFrequency, (IntPtr)filterHandle));
		}
	}
}
