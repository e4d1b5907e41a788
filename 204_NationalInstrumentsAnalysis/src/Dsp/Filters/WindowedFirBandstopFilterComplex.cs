/*
 * Builds a windowed FIR bandstop filter for complex signals with real taps. Coefficients is a
 * double array filled by AALFunc335 called with FilterType.BandStop, while
 * TemporaryFilterConditions holds ComplexDouble values. Constructors and Reset overloads check the
 * window type, record the parameters, allocate Coefficients at numberOfCoefficients length, and
 * let the native call fill it, passing its status to ValidateAnalysisResult. Each design call
 * reads the window parameter through WindowParameter, so the field's value at call time decides
 * the window shape.
 */
using System;
using System.Security.Permissions;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    /// <summary>
    /// Defines a method to handle signals with a window FIR bandstop filter.
    /// </summary>
    public class WindowedFirBandstopFilterComplex : FirFilterComplexBase
    {
        /// <summary>
        /// The band edges are stored for the getters only; the native routine receives the
        /// arguments.
        /// </summary>
        private double _lowerCutoffFrequency;
        private double _upperCutoffFrequency;
        /// <summary>
        /// This field never holds an undefined FirWindowType value, because every assignment is
        /// preceded by Enum.IsDefined.
        /// </summary>
        private FirWindowType _windowType;
        /// <summary>
        /// This field has no initializer, so it holds the C# default 0.0 until a six-argument
        /// constructor or Reset writes it.
        /// </summary>
        private double _windowParameter;

        /// <summary>
        /// Initializes the WindowedFirBandstopFilterComplex class.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public WindowedFirBandstopFilterComplex(double samplingFrequency, double lowerCutoffFrequency,
            double upperCutoffFrequency, int numberOfCoefficients, FirWindowType windowType)
            : base(samplingFrequency, numberOfCoefficients)
        {
            // The licenser instance is created before validation and then discarded.
            new Restricted.AnalysisLicenser();
            // An invalid window type is rejected before anything is stored, so no field is
            // assigned when the argument is undefined.
            if (!Enum.IsDefined(typeof(FirWindowType), windowType))
                throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("windowType", (int)windowType, typeof(FirWindowType));

            _lowerCutoffFrequency = lowerCutoffFrequency;
            _upperCutoffFrequency = upperCutoffFrequency;
            _windowType = windowType;
            // Real-valued taps are allocated at numberOfCoefficients length for the native routine
            // to fill, even though the filtered data is complex.
            Coefficients = new double[numberOfCoefficients];

            // WindowParameter returns 0.0 here, because this overload never assigns
            // _windowParameter.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc335(Internal.FilterType.BandStop, samplingFrequency,
                lowerCutoffFrequency, upperCutoffFrequency, numberOfCoefficients,
                windowType, WindowParameter, Coefficients));
        }

        /// <summary>
        /// Initializes the WindowedFirBandstopFilterComplex class.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public WindowedFirBandstopFilterComplex(double samplingFrequency, double lowerCutoffFrequency,
            double upperCutoffFrequency, int numberOfCoefficients, FirWindowType windowType, double windowParameter)
            : base(samplingFrequency, numberOfCoefficients)
        {
            new Restricted.AnalysisLicenser();
            if (!Enum.IsDefined(typeof(FirWindowType), windowType))
                throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("windowType", (int)windowType, typeof(FirWindowType));

            _lowerCutoffFrequency = lowerCutoffFrequency;
            _upperCutoffFrequency = upperCutoffFrequency;
            _windowType = windowType;
            // The native call reads this through WindowParameter, so it has to be assigned before
            // the call for the caller's value to take effect.
            _windowParameter = windowParameter;
            Coefficients = new double[numberOfCoefficients];

            // The native status is passed to ValidateAnalysisResult after Coefficients has been
            // filled in place.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc335(Internal.FilterType.BandStop, samplingFrequency,
                lowerCutoffFrequency, upperCutoffFrequency, numberOfCoefficients,
                windowType, WindowParameter, Coefficients));
        }
        /// <summary>
        /// Gets the window type of the filter.
        /// </summary>
        public FirWindowType WindowType
        {
            get
            {
                return (_windowType);
            }
        }

        /// <summary>
        /// Gets the lower cutoff frequency of the filter.
        /// </summary>
        public double LowerCutoffFrequency
        {
            get
            {
                return (_lowerCutoffFrequency);
            }
        }

        /// <summary>
        /// Gets the upper cutoff frequency of the filter.
        /// </summary>
        public double UpperCutoffFrequency
        {
            get
            {
                return (_upperCutoffFrequency);
            }
        }

        /// <summary>
        /// Gets some parameter required by some window types
        /// of the filter.
        /// </summary>
        public double WindowParameter
        {
            get
            {
                // This returns 0.0 after the five-argument constructor, and the five-argument
                // Reset keeps the previous value.
                return (_windowParameter);
            }
        }

        /// <summary>
        /// Recomputes the coefficients of the filter using the new parameters
        /// specified.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public void Reset(double samplingFrequency, double lowerCutoffFrequency,
            double upperCutoffFrequency, int numberOfCoefficients, FirWindowType windowType)
        {
            // This runs before any assignment, so a rejected window type leaves the existing
            // design untouched.
            if (!Enum.IsDefined(typeof(FirWindowType), windowType))
                throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("windowType", (int)windowType, typeof(FirWindowType));

            // The base-class sampling rate and tap count are rewritten so that they describe the
            // new design.
            SamplingFrequency = samplingFrequency;
            NumberOfCoefficients = numberOfCoefficients;
            _lowerCutoffFrequency = lowerCutoffFrequency;
            _upperCutoffFrequency = upperCutoffFrequency;
            _windowType = windowType;
            // The complex state buffer is reallocated and zeroed at the new tap count, so earlier
            // filtering state is not carried over.
            TemporaryFilterConditions = new ComplexDouble[numberOfCoefficients];
            Coefficients = new double[numberOfCoefficients];

            // The stored window parameter is reused: 0.0 after the five-argument constructor, or
            // the last value given to a six-argument call.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc335(Internal.FilterType.BandStop, samplingFrequency,
                lowerCutoffFrequency, upperCutoffFrequency, numberOfCoefficients,
                windowType, WindowParameter, Coefficients));
        }

        /// <summary>
        /// Recomputes the coefficients of the filter using the new parameters
        /// specified.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public void Reset(double samplingFrequency, double lowerCutoffFrequency,
            double upperCutoffFrequency, int numberOfCoefficients, FirWindowType windowType, double windowParameter)
        {
            if (!Enum.IsDefined(typeof(FirWindowType), windowType))
                throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("windowType", (int)windowType, typeof(FirWindowType));

            SamplingFrequency = samplingFrequency;
            NumberOfCoefficients = numberOfCoefficients;
            _lowerCutoffFrequency = lowerCutoffFrequency;
            _upperCutoffFrequency = upperCutoffFrequency;
            _windowType = windowType;
            // This has to be written before the design call below, which reads WindowParameter;
            // otherwise the taps would use the old parameter.
            _windowParameter = windowParameter;
            TemporaryFilterConditions = new ComplexDouble[numberOfCoefficients];
            Coefficients = new double[numberOfCoefficients];

            // The routine fills the freshly allocated Coefficients array; an array obtained from
            // Coefficients before this Reset keeps the earlier taps.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc335(Internal.FilterType.BandStop, samplingFrequency,
                lowerCutoffFrequency, upperCutoffFrequency, numberOfCoefficients,
                windowType, WindowParameter, Coefficients));
        }
    }
}
