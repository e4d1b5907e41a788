/*
 * Builds a real-valued windowed FIR bandpass filter whose taps come from one native routine,
 * AALFunc335, always called with FilterType.BandPass. Each constructor and each Reset overload
 * checks the window type first, then stores the design parameters in the private fields and the
 * base-class properties. It then allocates a fresh Coefficients array of numberOfCoefficients
 * entries and lets the native call fill that array in place, passing the returned status to
 * AnalysisResultCheck.ValidateAnalysisResult. The getters only report stored fields, so the design
 * changes only through Reset, which also replaces TemporaryFilterConditions with a new array of
 * the new length.
 */
using System;
using System.Diagnostics;
using System.Security.Permissions;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    /// <summary>
    /// Defines a method to filter signals with a window FIR bandpass filter.
    /// </summary>
    [DebuggerDisplay(@"\{NumberOfCoefficients={NumberOfCoefficients} SamplingFrequency={SamplingFrequency}}")]
    public class WindowedFirBandpassFilter : FirFilterBase
    {
        /// <summary>
        /// Band edges are kept for the getters; the native design reads the argument values
        /// directly, not these fields.
        /// </summary>
        private double _lowerCutoffFrequency;
        private double _upperCutoffFrequency;
        /// <summary>
        /// Only named members of FirWindowType reach this field, because every writer runs the
        /// Enum.IsDefined check before assigning it.
        /// </summary>
        private FirWindowType _windowType;
        /// <summary>
        /// Shape value for window types that use one; it holds 0.0 unless a six-argument
        /// constructor or Reset supplied another value.
        /// </summary>
        private double _windowParameter;

        /// <summary>
        /// Initializes the WindowedFirBandpassFilter class.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public WindowedFirBandpassFilter(double samplingFrequency, double lowerCutoffFrequency,
            double upperCutoffFrequency, int numberOfCoefficients, FirWindowType windowType)
            : base(samplingFrequency, numberOfCoefficients)
        {
            // The licenser object is created before any validation or native work, and the
            // instance is not kept.
            new Restricted.AnalysisLicenser();
            // Enum.IsDefined rejects integers cast to FirWindowType that match no named member.
            // Because it runs before any field is written, a rejected value leaves every field
            // unassigned.
            if (!Enum.IsDefined(typeof(FirWindowType), windowType))
                throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("windowType", (int)windowType, typeof(FirWindowType));

            _lowerCutoffFrequency = lowerCutoffFrequency;
            _upperCutoffFrequency = upperCutoffFrequency;
            _windowType = windowType;
            // Set to 0.0 so this overload hands the native design a known window parameter, which
            // is also what WindowParameter reports afterwards.
            _windowParameter = 0.0;
            // The native routine writes the taps into this array, so the array must exist with
            // exactly numberOfCoefficients elements before the call; for example,
            // numberOfCoefficients = 31 gives a 31-tap filter.
            Coefficients = new double[numberOfCoefficients];

            // The arguments are filter type, sampling rate, lower edge, upper edge, tap count,
            // window, window parameter and the output array, in that order. Only the returned
            // status is checked here.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc335(Internal.FilterType.BandPass,
                samplingFrequency, lowerCutoffFrequency, upperCutoffFrequency,
                numberOfCoefficients, windowType, _windowParameter, Coefficients));
        }

        /// <summary>
        /// Initializes the WindowedFirBandpassFilter class.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public WindowedFirBandpassFilter(double samplingFrequency, double lowerCutoffFrequency,
            double upperCutoffFrequency, int numberOfCoefficients, FirWindowType windowType, double windowParameter)
            : base(samplingFrequency, numberOfCoefficients)
        {
            new Restricted.AnalysisLicenser();
            if (!Enum.IsDefined(typeof(FirWindowType), windowType))
                throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("windowType", (int)windowType, typeof(FirWindowType));

            _lowerCutoffFrequency = lowerCutoffFrequency;
            _upperCutoffFrequency = upperCutoffFrequency;
            _windowType = windowType;
            // This is stored before the native call so that WindowParameter reports the same value
            // the taps were designed with.
            _windowParameter = windowParameter;
            Coefficients = new double[numberOfCoefficients];

            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc335(Internal.FilterType.BandPass,
                samplingFrequency, lowerCutoffFrequency, upperCutoffFrequency,
                numberOfCoefficients, windowType, windowParameter, Coefficients));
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
        /// Gets the parameter required by some window types of the filter.
        /// </summary>
        public double WindowParameter
        {
            get
            {
                // This returns 0.0 after the five-argument constructor. After a five-argument
                // Reset it keeps the value last stored, because that overload never writes the
                // field.
                return (_windowParameter);
            }
        }

        /// <summary>
        /// Recomputes the coefficients of the filter using the new parameters specified.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public void Reset(double samplingFrequency, double lowerCutoffFrequency,
            double upperCutoffFrequency, int numberOfCoefficients, FirWindowType windowType)
        {
            // The check runs before any assignment, so an undefined window type leaves the
            // previous design and all its properties unchanged.
            if (!Enum.IsDefined(typeof(FirWindowType), windowType))
                throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("windowType", (int)windowType, typeof(FirWindowType));

            // The base-class properties are updated together with the private fields so that the
            // reported sampling rate and tap count match the new design.
            NumberOfCoefficients = numberOfCoefficients;
            SamplingFrequency = samplingFrequency;
            _windowType = windowType;
            _lowerCutoffFrequency = lowerCutoffFrequency;
            _upperCutoffFrequency = upperCutoffFrequency;
            // The filter-state buffer is replaced with a zeroed array sized to the new tap count,
            // which drops any state from earlier filtering; the constructors here do not assign
            // it.
            TemporaryFilterConditions = new double[numberOfCoefficients];
            Coefficients = new double[numberOfCoefficients];


            // This overload reuses the stored window parameter through WindowParameter: 0.0 after
            // the five-argument constructor, or the value from the last six-argument constructor
            // or Reset.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc335(Internal.FilterType.BandPass, samplingFrequency,
                lowerCutoffFrequency, upperCutoffFrequency, numberOfCoefficients,
                windowType, WindowParameter, Coefficients));

        }

        /// <summary>
        /// Recomputes the coefficients of the filter using the new parameters specified.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public void Reset(double samplingFrequency, double lowerCutoffFrequency,
            double upperCutoffFrequency, int numberOfCoefficients, FirWindowType windowType, double windowParameter)
        {
            if (!Enum.IsDefined(typeof(FirWindowType), windowType))
                throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("windowType", (int)windowType, typeof(FirWindowType));

            NumberOfCoefficients = numberOfCoefficients;
            SamplingFrequency = samplingFrequency;
            // This assignment must precede the native call, which reads the value back through
            // WindowParameter. If it moved below the call, the taps would be designed with the
            // previous parameter.
            _windowParameter = windowParameter;
            _windowType = windowType;
            _lowerCutoffFrequency = lowerCutoffFrequency;
            _upperCutoffFrequency = upperCutoffFrequency;
            TemporaryFilterConditions = new double[numberOfCoefficients];
            Coefficients = new double[numberOfCoefficients];

            // Coefficients was just replaced, so the native routine fills a new array; any array
            // obtained from Coefficients before Reset keeps the old taps.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc335(Internal.FilterType.BandPass, samplingFrequency,
                lowerCutoffFrequency, upperCutoffFrequency, numberOfCoefficients,
                windowType, WindowParameter, Coefficients));
        }
    }
}
