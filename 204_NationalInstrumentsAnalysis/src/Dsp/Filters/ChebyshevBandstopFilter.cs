/*
 * Designs a Chebyshev bandstop IIR filter through a native context and keeps the two cutoffs and
 * the ripple for reading back. The constructor and Reset share one sequence: store the settings,
 * create a context sized by the order, and install it on the base as IirFilterHandle. They then
 * configure it with AALFunc24 and pass the returned status to ValidateAnalysisResult. Apart from
 * the integer given to CreateContext, this class makes the same calls as ChebyshevBandpassFilter.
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
	public class ChebyshevBandstopFilter : IirFilterBase
	{
		double lowerCutoff;

		double upperCutoff;

		/// <summary>
		/// Holds the ripple as supplied; StopbandRipple returns it, and AALFunc24 receives it
		/// unchanged.
		/// </summary>
		double ripple;

		NativeSignalHandle filterHandle;

		[SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		public ChebyshevBandstopFilter(int filterOrder, double samplingFrequency, double lowerCutoffFrequency, double upperCutoffFrequency, double stopbandRipple)
			: base(filterOrder, samplingFrequency)
		{
			AnalysisLicenser analysisLicenser = new AnalysisLicenser();
			lowerCutoff = lowerCutoffFrequency;
			upperCutoff = upperCutoffFrequency;
			ripple = stopbandRipple;
			// A null context here becomes an InvalidIirFilterInfo error, and the base keeps no
			// handle.
			filterHandle = NianlysNative.CreateContext(3, filterOrder);
			if ((object)filterHandle == null)
			{
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
			}
			IirFilterHandle = filterHandle;
			// The ripple follows the two cutoffs in the AALFunc24 argument list, with the handle
			// passed last as a pointer.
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

		/// <summary>
		/// The getter checks disposal first and then returns the stored ripple.
		/// </summary>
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
			EnsureNotDisposed();
			base.FilterOrder = filterOrder;
			base.SamplingFrequency = samplingFrequency;
			lowerCutoff = lowerCutoffFrequency;
			upperCutoff = upperCutoffFrequency;
			ripple = stopbandRipple;
			// The new context is built before the current one is disposed, so a failed allocation
			// throws with the earlier context still installed.
			NativeSignalHandle unmanagedHandle = NianlysNative.CreateContext(3, filterOrder);
			if ((object)unmanagedHandle == null)
			{
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
			}
			filterHandle.Dispose();
			filterHandle = unmanagedHandle;
			// Reassigning IirFilterHandle points the base at the new context, since the old one
			// has just been disposed.
			IirFilterHandle = filterHandle;
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc24(samplingFrequency, lowerCutoffFrequency, upperCutoffFrequency, stopbandRipple, (IntPtr)filterHandle));
		}
	}
}
