using System;
using System.Diagnostics;

using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    /// <summary>
    /// Defines an Equi-Ripple High Pass FIR Filter.
    /// </summary>
    /// <remarks>
    /// Equi-Ripple High Pass FIR Filter x[n] has a minimum stop-band attenuation 
    /// of A_Stop dB with a maximum passband deviation of Delta_Pass dB.
    /// </remarks>
    [DebuggerDisplay("\\{NumberOfCoefficients={NumberOfCoefficients} SamplingFrequency={SamplingFrequency}}")]
    public class EquiRippleHighpassFilter : FirFilterBase
    {
        // highest stop band frequency
        double m_highestStopbandFrequency;
        // lowest passband frequency.
        double m_lowestPassbandFrequency;
        // stores delta.
        private double m_delta;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="samplingFrequency">samplingFrequency is in HZ.</param>
        /// <param name="highestStopbandFrequency">Frequencies below this value are in the stop band.</param>
        /// <param name="lowestPassbandFrequency">Frequencies below this value are not in the passband.</param>
        /// <param name="numberOfCoefficients">The number of Coefficients.  The filter order will be numberOfCoefficients - 1.</param>
        /// <exception cref = "AnalysisDspException">Thrown when one or more errors occurred within Analysis.Dsp.</exception>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public EquiRippleHighpassFilter(double samplingFrequency, double highestStopbandFrequency, 
            double lowestPassbandFrequency, int numberOfCoefficients)
            : base(samplingFrequency, numberOfCoefficients)
        {
            new AnalysisLicenser();
            this.m_lowestPassbandFrequency = lowestPassbandFrequency;
            this.m_highestStopbandFrequency = highestStopbandFrequency;

            // Allocated at the requested length so the native high-pass routine can fill it in
            // place.
            Coefficients = new double[numberOfCoefficients];

            // Stopband edge comes before passband edge for this routine; the ripple returns in
            // m_delta and a failing status throws.
            AnalysisResultCheck.ValidateAnalysisResult(
                NianlysNative.AALFunc68(
                    samplingFrequency, highestStopbandFrequency, lowestPassbandFrequency, 
                    numberOfCoefficients, Coefficients, out m_delta));
        }

        /// <summary>
        /// Gets the highest stop band frequency.  Frequencies below this value are in the stop band.
        /// </summary>
        public double HighestStopbandFrequency
        {
            get { return m_highestStopbandFrequency; }
        }

        /// <summary>
        /// Gets the lowest pass band frequency.  Frequencies below this value are not in the passband.
        /// </summary>
        public double LowestPassbandFrequency
        {
            get { return m_lowestPassbandFrequency; }
        }

        /// <summary>
        /// Resets the Filter's values and its filter conditions.
        /// </summary>
        /// <param name="samplingFrequency">samplingFrequency is in HZ.</param>
        /// <param name="highestStopbandFrequency">Frequencies below this value are in the stop band.</param>
        /// <param name="lowestPassbandFrequency">Frequencies below this value are not in the passband.</param>
        /// <param name="numberOfCoefficients">The number of Coefficients.  The filter order will be numberOfCoefficients - 1.</param>
        /// <exception cref = "AnalysisDspException">Thrown when one or more errors occurred within Analysis.Dsp.</exception>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public void Reset(double samplingFrequency, double highestStopbandFrequency, 
            double lowestPassbandFrequency, int numberOfCoefficients)
        {
            // Base-class values first so the state and coefficient arrays share the new length.
            this.SamplingFrequency = samplingFrequency;
            this.NumberOfCoefficients = numberOfCoefficients;
            

            this.m_lowestPassbandFrequency = lowestPassbandFrequency;
            this.m_highestStopbandFrequency = highestStopbandFrequency;

            // A zeroed state discards earlier block history.
            TemporaryFilterConditions = new double[numberOfCoefficients];
            Coefficients = new double[numberOfCoefficients];

            AnalysisResultCheck.ValidateAnalysisResult(
                NianlysNative.AALFunc68(
                    samplingFrequency, highestStopbandFrequency, lowestPassbandFrequency,
                    numberOfCoefficients, Coefficients, out m_delta));
        }
    }
}
