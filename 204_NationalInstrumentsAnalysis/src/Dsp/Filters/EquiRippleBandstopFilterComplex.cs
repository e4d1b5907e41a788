using System;

using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    /// <summary>
    /// Defines an Equi-Ripple Band-Stop FIR Filter which uses complex doubles for its inputs and initial filter conditions.
    /// </summary>
    /// <remarks>
    /// Equi-Ripple Band-Stop FIR Filter x[n] has a minimum stop-band attenuation 
    /// of A_Stop dB with a maximum passband deviation of Delta_Pass dB.
    /// </remarks>
    public class EquiRippleBandstopFilterComplex : FirFilterComplexBase
    {
        // pass band 1 cutoff frequency
        double m_passband1CutOffFreq;
        // stop band 1 cutoff frequency
        double m_stopband1CutOffFreq;
        // stop band 2 cutoff frequency
        double m_stopband2CutOffFreq;
        // pass band 2 cutoff frequency
        double m_passband2CutOffFreq;
        // delta
        private double m_delta;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="samplingFrequency">units are in the same as the cutoff_freqs and in HZ.</param>
        /// <param name="lowerPassbandFrequency">Frequencies below this value are in the passband.</param>
        /// <param name="lowerStopbandFrequency">Frequencies above this value are in the stop band.</param>
        /// <param name="upperStopbandFrequency">Frequencies below this value are in the stop band.</param>
        /// <param name="upperPassbandFrequency">Frequencies above this value are in the passband.</param>
        /// <param name="numberOfCoefficients">The number of Coefficients.  The filter order will be numberOfCoefficients - 1.</param>
        /// <exception cref = "AnalysisDspException">Thrown when one or more errors occurred within Analysis.Dsp.</exception>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public EquiRippleBandstopFilterComplex(double samplingFrequency, double lowerPassbandFrequency, double lowerStopbandFrequency,
            double upperStopbandFrequency, double upperPassbandFrequency, int numberOfCoefficients)
            : base(samplingFrequency, numberOfCoefficients)
        {
            new AnalysisLicenser();
            m_passband1CutOffFreq = lowerPassbandFrequency;
            m_stopband1CutOffFreq = lowerStopbandFrequency;
            m_stopband2CutOffFreq = upperStopbandFrequency;
            m_passband2CutOffFreq = upperPassbandFrequency;

            // Real coefficients are used for complex data; only the samples and state are complex.
            Coefficients = new double[numberOfCoefficients];

            // The same real band-stop design routine as the real-valued filter, so both produce
            // identical coefficients.
            AnalysisResultCheck.ValidateAnalysisResult(
                NianlysNative.AALFunc67(
                    samplingFrequency, lowerPassbandFrequency, lowerStopbandFrequency,
                    upperStopbandFrequency, upperPassbandFrequency, numberOfCoefficients,
                    Coefficients, out m_delta));
        }

        /// <summary>
        /// Gets the lower pass band frequency.  Frequencies below this value are in the passband.
        /// </summary>
        public double LowerPassbandFrequency
        {
            get { return m_passband1CutOffFreq; }
        }

        /// <summary>
        /// Gets the lower stop band frequency.  Frequencies above this value are in the stop band.
        /// </summary>
        public double LowerStopbandFrequency
        {
            get { return m_stopband1CutOffFreq; }
        }

        /// <summary>
        /// Gets the upper stop band frequency.  Frequencies below this value are in the stop band.
        /// </summary>
        public double UpperStopbandFrequency
        {
            get { return m_stopband2CutOffFreq; }
        }

        /// <summary>
        /// Gets the upper pass band frequency.  Frequencies above this value are in the passband.
        /// </summary>
        public double UpperPassbandFrequency
        {
            get { return m_passband2CutOffFreq; }
        }

        /// <summary>
        /// Resets the Filter's values and its filter conditions.
        /// </summary>
        /// <param name="samplingFrequency">units are in the same as the cutoff_freqs and in HZ.</param>
        /// <param name="lowerPassbandFrequency">Frequencies below this value are in the passband.</param>
        /// <param name="lowerStopbandFrequency">Frequencies above this value are in the stop band.</param>
        /// <param name="upperStopbandFrequency">Frequencies below this value are in the stop band.</param>
        /// <param name="upperPassbandFrequency">Frequencies above this value are in the passband.</param>
        /// <param name="numberOfCoefficients">The number of Coefficients.  The filter order will be numberOfCoefficients - 1.</param>
        /// <exception cref = "AnalysisDspException">Thrown when one or more errors occurred within Analysis.Dsp.</exception>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public void Reset(double samplingFrequency, double lowerPassbandFrequency, double lowerStopbandFrequency,
            double upperStopbandFrequency, double upperPassbandFrequency, int numberOfCoefficients)
        {
            SamplingFrequency = samplingFrequency;
            NumberOfCoefficients = numberOfCoefficients;
            this.m_passband1CutOffFreq = lowerPassbandFrequency;
            this.m_stopband1CutOffFreq = lowerStopbandFrequency;
            this.m_stopband2CutOffFreq = upperStopbandFrequency;
            this.m_passband2CutOffFreq = upperPassbandFrequency;

            // A new zeroed complex state of the new length drops earlier block history.
            TemporaryFilterConditions = new ComplexDouble[numberOfCoefficients];
            Coefficients = new double[numberOfCoefficients];

            // On failure the fields already hold the new values while Coefficients may be
            // unfilled.
            AnalysisResultCheck.ValidateAnalysisResult(
                NianlysNative.AALFunc67(
                    samplingFrequency, lowerPassbandFrequency, lowerStopbandFrequency,
                    upperStopbandFrequency, upperPassbandFrequency, numberOfCoefficients,
                    Coefficients, out m_delta));
        }
    }
}
