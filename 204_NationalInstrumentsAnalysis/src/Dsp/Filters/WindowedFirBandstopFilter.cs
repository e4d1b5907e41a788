/*
 * Builds a real-valued windowed FIR bandstop filter. Its taps come from the native routine
 * AALFunc335 called with FilterType.BandStop, which is the same call the bandpass classes use
 * apart from the filter type. Each constructor and Reset overload checks the window type, stores
 * parameters in fields and base-class properties, allocates Coefficients at numberOfCoefficients
 * length, then lets the native call fill that array and hands its status to
 * ValidateAnalysisResult. Every design call reads the window parameter through the WindowParameter
 * property, so the field must be set before the call.
 */
using System;
using System.Diagnostics;
using System.Security.Permissions;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    /// <summary>
    /// Defines a method to filter signals with a window FIR bandstop filter.
    /// </summary>
    [DebuggerDisplay(@"\{NumberOfCoefficients={NumberOfCoefficients} SamplingFrequency={SamplingFrequency}}")]
    public class WindowedFirBandstopFilter : FirFilterBase
    {
        /// <summary>
        /// These edges bound the rejected band and are stored only for the getters; the design uses
        /// the argument values.
        /// </summary>
        private double _lowerCutoffFrequency;
        private double _upperCutoffFrequency;
        /// <summary>
        /// This holds only named FirWindowType members, because each writer runs Enum.IsDefined
        /// before assigning.
        /// </summary>
        private FirWindowType _windowType;
        /// <summary>
        /// The window parameter is read by every design call through WindowParameter rather than
        /// passed from the argument.
        /// </summary>
        private double _windowParameter;

        /// <summary>
        /// Initializes the WindowedFirBandstopFilter class.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public WindowedFirBandstopFilter(double samplingFrequency, double lowerCutoffFrequency,
            double upperCutoffFrequency, int numberOfCoefficients, FirWindowType windowType)
            : base(samplingFrequency, numberOfCoefficients)
        {
            // The licenser object is created before anything else runs, and it is not stored.
            new Restricted.AnalysisLicenser();
            // Undefined enum values, such as an integer cast to FirWindowType that names no
            // member, are rejected before any field is written.
            if (!Enum.IsDefined(typeof(FirWindowType), windowType))
                throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("windowType", (int)windowType, typeof(FirWindowType));

            _lowerCutoffFrequency = lowerCutoffFrequency;
            _upperCutoffFrequency = upperCutoffFrequency;
            _windowType = windowType;
            // This must come before the native call, which reads the value back through
            // WindowParameter, so this overload always designs with 0.0.
            _windowParameter = 0.0;
            // The array must be allocated at numberOfCoefficients length before the call because
            // the native routine writes the taps into it in place.
            Coefficients = new double[numberOfCoefficients];

            // The status of the native design is passed to ValidateAnalysisResult once
            // Coefficients has been filled.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc335(Internal.FilterType.BandStop,
                samplingFrequency, lowerCutoffFrequency, upperCutoffFrequency,
                numberOfCoefficients, windowType, WindowParameter, Coefficients));
        }

        /// <summary>
        /// Initializes the WindowedFirBandstopFilter class.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public WindowedFirBandstopFilter(double samplingFrequency, double lowerCutoffFrequency,
            double upperCutoffFrequency, int numberOfCoefficients, FirWindowType windowType, double windowParameter)
            : base(samplingFrequency, numberOfCoefficients)
        {
            new Restricted.AnalysisLicenser();
            if (!Enum.IsDefined(typeof(FirWindowType), windowType))
                throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("windowType", (int)windowType, typeof(FirWindowType));

            _lowerCutoffFrequency = lowerCutoffFrequency;
            _upperCutoffFrequency = upperCutoffFrequency;
            _windowType = windowType;
            // The native call below reads WindowParameter, so this assignment is what delivers the
            // caller's value to the design.
            _windowParameter = windowParameter;
            Coefficients = new double[numberOfCoefficients];

            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc335(Internal.FilterType.BandStop,
                samplingFrequency, lowerCutoffFrequency, upperCutoffFrequency,
                numberOfCoefficients, windowType, WindowParameter, Coefficients));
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
                // This reports 0.0 after the five-argument constructor, and the five-argument
                // Reset leaves it unchanged.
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
            // The check runs before any field is assigned, so an invalid window type leaves the
            // current design and properties as they were.
            if (!Enum.IsDefined(typeof(FirWindowType), windowType))
                throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("windowType", (int)windowType, typeof(FirWindowType));

            // The base-class sampling rate and tap count are updated so that the properties
            // describe the coefficients computed below.
            SamplingFrequency = samplingFrequency;
            NumberOfCoefficients = numberOfCoefficients;
            _lowerCutoffFrequency = lowerCutoffFrequency;
            _upperCutoffFrequency = upperCutoffFrequency;
            _windowType = windowType;
            // A new zeroed state array sized to the new tap count replaces the old one, which
            // discards state from earlier filtering.
            TemporaryFilterConditions = new double[numberOfCoefficients];
            Coefficients = new double[numberOfCoefficients];

            // This overload designs with the stored window parameter, for example 0.0 after the
            // five-argument constructor, or the value from the last six-argument call.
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
            // This is set before the native call, which reads it through WindowParameter; moving
            // it below the call would use the previous value.
            _windowParameter = windowParameter;
            TemporaryFilterConditions = new double[numberOfCoefficients];
            Coefficients = new double[numberOfCoefficients];

            // Coefficients was just replaced, so the routine fills a new array; an array obtained
            // from Coefficients earlier keeps the old taps.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc335(Internal.FilterType.BandStop, samplingFrequency,
                lowerCutoffFrequency, upperCutoffFrequency, numberOfCoefficients,
                windowType, WindowParameter, Coefficients));
        }
    }
}
