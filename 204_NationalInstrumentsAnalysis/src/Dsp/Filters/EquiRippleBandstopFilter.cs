using System;
using System.Diagnostics;

using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    /// <summary>
    /// Defines an Equi-Ripple Band-Stop FIR Filter.
    /// </summary>
    /// <remarks>
    /// Equi-Ripple Band-Stop FIR Filter x[n] has a minimum stop-band attenuation 
    /// of A_Stop dB with a maximum passband deviation of Delta_Pass dB.
    /// </remarks>
    [DebuggerDisplay("\\{NumberOfCoefficients={NumberOfCoefficients} SamplingFrequency={SamplingFrequency}}")]
    public class EquiRippleBandstopFilter : FirFilterBase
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
        public EquiRippleBandstopFilter(double samplingFrequency, double lowerPassbandFrequency, double lowerStopbandFrequency,
            double upperStopbandFrequency, double upperPassbandFrequency, int numberOfCoefficients)
            : base(samplingFrequency, numberOfCoefficients)
        {
            new AnalysisLicenser();
            m_passband1CutOffFreq = lowerPassbandFrequency;
            m_stopband1CutOffFreq = lowerStopbandFrequency;
            m_stopband2CutOffFreq = upperStopbandFrequency;
            m_passband2CutOffFreq = upperPassbandFrequency;

            // Allocated at the requested length so the native band-stop design routine can fill it
            // in place.
            Coefficients = new double[numberOfCoefficients];

            // The edges are passed in ascending order: lower passband, lower stopband, upper
            // stopband, upper passband; the ripple comes back through m_delta and a failing status
            // throws.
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
            // Base-class values come first so the state array and any later base Reset() use the
            // new coefficient count.
            SamplingFrequency = samplingFrequency;
            NumberOfCoefficients = numberOfCoefficients;
            this.m_passband1CutOffFreq = lowerPassbandFrequency;
            this.m_stopband1CutOffFreq = lowerStopbandFrequency;
            this.m_stopband2CutOffFreq = upperStopbandFrequency;
            this.m_passband2CutOffFreq = upperPassbandFrequency;

            // A fresh zeroed state drops history from earlier blocks.
            TemporaryFilterConditions = new double[numberOfCoefficients];
            Coefficients = new double[numberOfCoefficients];

            // Same design call as the constructor; on failure the new edges are already stored.
            AnalysisResultCheck.ValidateAnalysisResult(
                NianlysNative.AALFunc67(
                    samplingFrequency, lowerPassbandFrequency, lowerStopbandFrequency,
                    upperStopbandFrequency, upperPassbandFrequency, numberOfCoefficients,
                    Coefficients, out m_delta));
        }
    }
}
