using System;
using System.Diagnostics;

using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    /// <summary>
    /// Defines an eqi-ripple version of a general FIR filter, no restrictions should be made besides the one in the constructor.
    /// </summary>
    [DebuggerDisplay("\\{NumberOfCoefficients={NumberOfCoefficients} SamplingFrequency={SamplingFrequency}}")]
    public class EquiRippleGeneralFilter : FirFilterBase
    {
        /// <summary>
        /// Band count passed to the native routine; the arrays are expected to be sized from it,
        /// with two edges per band in cutoffFrequencies.
        /// </summary>
        int m_numberOfBands;
        // stores the cutoff frequencies
        double[] m_coFreqBands;
        // stores the weights
        double[] m_coWeights;
        // stores the actual frequency response
        double[] m_coActualFrequencyResponse;
        // stores the filter type
        private GeneralEquiRippleFilterType m_filterType;

        // store the delta
        private double m_delta;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="filterType">The Filter Type to specify.</param>
        /// <param name="numberOfBands">number of bands to divide the filter into, each band can be a pass or stop band</param>
        /// <param name="desiredFrequencyResponse">the desired magnitudes for the frequencies defined in the bands specified above. The number of elements in this array MUST be 2 * numBands</param>
        /// <param name="weights">weights on the stopband, passband and transitionband. For every band you must specify one weight. This means weights should have numBands elements.</param>
        /// <param name="samplingFrequency">samplingFrequency</param>
        /// <param name="cutoffFrequencies">this defines the beginning and ending frequencies for each band you are specifying with the desired_freqs and weights. If we define the band edges in the order: {begin1, end1, begin2, end2,...,beginN, endN} then cutoff_freqs should have 2 * numBands elements and has the property cutoff_freqs[2j] = begin_j and  cutoff_freqs[2j+1] = end_j where j=0..(numBands-1).</param>
        /// <param name="numberOfCoefficients">the desired number of coefficients.</param>
        /// <exception cref = "AnalysisDspException">Thrown when one or more errors occurred within Analysis.Dsp.</exception>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public EquiRippleGeneralFilter(GeneralEquiRippleFilterType filterType, int numberOfBands, double[] desiredFrequencyResponse, double[] weights, 
        double samplingFrequency, double[] cutoffFrequencies, int numberOfCoefficients)
            : base(samplingFrequency, numberOfCoefficients)
        {
            new AnalysisLicenser();
            // An undefined enum value is rejected before any field is set, so a bad type leaves
            // the object unchanged apart from the base setup.
            if (!Enum.IsDefined(typeof(GeneralEquiRippleFilterType), filterType))
                throw ExceptionBuilderBase.InvalidEnumArgument("filterType", (int)filterType, typeof(GeneralEquiRippleFilterType));

            m_numberOfBands = numberOfBands;
            m_filterType = filterType;
            // The caller's arrays are kept by reference, not copied, so later changes by the
            // caller show through the getters.
            m_coActualFrequencyResponse = desiredFrequencyResponse;
            m_coWeights = weights;
            m_coFreqBands = cutoffFrequencies;

            Coefficients = new double[numberOfCoefficients];

            // The enum is passed to the native routine as its integer value; the routine fills
            // Coefficients and returns the achieved ripple in m_delta.
            AnalysisResultCheck.ValidateAnalysisResult(
                NianlysNative.AALFunc65(
                    m_numberOfBands,
                    m_coActualFrequencyResponse,
                    m_coWeights,
                    samplingFrequency,
                    m_coFreqBands,
                    (int)m_filterType,
                    numberOfCoefficients,
                    Coefficients,
                    out m_delta));
        }

        /// <summary>
        /// Gets the type of filter from the GeneralEquiRippleFilterType enum.
        /// </summary>
        public GeneralEquiRippleFilterType FilterType
        {
            get { return m_filterType; }
        }

        /// <summary>
        /// Gets the delta from the band types and particular amount of band specified.
        /// </summary>
        public double Delta
        {
            // Holds the ripple reported by the last successful design call.
            get { return m_delta; }
        }

        /// <summary>
        /// Resets the Filter's values and its filter conditions.
        /// </summary>
        /// <param name="filterType">The Filter Type to specify.</param>
        /// <param name="numberOfBands">number of bands to divide the filter into, each band can be a pass or stop band</param>
        /// <param name="desiredFrequencyResponse">the desired magnitudes for the frequencies defined in the bands specified above. The number of elements in this array MUST be 2 * numBands</param>
        /// <param name="weights">weights on the stopband, passband and transitionband. For every band you must specify one weight. This means weights should have numBands elements.</param>
        /// <param name="cutoffFrequencies">this defines the beginning and ending frequencies for each band you are specifying with the desired_freqs and weights. If we define the band edges in the order: {begin1, end1, begin2, end2,...,beginN, endN} then cutoff_freqs should have 2 * numBands elements and has the property cutoff_freqs[2j] = begin_j and  cutoff_freqs[2j+1] = end_j where j=0..(numBands-1).</param>
        /// <param name="numberOfCoefficients">the desired number of coefficients.</param>
        /// <exception cref = "AnalysisDspException">Thrown when one or more errors occurred within Analysis.Dsp.</exception>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public void Reset(GeneralEquiRippleFilterType filterType, int numberOfBands, double[] desiredFrequencyResponse, double[] weights,
        double samplingFrequency, double[] cutoffFrequencies, int numberOfCoefficients)
        {
            // The enum check runs before any field is touched, so an invalid type leaves the
            // previous design intact.
            if (!Enum.IsDefined(typeof(GeneralEquiRippleFilterType), filterType))
                throw ExceptionBuilderBase.InvalidEnumArgument("filterType", (int)filterType, typeof(GeneralEquiRippleFilterType));

            SamplingFrequency = samplingFrequency;
            NumberOfCoefficients = numberOfCoefficients;
            this.m_numberOfBands = numberOfBands;
            this.m_filterType = filterType;
            this.m_coActualFrequencyResponse = desiredFrequencyResponse;
            this.m_coWeights = weights;
            this.m_coFreqBands = cutoffFrequencies;

            // A zeroed state array of the new length drops history from earlier blocks.
            TemporaryFilterConditions = new double[numberOfCoefficients];
            Coefficients = new double[numberOfCoefficients];
            
            AnalysisResultCheck.ValidateAnalysisResult(
                NianlysNative.AALFunc65(
                    m_numberOfBands,
                    m_coActualFrequencyResponse,
                    m_coWeights,
                    samplingFrequency,
                    m_coFreqBands,
                    (int)m_filterType,
                    numberOfCoefficients,
                    Coefficients,
                    out m_delta));
        }

        /// <summary>
        /// Gets the weights at each band for the Filter.
        /// </summary>
        /// <returns>The weights</returns>
        public double[] GetWeights()
        {
            // Returns the stored array itself; edits by the caller do not redesign the filter.
            return m_coWeights;
        }

        /// <summary>
        /// Gets the Desired Frequency Response at each band for the Filter.
        /// </summary>
        /// <returns>The Desired Frequency Response.</returns>
        public double[] GetDesiredFrequencyResponse()
        {
            return m_coActualFrequencyResponse;
        }

        /// <summary>
        /// Gets the cut off frequencies the Filter.
        /// </summary>
        /// <returns>The cut off frequencies.</returns>
        public double[] GetCutOffFrequencies()
        {
            return m_coFreqBands;
        }
    }
}
