using System;
using NationalInstruments;
using NationalInstruments.Analysis;
using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Dsp.Filters
{
	
		
		///<summary>
		///Bessel bandstop IIR filter for real data.
		///</summary>
		/// <seealso cref="NationalInstruments.Analysis.Dsp.Filters.BesselBandpassFilter"/>
		/// <seealso cref="NationalInstruments.Analysis.Dsp.Filters.ButterworthBandpassFilter"/>
		/// <seealso cref="NationalInstruments.Analysis.Dsp.Filters.ChebyshevIPassbandRippleBandpassFilter"/>
		/// <seealso cref="NationalInstruments.Analysis.Dsp.Filters.ChebyshevIIStopbandRippleBandpassFilter"/>
		/// <seealso cref="NationalInstruments.Analysis.Dsp.Filters.EllipticBandpassFilter"/>
		/// <seealso cref="NationalInstruments.Analysis.Dsp.Filters.RbjBandpassFilter"/>
		/// <seealso cref="NationalInstruments.Analysis.Dsp.Filters.RbjCoefficientsBandpass"/>
		/// <seealso cref="NationalInstruments.Analysis.Dsp.Filters.RbjQBandpassFilter"/>
		[System.Diagnostics.DebuggerDisplay(@"\{FilterOrder={FilterOrder} SamplingFrequency={SamplingFrequency}}")]
	public class BesselBandstopFilter : IirFilterBase
	{
		// **************************************************************
		// * Class fields                                               *
		// **************************************************************
		private double m_lowerCutoffFrequency;
		private double m_upperCutoffFrequency;
		/// <summary>
		/// Reset disposes and replaces this handle, so IirFilterHandle must be set to the same
		/// object each time it changes.
		/// </summary>
		private NativeSignalHandle m_firHandle;
		/// <param name="filterOrder">Order of the filter</param>
		/// <param name="samplingFrequency">Sampling frequency in Hz</param>
		/// <param name="lowerCutoffFrequency">Cutoff frequency in Hz</param>
		/// <param name="upperCutoffFrequency">Upper cutoff frequency in Hz</param>		
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		public BesselBandstopFilter(int filterOrder, double samplingFrequency, double lowerCutoffFrequency, double upperCutoffFrequency)
			:base(filterOrder, samplingFrequency)
		{
			AnalysisLicenser analysisLicenser = new AnalysisLicenser();
			m_lowerCutoffFrequency = lowerCutoffFrequency;
			m_upperCutoffFrequency = upperCutoffFrequency;
			// Every CreateContext call in this class passes the same first argument. The handle is
			// created before IirFilterHandle is assigned, so a failed creation leaves the base
			// without a handle.
			m_firHandle = NianlysNative.CreateContext(3, filterOrder);
			if (m_firHandle == null)
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
			// This must be assigned before the coefficients are generated into the context below.
			IirFilterHandle = m_firHandle;
			// now generate the coefficients
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc471(samplingFrequency,
				lowerCutoffFrequency, upperCutoffFrequency, (IntPtr)m_firHandle));
		}
	
		/// <summary>
		/// Access to the LowerCutoffFrequency.
		/// </summary>
		public double LowerCutoffFrequency
		{
			// The cutoffs are read-only. To change them, call Reset, which builds a new native
			// context.
			get { EnsureNotDisposed();
			return m_lowerCutoffFrequency; }
		}
		/// <summary>
		/// Access to the UpperCutoffFrequency.
		/// </summary>
		public double UpperCutoffFrequency
		{
			get { EnsureNotDisposed();
			return m_upperCutoffFrequency; }
		}

		/// <param name="filterOrder">
		/// Filter order of the IIR filter desired.
		/// </param>
		/// <param name="lowerCutoffFrequency">
		/// Frequency where the gain of the filter drops -3.01024719969342 db. Value must be in hz.
		/// </param>
		/// <param name="samplingFrequency">
		/// Sampling Frequency
		/// </param>
		/// <param name="upperCutoffFrequency">
		/// Frequency where the gain of the filter drops -3.01024719969342 db for a second time. Value must be in hz.
		/// </param>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		public void Reset(int filterOrder, double samplingFrequency, double lowerCutoffFrequency, double upperCutoffFrequency)
			{ EnsureNotDisposed();
			m_lowerCutoffFrequency = lowerCutoffFrequency;
			m_upperCutoffFrequency = upperCutoffFrequency;
			this.FilterOrder = filterOrder;
			this.SamplingFrequency = samplingFrequency;
			// The replacement context is created and checked before the old one is disposed, so a
			// failed creation leaves the previous handle in place.
			NativeSignalHandle firHandle = NianlysNative.CreateContext(3, filterOrder);
			if (firHandle == null)
					throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
			// The old context is released only once the replacement exists.
			m_firHandle.Dispose();
			m_firHandle = firHandle;
			// Re-pointing the base property keeps it from referencing the handle just disposed.
			IirFilterHandle = m_firHandle;
			// now generate the coefficients
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc471(samplingFrequency,
				lowerCutoffFrequency, upperCutoffFrequency, (IntPtr)m_firHandle));
		}
		}
	}
