using System;
using NationalInstruments;
using NationalInstruments.Analysis;
using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Dsp.Filters
{
	
		
		///<summary>
		///Bessel bandstop IIR filter for complex data.
		///</summary>
	public class BesselBandstopFilterComplex : IirFilterComplexBase
	{
		// **************************************************************
		// * Class fields                                               *
		// **************************************************************
		private double m_lowerCutoffFrequency;
		private double m_upperCutoffFrequency;
		/// <summary>
		/// Reset disposes and replaces this handle, so IirFilterHandle must follow it.
		/// </summary>
		private NativeSignalHandle m_firHandle;
		/// <summary>
		/// This holds the running filter state that FilterData carries between calls. It is kept in
		/// step with IirFilterStateHandle.
		/// </summary>
		private NativeHandle m_firStateHandle;
		/// <param name="filterOrder">Order of the filter</param>
		/// <param name="samplingFrequency">Sampling frequency in Hz</param>
		/// <param name="lowerCutoffFrequency">Cutoff frequency in Hz</param>
		/// <param name="upperCutoffFrequency">Upper cutoff frequency in Hz</param>		
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		public BesselBandstopFilterComplex(int filterOrder, double samplingFrequency, double lowerCutoffFrequency, double upperCutoffFrequency)
			:base(filterOrder, samplingFrequency)
		{
			AnalysisLicenser analysisLicenser = new AnalysisLicenser();
			m_lowerCutoffFrequency = lowerCutoffFrequency;
			m_upperCutoffFrequency = upperCutoffFrequency;
			m_firHandle = NianlysNative.CreateContext(3, filterOrder);
			// It is created with the same arguments as the coefficient context. Both are checked
			// together before either is handed to the base.
			m_firStateHandle = NianlysNative.CreateResult(3, filterOrder);
			if (m_firHandle == null || m_firStateHandle == null )
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
			IirFilterHandle = m_firHandle;
			// Both base properties must be set before the first FilterData call, which passes both
			// handles to the native call.
			IirFilterStateHandle = m_firStateHandle;
			// now generate the coefficients
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc471(samplingFrequency,
				lowerCutoffFrequency, upperCutoffFrequency, (IntPtr)m_firHandle));
		}
	
		/// <summary>
		/// Access to the LowerCutoffFrequency.
		/// </summary>
		public double LowerCutoffFrequency
		{
			// The cutoffs are read-only. Reset is the only way to change them, and it rebuilds
			// both handles.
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
			// Both replacements are created and checked before either old handle is disposed, so a
			// failed creation leaves the filter as it was.
			NativeSignalHandle firHandle = NianlysNative.CreateContext(3, filterOrder);
			NativeHandle firStateHandle = NianlysNative.CreateResult(3, filterOrder);
			if (firHandle == null || firStateHandle == null)
					throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
			// Filter state is discarded along with the old context, so filtering restarts from
			// zero state.
			m_firHandle.Dispose();
			m_firStateHandle.Dispose();
			m_firHandle = firHandle;
			m_firStateHandle = firStateHandle;
			// The base properties are re-pointed so neither refers to a disposed handle.
			IirFilterHandle = m_firHandle;
			IirFilterStateHandle = m_firStateHandle;
			// now generate the coefficients
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc471(samplingFrequency,
				lowerCutoffFrequency, upperCutoffFrequency, (IntPtr)m_firHandle));
		}
		}
	}
