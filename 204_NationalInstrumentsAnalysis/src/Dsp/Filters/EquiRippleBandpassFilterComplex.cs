using System;

using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    /// <summary>
    /// Defines an Equi-Ripple Band Pass FIR Filter which uses complex doubles for its inputs and initial filter conditions.
    /// </summary>
    /// <remarks>
    /// Equi-Ripple Band Pass FIR Filter x[n] has a minimum stop-band attenuation 
    /// of A_Stop dB with a maximum passband deviation of Delta_Pass dB.
    /// </remarks>
    public class EquiRippleBandpassFilterComplex : FirFilterComplexBase
    {
        // lower stop band frequency
        double m_lowerStopbandFrequency;
        // lower pass band frequency
        double m_lowerPassbandFrequency;
        // upper pass band frequency
        double m_upperPassbandFrequency;
        // upper stop band frequency
        double m_upperStopbandFrequency;
        // delta
        private double m_delta;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="samplingFrequency">units are in the same as the cutoff_freqs and in HZ.</param>
        /// <param name="lowerStopbandFrequency">Frequencies below this value are in the stop band.</param>
        /// <param name="lowerPassbandFrequency">Frequencies below this value are not in the passband.</param>
        /// <param name="upperPassbandFrequency">Frequencies above this value are not in the passband.</param>
        /// <param name="upperStopbandFrequency">Frequencies above this value are in the stop band.</param>
        /// <param name="numberOfCoefficients">The number of Coefficients.  The filter order will be numberOfCoefficients - 1.</param>
        /// <exception cref = "AnalysisDspException">Thrown when one or more errors occurred within Analysis.Dsp.</exception>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public EquiRippleBandpassFilterComplex(double samplingFrequency, double lowerStopbandFrequency, double lowerPassbandFrequency,
        double upperPassbandFrequency, double upperStopbandFrequency, int numberOfCoefficients)
            : base(samplingFrequency, numberOfCoefficients)
        {
            new AnalysisLicenser();
            m_lowerStopbandFrequency = lowerStopbandFrequency;
            m_lowerPassbandFrequency = lowerPassbandFrequency;
            m_upperPassbandFrequency = upperPassbandFrequency;
            m_upperStopbandFrequency = upperStopbandFrequency;

            // Coefficients stay real even for this complex filter; only the input samples and the
            // filter state are complex.
            Coefficients = new double[numberOfCoefficients];

            // The native routine fills Coefficients in place and returns the ripple through
            // m_delta; a failing status becomes an exception.
            AnalysisResultCheck.ValidateAnalysisResult(
                NianlysNative.AALFunc66(
                    samplingFrequency, lowerStopbandFrequency, lowerPassbandFrequency,
                    upperPassbandFrequency, upperStopbandFrequency, numberOfCoefficients, Coefficients, out m_delta));
        }

        /// <summary>
        /// Gets the lower stop band frequency.  Frequencies below this value are in the stop band.
        /// </summary>
        public double LowerStopbandFrequency
        {
            get { return m_lowerStopbandFrequency; }
        }

        /// <summary>
        /// Gets the lower pass band frequency.  Frequencies below this value are not in the passband.
        /// </summary>
        public double LowerPassbandFrequency
        {
            get { return m_lowerPassbandFrequency; }
        }

        /// <summary>
        /// Gets the upper pass band frequency.  Frequencies above this value are not in the passband.
        /// </summary>
        public double UpperPassbandFrequency
        {
            get { return m_upperPassbandFrequency; }
        }

        /// <summary>
        /// Gets the upper stop band frequency.  Frequencies above this value are in the stop band.
        /// </summary>
        public double UpperStopbandFrequency
        {
            get { return m_upperStopbandFrequency; }
        }

        /// <summary>
        /// Resets the Filter's values and its filter conditions.
        /// </summary>
        /// <param name="samplingFrequency">units are in the same as the cutoff_freqs and in HZ.</param>
        /// <param name="lowerStopbandFrequency">Frequencies below this value are in the stop band.</param>
        /// <param name="lowerPassbandFrequency">Frequencies below this value are not in the passband.</param>
        /// <param name="upperPassbandFrequency">Frequencies above this value are not in the passband.</param>
        /// <param name="upperStopbandFrequency">Frequencies above this value are in the stop band.</param>
        /// <param name="numberOfCoefficients">The number of Coefficients.  The filter order will be numberOfCoefficients - 1.</param>
        /// <exception cref = "AnalysisDspException">Thrown when one or more errors occurred within Analysis.Dsp.</exception>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public void Reset(double samplingFrequency, double lowerStopbandFrequency, double lowerPassbandFrequency,
            double upperPassbandFrequency, double upperStopbandFrequency, int numberOfCoefficients)
        {
            // Base-class values are updated first because the base Reset() sizes the complex state
            // array from NumberOfCoefficients.
            this.SamplingFrequency = samplingFrequency;
            NumberOfCoefficients = numberOfCoefficients;
            this.m_lowerStopbandFrequency = lowerStopbandFrequency;
            this.m_lowerPassbandFrequency = lowerPassbandFrequency;
            this.m_upperPassbandFrequency = upperPassbandFrequency;
            this.m_upperStopbandFrequency = upperStopbandFrequency;

            // A new zeroed complex state array discards history from earlier blocks; its length
            // follows the new coefficient count.
            TemporaryFilterConditions = new ComplexDouble[numberOfCoefficients];
            Coefficients = new double[numberOfCoefficients];

            // The real design routine is shared with the real-valued band-pass filter, so both
            // classes produce the same coefficients for the same arguments.
            AnalysisResultCheck.ValidateAnalysisResult(
                NianlysNative.AALFunc66(
                    samplingFrequency, lowerStopbandFrequency, lowerPassbandFrequency, upperPassbandFrequency, upperStopbandFrequency, numberOfCoefficients, 
                    Coefficients, out m_delta));
        }
    }
}
