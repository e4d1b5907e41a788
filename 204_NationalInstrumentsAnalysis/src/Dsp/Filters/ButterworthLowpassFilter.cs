/*
 * Designs a Butterworth lowpass IIR filter through a native context and keeps the cutoff for
 * reading back. The constructor and Reset share one sequence: record the settings, create a
 * context sized by the order, and install it on the base as IirFilterHandle. They then configure
 * it with AALFunc18, passing 0.0 where a second cutoff would go. Reset installs the new context
 * only after it has been created.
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
	public class ButterworthLowpassFilter : IirFilterBase
	{
		double cutoff;

		NativeSignalHandle filterHandle;

		[SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		public ButterworthLowpassFilter(int filterOrder, double samplingFrequency, double cutoffFrequency)
			: base(filterOrder, samplingFrequency)
		{
			AnalysisLicenser analysisLicenser = new AnalysisLicenser();
			cutoff = cutoffFrequency;
			// A null context is reported as InvalidIirFilterInfo before the base receives any
			// handle.
			filterHandle = NianlysNative.CreateContext(0, filterOrder);
			if ((object)filterHandle == null)
			{
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
			}
			IirFilterHandle = filterHandle;
			// Configuration runs after the handle is installed, so if ValidateAnalysisResult
			// rejects the status, the base already holds this context.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc18(samplingFrequency, cutoffFrequency, 0.0, (IntPtr)filterHandle));
		}

		/// <summary>
		/// EnsureNotDisposed runs first, so a disposed filter does not silently return its last
		/// cutoff.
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
			if ((object)unmanagedHandle == null)
			{
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
			}
			// The old context is disposed only once a new one exists, so a failed allocation keeps
			// the filter usable with its previous context.
			filterHandle.Dispose();
			filterHandle = unmanagedHandle;
			IirFilterHandle = filterHandle;
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc18(samplingFrequency, cutoffFrequency, 0.0, (IntPtr)filterHandle));
		}
	}
}
