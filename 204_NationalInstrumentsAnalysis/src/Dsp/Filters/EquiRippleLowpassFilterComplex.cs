using System;

using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    /// <summary>
    /// Defines an Equi-Ripple Low Pass FIR Filter which uses complex doubles for its inputs and initial filter conditions.
    /// </summary>
    /// <remarks>
    /// Equi-Ripple Low Pass FIR Filter x[n] has a minimum stop-band attenuation 
    /// of A_Stop dB with a maximum passband deviation of Delta_Pass dB.
    /// </remarks>
    public class EquiRippleLowpassFilterComplex : FirFilterComplexBase
    {
        // lowest stop band frequency
        double m_lowestStopbandFrequency;
        // highest pass band frequency
        double m_highestPassbandFrequency;
        // stores delta
        private double m_delta;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="samplingFrequency">samplingFrequency is in HZ.</param>
        /// <param name="highestPassbandFrequency">Frequencies above this value are not in the passband.</param>
        /// <param name="lowestStopbandFrequency">Frequencies above this value are in the stop band.</param>
        /// <param name="numberOfCoefficients">The number of Coefficients.  The filter order will be numberOfCoefficients - 1.</param>
        /// <exception cref = "AnalysisDspException">Thrown when one or more errors occurred within Analysis.Dsp.</exception>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public EquiRippleLowpassFilterComplex(double samplingFrequency, double highestPassbandFrequency, 
            double lowestStopbandFrequency, int numberOfCoefficients)
            : base(samplingFrequency, numberOfCoefficients)
        {
            new AnalysisLicenser();
            m_highestPassbandFrequency = highestPassbandFrequency;
            m_lowestStopbandFrequency = lowestStopbandFrequency;

            // Real coefficients for complex data; only the samples and state are complex.
            Coefficients = new double[numberOfCoefficients];
            // The passband edge is passed before the stopband edge, as in the real low-pass
            // filter.
            AnalysisResultCheck.ValidateAnalysisResult(
                NianlysNative.AALFunc69(
                    samplingFrequency, highestPassbandFrequency, lowestStopbandFrequency,
                     numberOfCoefficients, Coefficients, out m_delta));
        }

        /// <summary>
        /// Gets the lowest stop band frequency.  Frequencies above this value are in the stop band.
        /// </summary>
        public double LowestStopbandFrequency
        {
            get { return m_lowestStopbandFrequency; }
        }

        /// <summary>
        /// Gets the highest pass band frequency.  Frequencies above this value are not in the passband.
        /// </summary>
        public double HighestPassbandFrequency
        {
            get { return m_highestPassbandFrequency; }
        }

        /// <summary>
        /// Resets the Filter's values and its filter conditions.
        /// </summary>
        /// <param name="samplingFrequency">samplingFrequency is in HZ.</param>
        /// <param name="highestPassbandFrequency">Frequencies above this value are not in the passband.</param>
        /// <param name="lowestStopbandFrequency">Frequencies above this value are in the stop band.</param>
        /// <param name="numberOfCoefficients">The number of Coefficients.  The filter order will be numberOfCoefficients - 1.</param>
        /// <exception cref = "AnalysisDspException">Thrown when one or more errors occurred within Analysis.Dsp.</exception>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public void Reset(double samplingFrequency, double highestPassbandFrequency, 
            double lowestStopbandFrequency, int numberOfCoefficients)
        {
            this.SamplingFrequency = samplingFrequency;
            NumberOfCoefficients = numberOfCoefficients;

            this.m_highestPassbandFrequency = highestPassbandFrequency;
            this.m_lowestStopbandFrequency = lowestStopbandFrequency;

            // A new zeroed complex state drops history from earlier blocks.
            TemporaryFilterConditions = new ComplexDouble[numberOfCoefficients];
            Coefficients = new double[numberOfCoefficients];

            AnalysisResultCheck.ValidateAnalysisResult(
                NianlysNative.AALFunc69(
                    samplingFrequency, highestPassbandFrequency, lowestStopbandFrequency,
                    numberOfCoefficients, Coefficients, out m_delta));
        }
    }
}
