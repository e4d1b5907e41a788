using System;
using System.Diagnostics;
using System.Security.Permissions;
using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Dsp.Filters
{
	/// <summary>
	/// Represents a finite impulse response (FIR) filter designed using the window method. This is
	/// a lowpass filter, which passes all frequencies below the specified cutoff frequency.
	/// </summary>
	[DebuggerDisplay(@"\{NumberOfCoefficients={NumberOfCoefficients} SamplingFrequency={SamplingFrequency}}")]
	public class WindowedFirLowpassFilter : FirFilterBase
	{
		/// <summary>
		/// These fields hold the design settings reported by the getters. They are reassigned only
		/// by the constructors and Reset.
		/// </summary>
		private double m_cutoffFrequency;
		private FirWindowType m_windowType;
		private double m_windowParameter;

		/// <summary>
		/// This is passed to the native design as its filter-type argument and stays zero here.
		/// </summary>
		private const double m_filterType = 0.0;

		/// <summary>
		/// Initializes a new instance of the <see cref="WindowedFirLowpassFilter"/> class
		/// with the specified parameters.
		/// </summary>
		/// <param name="samplingFrequency">
		/// The sampling frequency of the signal to be filtered.
		/// </param>
		/// <param name="cutoffFrequency">
		/// The frequency above which signals are attenuated for the window method.
		/// </param>
		/// <param name="numberOfCoefficients">
		/// The number of coefficients to use in the FIR filter.
		/// </param>
		/// <param name="windowType">
		/// The type of window to apply to the ideal filter coefficients.
		/// </param>
		/// <exception cref="ArgumentException"><paramref name="windowType"/> is the invalid value.</exception>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public WindowedFirLowpassFilter(double samplingFrequency, double cutoffFrequency, int numberOfCoefficients, FirWindowType windowType) :
			base(samplingFrequency, numberOfCoefficients)
		{
			// This is created only for its constructor's side effect and is never used afterwards.
			AnalysisLicenser ignore = new AnalysisLicenser();
			// Checking first means an undefined window type throws before any design state is
			// stored.
			if (!Enum.IsDefined(typeof(FirWindowType), windowType))
			{
				throw ExceptionBuilderBase.InvalidEnumArgument("windowType", (int)windowType, typeof(FirWindowType));
			}

			m_cutoffFrequency = cutoffFrequency;
			m_windowType = windowType;
			// Without a window parameter argument, the design uses zero.
			m_windowParameter = 0;

			// The native call fills this buffer in place, so its length must equal
			// numberOfCoefficients.
			Coefficients = new double[numberOfCoefficients];
			// WindowParameter is read from the field, so m_windowParameter must already be set by
			// this point.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc335(FilterType.LowPass, samplingFrequency, cutoffFrequency, m_filterType, numberOfCoefficients, windowType, WindowParameter, Coefficients));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="WindowedFirLowpassFilter"/> class
		/// with the specified parameters.
		/// </summary>
		/// <param name="samplingFrequency">
		/// The sampling frequency of the signal to be filtered.
		/// </param>
		/// <param name="cutoffFrequency">
		/// The frequency above which signals are attenuated for the window method.
		/// </param>
		/// <param name="numberOfCoefficients">
		/// The number of coefficients to use in the FIR filter.
		/// </param>
		/// <param name="windowType">
		/// The type of window to apply to the ideal filter coefficients.
		/// </param>
		/// <param name="windowParameter">
		/// The parameter of the window that controls the side lobe attenuation.
		/// </param>
		/// <exception cref="ArgumentException"><paramref name="windowType"/> is the invalid value.</exception>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public WindowedFirLowpassFilter(double samplingFrequency, double cutoffFrequency, int numberOfCoefficients, FirWindowType windowType, double windowParameter) :
			base(samplingFrequency, numberOfCoefficients)
		{
			AnalysisLicenser ignore = new AnalysisLicenser();
			if (!Enum.IsDefined(typeof(FirWindowType), windowType))
			{
				throw ExceptionBuilderBase.InvalidEnumArgument("windowType", (int)windowType, typeof(FirWindowType));
			}

			m_cutoffFrequency = cutoffFrequency;
			m_windowType = windowType;
			// This must be stored before the design call, which reads it through WindowParameter.
			m_windowParameter = windowParameter;

			Coefficients = new double[numberOfCoefficients];
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc335(FilterType.LowPass, samplingFrequency, cutoffFrequency, m_filterType, numberOfCoefficients, windowType, WindowParameter, Coefficients));
		}

		/// <summary>
		/// Gets the window type to use when generating
		/// the filter.
		/// </summary>
		/// <value>
		/// The window type that determines the exact length of the side lobes outside the
		/// main lobe.
		/// </value>
		public FirWindowType WindowType
		{
			get { return m_windowType; }
		}

		/// <summary>
		/// Gets the cutoff frequency to use when generating
		/// the filter.
		/// </summary>
		/// <value>
		/// The frequency above which signals are attenuated for the window method.
		/// </value>
		public double CutoffFrequency
		{
			get { return m_cutoffFrequency; }
		}

		/// <summary>
		/// Gets the window parameter used to generate the filter.
		/// </summary>
		/// <value>
		/// The parameter of the chosen window type that typically controls the side lobe attenuation.
		/// </value>
		public double WindowParameter
		{
			get { return m_windowParameter; }
		}

		/// <summary>
		/// Reconfigures an existing filter to use new parameters.
		/// </summary>
		/// <param name="samplingFrequency">
		/// The sampling frequency of the signal to be filtered.
		/// </param>
		/// <param name="cutoffFrequency">
		/// The frequency above which signals are attenuated for the window method.
		/// </param>
		/// <param name="numberOfCoefficients">
		/// The number of coefficients to use in the filter.
		/// </param>
		/// <param name="windowType">
		/// The type of window to apply to the ideal filter coefficients.
		/// </param>
		/// <exception cref="ArgumentException"><paramref name="windowType"/> is the invalid value.</exception>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public void Reset(double samplingFrequency, double cutoffFrequency, int numberOfCoefficients, FirWindowType windowType)
		{
			// This runs before any reassignment, so an undefined window type leaves the current
			// filter intact.
			if (!Enum.IsDefined(typeof(FirWindowType), windowType))
			{
				throw ExceptionBuilderBase.InvalidEnumArgument("windowType", (int)windowType, typeof(FirWindowType));
			}

			SamplingFrequency = samplingFrequency;
			NumberOfCoefficients = numberOfCoefficients;
			m_cutoffFrequency = cutoffFrequency;
			// m_windowParameter is left as it was, so the redesign reuses the previous window
			// parameter.
			m_windowType = windowType;

			Coefficients = new double[numberOfCoefficients];
			// The state array is reallocated at the new length, which clears any filtering
			// history.
			TemporaryFilterConditions = new double[numberOfCoefficients];
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc335(FilterType.LowPass, samplingFrequency, cutoffFrequency, m_filterType, numberOfCoefficients, windowType, WindowParameter, Coefficients));
		}

		/// <summary>
		/// Reconfigures an existing filter to use new parameters.
		/// </summary>
		/// <param name="samplingFrequency">
		/// The sampling frequency of the signal to be filtered.
		/// </param>
		/// <param name="cutoffFrequency">
		/// The frequency above which signals are attenuated for the window method.
		/// </param>
		/// <param name="numberOfCoefficients">
		/// The number of coefficients to use in the filter.
		/// </param>
		/// <param name="windowType">
		/// The type of window to apply to the ideal filter coefficients.
		/// </param>
		/// <param name="windowParameter">
		/// The parameter of the window that controls the side lobe attenuation.
		/// </param>
		/// <exception cref="ArgumentException"><paramref name="windowType"/> is the invalid value.</exception>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public void Reset(double samplingFrequency, double cutoffFrequency, int numberOfCoefficients, FirWindowType windowType, double windowParameter)
		{
			if (!Enum.IsDefined(typeof(FirWindowType), windowType))
			{
				throw ExceptionBuilderBase.InvalidEnumArgument("windowType", (int)windowType, typeof(FirWindowType));
			}

			SamplingFrequency = samplingFrequency;
			NumberOfCoefficients = numberOfCoefficients;
			m_cutoffFrequency = cutoffFrequency;
			m_windowType = windowType;
			// This is stored ahead of the design call, which reads it through WindowParameter.
			m_windowParameter = windowParameter;

			Coefficients = new double[numberOfCoefficients];
			TemporaryFilterConditions = new double[numberOfCoefficients];
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc335(FilterType.LowPass, samplingFrequency, cutoffFrequency, m_filterType, numberOfCoefficients, windowType, WindowParameter, Coefficients));
		}
	}

	/// <summary>
	/// This is the complex-signal form of the windowed lowpass filter. The coefficients are real,
	/// and only the filter state is complex.
	/// </summary>
	public class WindowedFirLowpassFilterComplex : FirFilterComplexBase
	{
		private double m_cutoffFrequency;
		private FirWindowType m_windowType;
		private double m_windowParameter;

		private const double m_filterType = 0.0;

		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public WindowedFirLowpassFilterComplex(double samplingFrequency, double cutoffFrequency, int numberOfCoefficients, FirWindowType windowType) :
			base(samplingFrequency, numberOfCoefficients)
		{
			// This is created only for its constructor's side effect and is never used afterwards.
			AnalysisLicenser ignore = new AnalysisLicenser();
			if (!Enum.IsDefined(typeof(FirWindowType), windowType))
			{
				throw ExceptionBuilderBase.InvalidEnumArgument("windowType", (int)windowType, typeof(FirWindowType));
			}

			m_cutoffFrequency = cutoffFrequency;
			// m_windowParameter keeps the field default of zero, so the design runs with a window
			// parameter of zero.
			m_windowType = windowType;

			Coefficients = new double[numberOfCoefficients];
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc335(FilterType.LowPass, samplingFrequency, cutoffFrequency, m_filterType, numberOfCoefficients, windowType, WindowParameter, Coefficients));
		}

		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public WindowedFirLowpassFilterComplex(double samplingFrequency, double cutoffFrequency, int numberOfCoefficients, FirWindowType windowType, double windowParameter) :
			base(samplingFrequency, numberOfCoefficients)
		{
			AnalysisLicenser ignore = new AnalysisLicenser();
			if (!Enum.IsDefined(typeof(FirWindowType), windowType))
			{
				throw ExceptionBuilderBase.InvalidEnumArgument("windowType", (int)windowType, typeof(FirWindowType));
			}

			m_cutoffFrequency = cutoffFrequency;
			m_windowType = windowType;
			// This is assigned before the design call, which reads it through WindowParameter.
			m_windowParameter = windowParameter;

			Coefficients = new double[numberOfCoefficients];
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc335(FilterType.LowPass, samplingFrequency, cutoffFrequency, m_filterType, numberOfCoefficients, windowType, WindowParameter, Coefficients));
		}

		public FirWindowType WindowType
		{
			get { return m_windowType; }
		}

		public double CutoffFrequency
		{
			get { return m_cutoffFrequency; }
		}

		public double WindowParameter
		{
			get { return m_windowParameter; }
		}

		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public void Reset(double samplingFrequency, double cutoffFrequency, int numberOfCoefficients, FirWindowType windowType)
		{
			// Validation precedes every assignment, so a bad window type leaves the filter
			// unchanged.
			if (!Enum.IsDefined(typeof(FirWindowType), windowType))
			{
				throw ExceptionBuilderBase.InvalidEnumArgument("windowType", (int)windowType, typeof(FirWindowType));
			}

			SamplingFrequency = samplingFrequency;
			NumberOfCoefficients = numberOfCoefficients;
			m_cutoffFrequency = cutoffFrequency;
			// The window parameter is kept, so the redesign uses the previously stored value.
			m_windowType = windowType;

			Coefficients = new double[numberOfCoefficients];
			// The complex state is rebuilt at the new length, which drops earlier history.
			TemporaryFilterConditions = new ComplexDouble[numberOfCoefficients];
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc335(FilterType.LowPass, samplingFrequency, cutoffFrequency, m_filterType, numberOfCoefficients, windowType, WindowParameter, Coefficients));
		}

		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public void Reset(double samplingFrequency, double cutoffFrequency, int numberOfCoefficients, FirWindowType windowType, double windowParameter)
		{
			if (!Enum.IsDefined(typeof(FirWindowType), windowType))
			{
				throw ExceptionBuilderBase.InvalidEnumArgument("windowType", (int)windowType, typeof(FirWindowType));
			}

			SamplingFrequency = samplingFrequency;
			NumberOfCoefficients = numberOfCoefficients;
			m_cutoffFrequency = cutoffFrequency;
			m_windowType = windowType;
			// This is stored before the design call, which reads it through WindowParameter.
			m_windowParameter = windowParameter;

			Coefficients = new double[numberOfCoefficients];
			TemporaryFilterConditions = new ComplexDouble[numberOfCoefficients];
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc335(FilterType.LowPass, samplingFrequency, cutoffFrequency, m_filterType, numberOfCoefficients, windowType, WindowParameter, Coefficients));
		}
	}
}
