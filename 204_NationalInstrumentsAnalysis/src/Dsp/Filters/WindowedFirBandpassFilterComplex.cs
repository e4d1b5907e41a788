/*
 * Builds a windowed FIR bandpass filter for complex signals whose taps are real. Coefficients is a
 * double array filled by the native routine AALFunc335 with FilterType.BandPass, while
 * TemporaryFilterConditions holds ComplexDouble values. Every constructor and Reset overload
 * checks the window type, records the parameters, allocates Coefficients at numberOfCoefficients
 * length, and lets the native call fill it, passing the status to ValidateAnalysisResult.
 * Parameters change only through Reset, which also swaps in a fresh complex state buffer sized to
 * the new tap count.
 */
using System;
using System.Security.Permissions;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    /// <summary>
    /// Defines a method to filter signals with a window FIR bandpass filter.
    /// </summary>
    public class WindowedFirBandpassFilterComplex : FirFilterComplexBase
    {
        /// <summary>
        /// The stored band edges feed only the getters; each design call passes its own arguments
        /// to the native routine.
        /// </summary>
        private double _lowerCutoffFrequency;
        private double _upperCutoffFrequency;
        /// <summary>
        /// Every writer checks Enum.IsDefined first, so this field only ever holds a named
        /// FirWindowType member.
        /// </summary>
        private FirWindowType _windowType;
        /// <summary>
        /// This field has no initializer, so after the five-argument constructor it keeps the C#
        /// default of 0.0, and that value is what the native design receives.
        /// </summary>
        private double _windowParameter;

        /// <summary>
        /// Initializes the WindowedFirBandpassFilterComplex class.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public WindowedFirBandpassFilterComplex(double samplingFrequency,
           double lowerCutoffFrequency, double upperCutoffFrequency, int numberOfCoefficients, FirWindowType windowType)
           : base(samplingFrequency, numberOfCoefficients)
        {
            // The licenser instance is created first and discarded; validation and the native call
            // come after it.
            new Restricted.AnalysisLicenser();
            // Rejecting an undefined window type here, before any assignment, leaves the fields
            // unwritten when the argument is invalid.
            if (!Enum.IsDefined(typeof(FirWindowType), windowType))
                throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("windowType", (int)windowType, typeof(FirWindowType));

            _lowerCutoffFrequency = lowerCutoffFrequency;
            _upperCutoffFrequency = upperCutoffFrequency;
            _windowType = windowType;
            // The taps are real doubles even though the filter state is complex; the native
            // routine writes numberOfCoefficients of them into this array, for example 64 entries
            // for numberOfCoefficients = 64.
            Coefficients = new double[numberOfCoefficients];

            // _windowParameter is still 0.0 at this point because this overload never assigns it.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc335(Internal.FilterType.BandPass, samplingFrequency,
                lowerCutoffFrequency, upperCutoffFrequency, numberOfCoefficients,
                windowType, _windowParameter, Coefficients));
        }

        /// <summary>
        /// Initializes the WindowedFirBandpassFilterComplex class.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public WindowedFirBandpassFilterComplex(double samplingFrequency,
           double lowerCutoffFrequency, double upperCutoffFrequency, int numberOfCoefficients, FirWindowType windowType, double windowParameter)
           : base(samplingFrequency, numberOfCoefficients)
        {
            new Restricted.AnalysisLicenser();
            if (!Enum.IsDefined(typeof(FirWindowType), windowType))
                throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("windowType", (int)windowType, typeof(FirWindowType));

            _lowerCutoffFrequency = lowerCutoffFrequency;
            _upperCutoffFrequency = upperCutoffFrequency;
            _windowType = windowType;
            // This is stored before the call so that WindowParameter later reports the value the
            // taps were designed with.
            _windowParameter = windowParameter;
            Coefficients = new double[numberOfCoefficients];

            // This overload passes the argument itself; the field holds the same value, so the
            // result matches reading WindowParameter.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc335(Internal.FilterType.BandPass, samplingFrequency,
                lowerCutoffFrequency, upperCutoffFrequency, numberOfCoefficients,
                windowType, windowParameter, Coefficients));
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
                // This reports 0.0 after the five-argument constructor. The five-argument Reset
                // leaves it unchanged.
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
            // This check runs before any field changes, so an invalid window type leaves the
            // current design intact.
            if (!Enum.IsDefined(typeof(FirWindowType), windowType))
                throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("windowType", (int)windowType, typeof(FirWindowType));

            // The base-class tap count and sampling rate are rewritten so that they describe the
            // new coefficients.
            NumberOfCoefficients = numberOfCoefficients;
            SamplingFrequency = samplingFrequency;
            _windowType = windowType;
            _lowerCutoffFrequency = lowerCutoffFrequency;
            _upperCutoffFrequency = upperCutoffFrequency;
            // The complex state buffer is reallocated and zeroed at the new tap count, so
            // filtering after Reset starts without earlier samples.
            TemporaryFilterConditions = new ComplexDouble[numberOfCoefficients];
            Coefficients = new double[numberOfCoefficients];

            // The window parameter comes from WindowParameter, that is, the value stored by
            // construction or by the last six-argument Reset.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc335(Internal.FilterType.BandPass, samplingFrequency,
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

            NumberOfCoefficients = numberOfCoefficients;
            SamplingFrequency = samplingFrequency;
            // This must be written before the native call, which reads it through WindowParameter;
            // otherwise the previous parameter would shape the new taps.
            _windowParameter = windowParameter;
            _windowType = windowType;
            _lowerCutoffFrequency = lowerCutoffFrequency;
            _upperCutoffFrequency = upperCutoffFrequency;
            TemporaryFilterConditions = new ComplexDouble[numberOfCoefficients];
            Coefficients = new double[numberOfCoefficients];

            // Coefficients is a new array at this point, so the native routine fills fresh storage
            // sized to numberOfCoefficients.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc335(Internal.FilterType.BandPass, samplingFrequency,
                lowerCutoffFrequency, upperCutoffFrequency, numberOfCoefficients,
                windowType, WindowParameter, Coefficients));
        }
    }
}
