using System;
using NationalInstruments;
using NationalInstruments.Analysis;
using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Dsp.Filters
{
	
		
		///<summary>
		///Bessel lowpass IIR filter for real data.
		///</summary>
		/// <seealso cref="NationalInstruments.Analysis.Dsp.Filters.BesselLowpassFilter"/>
		/// <seealso cref="NationalInstruments.Analysis.Dsp.Filters.ButterworthLowpassFilter"/>
		/// <seealso cref="NationalInstruments.Analysis.Dsp.Filters.ChebyshevIPassbandRippleLowpassFilter"/>
		/// <seealso cref="NationalInstruments.Analysis.Dsp.Filters.ChebyshevIIStopbandRippleLowpassFilter"/>
		/// <seealso cref="NationalInstruments.Analysis.Dsp.Filters.EllipticLowpassFilter"/>
		/// <seealso cref="NationalInstruments.Analysis.Dsp.Filters.RbjLowpassFilter"/>
		/// <seealso cref="NationalInstruments.Analysis.Dsp.Filters.RbjCoefficientsLowpass"/>
		/// <seealso cref="NationalInstruments.Analysis.Dsp.Filters.RbjQLowpassFilter"/>
		[System.Diagnostics.DebuggerDisplay(@"\{FilterOrder={FilterOrder} SamplingFrequency={SamplingFrequency}}")]
	public class BesselLowpassFilter : IirFilterBase
	{
		// **************************************************************
		// * Class fields                                               *
		// **************************************************************
		private double m_cutoffFrequency;
		/// <summary>
		/// Reset disposes and replaces this handle, so IirFilterHandle must be set to the same
		/// object each time.
		/// </summary>
		private NativeSignalHandle m_firHandle;
		/// <param name="filterOrder">Order of the filter</param>
		/// <param name="samplingFrequency">Sampling frequency in Hz</param>
		/// <param name="cutoffFrequency">Cutoff frequency in Hz</param>		
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		public BesselLowpassFilter(int filterOrder, double samplingFrequency, double cutoffFrequency)
			:base(filterOrder, samplingFrequency)
		{
			AnalysisLicenser analysisLicenser = new AnalysisLicenser();
			m_cutoffFrequency = cutoffFrequency;
			// These are the same values the base constructor has already stored.
			FilterOrder = filterOrder;
			SamplingFrequency = samplingFrequency;
			// Every CreateContext call in this class passes the same first argument. A failed
			// creation throws before the base is given any handle.
			m_firHandle = NianlysNative.CreateContext(0, filterOrder);
			if (m_firHandle == null)
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
			// The coefficient call below passes 0.0 in the second cutoff slot, because a lowpass
			// form has one cutoff.
			IirFilterHandle = m_firHandle;
			// now generate the coefficients
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc471(samplingFrequency,
				cutoffFrequency, 0.0, (IntPtr)m_firHandle));
		}
	
		/// <summary>
		/// Access to the CutoffFrequency.
		/// </summary>
		public double CutoffFrequency
		{
			// The cutoff is read-only. To change it, call Reset, which builds a new native
			// context.
			get { EnsureNotDisposed();
			return m_cutoffFrequency; }
		}
		/// <param name="filterOrder">
		/// Filter order of the IIR filter desired.
		/// </param>
		/// <param name="cutoffFrequency">
		/// Frequency where the gain of the filter drops -3.01024719969342 db. Value must be in hz.
		/// </param>
		/// <param name="samplingFrequency">
		/// Sampling Frequency
		/// </param>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		public void Reset(int filterOrder, double samplingFrequency, double cutoffFrequency)
			{ EnsureNotDisposed();
			this.FilterOrder = filterOrder;
			this.SamplingFrequency = samplingFrequency;
			m_cutoffFrequency = cutoffFrequency;
			// The replacement is created and checked before the old context is disposed, so a
			// failed creation leaves the previous handle in place.
			NativeSignalHandle firHandle = NianlysNative.CreateContext(0, filterOrder);
			if (firHandle == null)
					throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
			// The old context is released only once the replacement exists.
			m_firHandle.Dispose();
			m_firHandle = firHandle;
			// Re-pointing the base property keeps it from referencing the disposed handle.
			IirFilterHandle = m_firHandle;
			// now generate the coefficients
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc471(samplingFrequency,
				cutoffFrequency, 0.0, (IntPtr)m_firHandle));
		}
		}
	}
