using System;
using System.Diagnostics;
using System.Security.Permissions;
using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Dsp.Filters
{
	/// <summary>
	/// Represents a finite impulse response (FIR) filter designed using the window method. This is
	/// a highpass filter, which passes all frequencies above the specified cutoff frequency.
	/// </summary>
	[DebuggerDisplay(@"\{NumberOfCoefficients={NumberOfCoefficients} SamplingFrequency={SamplingFrequency}}")]
	public class WindowedFirHighpassFilter : FirFilterBase
	{
		/// <summary>
		/// The window method's settings are cached so the getters report what the coefficients were
		/// designed with.
		/// </summary>
		private double m_cutoffFrequency;
		private FirWindowType m_windowType;
		private double m_windowParameter;

		/// <summary>
		/// Passed to the native design call as its filter-type argument. It stays zero for every
		/// filter shown here.
		/// </summary>
		private const double m_filterType = 0.0;

		/// <summary>
		/// Initializes a new instance of the <see cref="WindowedFirHighpassFilter"/> class
		/// with the specified parameters.
		/// </summary>
		/// <param name="samplingFrequency">
		/// The sampling frequency of the signal to be filtered.
		/// </param>
		/// <param name="cutoffFrequency">
		/// The frequency below which signals are attenuated for the window method.
		/// </param>
		/// <param name="numberOfCoefficients">
		/// The number of coefficients to use in the FIR filter.
		/// </param>
		/// <param name="windowType">
		/// The type of window to apply to the ideal filter coefficients.
		/// </param>
		/// <exception cref="ArgumentException"><paramref name="windowType"/> is the invalid value.</exception>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public WindowedFirHighpassFilter(double samplingFrequency, double cutoffFrequency, int numberOfCoefficients, FirWindowType windowType) :
			base(samplingFrequency, numberOfCoefficients)
		{
			// This is created only for its constructor's side effect and is never used afterwards.
			AnalysisLicenser ignore = new AnalysisLicenser();
			// Checking before any field is assigned means an undefined window type throws before
			// the object holds any design state.
			if (!Enum.IsDefined(typeof(FirWindowType), windowType))
			{
				throw ExceptionBuilderBase.InvalidEnumArgument("windowType", (int)windowType, typeof(FirWindowType));
			}

			m_cutoffFrequency = cutoffFrequency;
			m_windowType = windowType;
			// Without a window parameter argument, the design is run with a window parameter of
			// zero.
			m_windowParameter = 0;

			// The native call fills this buffer in place, so it must be allocated with exactly
			// numberOfCoefficients elements before the call.
			Coefficients = new double[numberOfCoefficients];
			// The design reads the WindowParameter property rather than a parameter, so
			// m_windowParameter must be assigned above before this call.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc335(FilterType.HighPass, samplingFrequency, cutoffFrequency, m_filterType, numberOfCoefficients, windowType, WindowParameter, Coefficients));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="WindowedFirHighpassFilter"/> class
		/// with the specified parameters.
		/// </summary>
		/// <param name="samplingFrequency">
		/// The sampling frequency of the signal to be filtered.
		/// </param>
		/// <param name="cutoffFrequency">
		/// The frequency below which signals are attenuated for the window method.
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
		public WindowedFirHighpassFilter(double samplingFrequency, double cutoffFrequency, int numberOfCoefficients, FirWindowType windowType, double windowParameter) :
			base(samplingFrequency, numberOfCoefficients)
		{
			AnalysisLicenser ignore = new AnalysisLicenser();
			if (!Enum.IsDefined(typeof(FirWindowType), windowType))
			{
				throw ExceptionBuilderBase.InvalidEnumArgument("windowType", (int)windowType, typeof(FirWindowType));
			}

			m_cutoffFrequency = cutoffFrequency;
			m_windowType = windowType;
			// This is stored before the design call because the call reads it back through
			// WindowParameter.
			m_windowParameter = windowParameter;

			Coefficients = new double[numberOfCoefficients];
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc335(FilterType.HighPass, samplingFrequency, cutoffFrequency, m_filterType, numberOfCoefficients, windowType, WindowParameter, Coefficients));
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
		/// The frequency below which signals are attenuated for the window method.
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
		/// The frequency below which signals are attenuated for the window method.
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
			// This runs before anything is reassigned, so an undefined window type leaves the
			// existing filter unchanged.
			if (!Enum.IsDefined(typeof(FirWindowType), windowType))
			{
				throw ExceptionBuilderBase.InvalidEnumArgument("windowType", (int)windowType, typeof(FirWindowType));
			}

			// The base-class settings are replaced first so the new coefficient count and sampling
			// frequency match the arrays built below.
			SamplingFrequency = samplingFrequency;
			NumberOfCoefficients = numberOfCoefficients;
			m_cutoffFrequency = cutoffFrequency;
			// This overload does not touch m_windowParameter, so the redesign reuses whatever
			// window parameter the filter already had.
			m_windowType = windowType;
			// The filter state is rebuilt at the new length, which drops any history from earlier
			// filtering.
			TemporaryFilterConditions = new double[numberOfCoefficients];

			Coefficients = new double[numberOfCoefficients];
			// WindowParameter here is the retained value, not zero, unless no window parameter was
			// ever set.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc335(FilterType.HighPass, samplingFrequency, cutoffFrequency, m_filterType, numberOfCoefficients, windowType, WindowParameter, Coefficients));
		}

		/// <summary>
		/// Reconfigures an existing filter to use new parameters.
		/// </summary>
		/// <param name="samplingFrequency">
		/// The sampling frequency of the signal to be filtered.
		/// </param>
		/// <param name="cutoffFrequency">
		/// The frequency below which signals are attenuated for the window method.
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
			// This must be stored before the design call below, which reads it through
			// WindowParameter.
			m_windowParameter = windowParameter;
			TemporaryFilterConditions = new double[numberOfCoefficients];

			Coefficients = new double[numberOfCoefficients];
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc335(FilterType.HighPass, samplingFrequency, cutoffFrequency, m_filterType, numberOfCoefficients, windowType, WindowParameter, Coefficients));
		}
	}

	/// <summary>
	/// This is the complex-signal form of the windowed highpass filter. The coefficients stay real,
	/// and only the filter state is complex.
	/// </summary>
	public class WindowedFirHighpassFilterComplex : FirFilterComplexBase
	{
		private double m_cutoffFrequency;
		private FirWindowType m_windowType;
		private double m_windowParameter;

		/// <summary>
		/// This is passed as the filter-type argument to the native design. It is zero as in the
		/// real-valued class.
		/// </summary>
		private const double m_filterType = 0.0;

		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public WindowedFirHighpassFilterComplex(double samplingFrequency, double cutoffFrequency, int numberOfCoefficients, FirWindowType windowType) :
			base(samplingFrequency, numberOfCoefficients)
		{
			// This is created only for its constructor's side effect and is never used afterwards.
			AnalysisLicenser ignore = new AnalysisLicenser();
			if (!Enum.IsDefined(typeof(FirWindowType), windowType))
			{
				throw ExceptionBuilderBase.InvalidEnumArgument("windowType", (int)windowType, typeof(FirWindowType));
			}

			m_cutoffFrequency = cutoffFrequency;
			// m_windowParameter is not assigned, so it keeps the field default of zero and the
			// design runs with a window parameter of zero.
			m_windowType = windowType;

			Coefficients = new double[numberOfCoefficients];
			// The native call writes into this freshly allocated buffer of numberOfCoefficients
			// elements.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc335(FilterType.HighPass, samplingFrequency, cutoffFrequency, m_filterType, numberOfCoefficients, windowType, WindowParameter, Coefficients));
		}

		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public WindowedFirHighpassFilterComplex(double samplingFrequency, double cutoffFrequency, int numberOfCoefficients, FirWindowType windowType, double windowParameter) :
			base(samplingFrequency, numberOfCoefficients)
		{
			AnalysisLicenser ignore = new AnalysisLicenser();
			if (!Enum.IsDefined(typeof(FirWindowType), windowType))
			{
				throw ExceptionBuilderBase.InvalidEnumArgument("windowType", (int)windowType, typeof(FirWindowType));
			}

			m_cutoffFrequency = cutoffFrequency;
			m_windowType = windowType;
			// This is assigned before the design call, which reads it back through
			// WindowParameter.
			m_windowParameter = windowParameter;

			Coefficients = new double[numberOfCoefficients];
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc335(FilterType.HighPass, samplingFrequency, cutoffFrequency, m_filterType, numberOfCoefficients, windowType, WindowParameter, Coefficients));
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
			// Validation comes first, so an undefined window type throws with the filter
			// untouched.
			if (!Enum.IsDefined(typeof(FirWindowType), windowType))
			{
				throw ExceptionBuilderBase.InvalidEnumArgument("windowType", (int)windowType, typeof(FirWindowType));
			}

			SamplingFrequency = samplingFrequency;
			NumberOfCoefficients = numberOfCoefficients;
			m_cutoffFrequency = cutoffFrequency;
			// The window parameter is not changed, so the redesign reuses the previous
			// WindowParameter.
			m_windowType = windowType;
			// The complex state is reallocated at the new length, which discards earlier filter
			// history.
			TemporaryFilterConditions = new ComplexDouble[numberOfCoefficients];

			Coefficients = new double[numberOfCoefficients];
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc335(FilterType.HighPass, samplingFrequency, cutoffFrequency, m_filterType, numberOfCoefficients, windowType, WindowParameter, Coefficients));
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
			TemporaryFilterConditions = new ComplexDouble[numberOfCoefficients];

			Coefficients = new double[numberOfCoefficients];
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc335(FilterType.HighPass, samplingFrequency, cutoffFrequency, m_filterType, numberOfCoefficients, windowType, WindowParameter, Coefficients));
		}
	}
}
