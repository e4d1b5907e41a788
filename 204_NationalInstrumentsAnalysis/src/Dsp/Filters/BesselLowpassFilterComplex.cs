using System;
using NationalInstruments;
using NationalInstruments.Analysis;
using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Dsp.Filters
{
	
		
		///<summary>
		///Bessel lowpass IIR filter for complex data.
		///</summary>
	public class BesselLowpassFilterComplex : IirFilterComplexBase
	{
		// **************************************************************
		// * Class fields                                               *
		// **************************************************************
		private double m_cutoffFrequency;
		/// <summary>
		/// Reset disposes and replaces this handle, so IirFilterHandle must follow it.
		/// </summary>
		private NativeSignalHandle m_firHandle;
		/// <summary>
		/// This holds the running filter state that FilterData carries between calls.
		/// </summary>
		private NativeHandle m_firStateHandle;
		/// <param name="filterOrder">Order of the filter</param>
		/// <param name="samplingFrequency">Sampling frequency in Hz</param>
		/// <param name="cutoffFrequency">Cutoff frequency in Hz</param>		
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		public BesselLowpassFilterComplex(int filterOrder, double samplingFrequency, double cutoffFrequency)
			:base(filterOrder, samplingFrequency)
		{
			AnalysisLicenser analysisLicenser = new AnalysisLicenser();
			m_cutoffFrequency = cutoffFrequency;
			FilterOrder = filterOrder;
			SamplingFrequency = samplingFrequency;
			m_firHandle = NianlysNative.CreateContext(0, filterOrder);
			// It is created with the same arguments as the coefficient context, and both are
			// checked together.
			m_firStateHandle = NianlysNative.CreateResult(0, filterOrder);
			if (m_firHandle == null || m_firStateHandle == null)
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
			IirFilterHandle = m_firHandle;
			// Both base properties must be set before FilterData runs, since it passes both
			// handles to the native call.
			IirFilterStateHandle = m_firStateHandle;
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
			// The cutoff is read-only. Reset is the only way to change it.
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
			// Both replacements are created and checked before either old handle is disposed.
			NativeSignalHandle firHandle = NianlysNative.CreateContext(0, filterOrder);
			NativeHandle firStateHandle = NianlysNative.CreateResult(0, filterOrder);
			if (firHandle == null || firStateHandle == null)
					throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
			// Filter state is discarded with the old handles, so filtering restarts from zero
			// state.
			m_firHandle.Dispose();
			m_firStateHandle.Dispose();
			m_firHandle = firHandle;
			m_firStateHandle = firStateHandle;
			// The base properties are re-pointed so neither refers to a disposed handle.
			IirFilterHandle = m_firHandle;
			IirFilterStateHandle = m_firStateHandle;
			// now generate the coefficients
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc471(samplingFrequency,
				cutoffFrequency, 0.0, (IntPtr)m_firHandle));
		}
		}
	}
