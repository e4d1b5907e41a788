using System;
using System.Globalization;

using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    /// <summary>
    /// The base class used for each implementation of the FIR filter.
    /// </summary>
    public class FirFilterBase : IFilter
    {
        // remembers the Sampling Frequency
        private double m_samplingFrequency;
        // remembers the Number of Coefficients 
        private int m_numberOfCoefficients;
        // remembers the Coefficients for the Filter
        private double[] m_coFilterCoefficients;
        // remembers the filter conditions for the Filter
        private double[] m_filterConditions;

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public FirFilterBase(double samplingFrequency, int numberOfCoefficients)
        {
            // Coefficients start as null and stay null until a derived class or SetCoefficients
            // supplies them; FilterData reads Coefficients.Length and so needs them set first.
            new AnalysisLicenser();
            // set Sampling Frequency
            m_samplingFrequency = samplingFrequency; 
            // set NumberofCoefficients
            m_numberOfCoefficients = numberOfCoefficients; 
            // create filter conditions
            m_filterConditions = new double[m_numberOfCoefficients]; 
            // initialize Filter Coefficients to null
            m_coFilterCoefficients = null; 
        }
        /// <summary>
        /// Gets or sets this Filter's filter Coefficients.  
        /// </summary>
        internal double[] Coefficients
        {
            get { return m_coFilterCoefficients; }
            set { m_coFilterCoefficients = value; }
        }

        /// <summary>
        /// Gets and sets this Filter's filter conditions at this moment.  
        /// </summary>
        internal double[] TemporaryFilterConditions
        {
            // This array carries the filter state between FilterData calls; the native routine
            // updates it in place, which is how successive blocks join without a discontinuity.
            get { return m_filterConditions; }
            set { m_filterConditions = value; }
        }

        /// <summary>
        /// Gets this Filter's SamplingFrequency
        /// </summary>
        public double SamplingFrequency
        {
            get { return m_samplingFrequency; }
            set { m_samplingFrequency = value; }
        }

        /// <summary>
        /// Gets this Filter's Number of Coefficients
        /// </summary>
        public int NumberOfCoefficients
        {
            get { return m_numberOfCoefficients; }
            set { m_numberOfCoefficients = value; }
        }

        /// <summary>
        /// Resets the internal filter conditions for this Filter
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public void Reset()
        {
            // Setting the state to null first is followed at once by a fresh zeroed array of
            // NumberOfCoefficients elements, so after Reset the state is never null.
            TemporaryFilterConditions = null;
            TemporaryFilterConditions = new double[NumberOfCoefficients];
        }

        /// <summary>
        /// Filters the specified data.  This data will always be read as a 1D array and no special filtering will occur even if your data is of more than 1 dimension.
        /// </summary>
        /// <param name="inputData">the original data.</param>
        /// <exception cref = "AnalysisDspException">Thrown when one or more errors occurred within Analysis.Dsp.</exception>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public double[] FilterData(double[] inputData)
        {
            if (inputData == null)
                throw ExceptionBuilderBase.ArgumentNull("inputData");

            // The output has exactly as many samples as the input; an empty input gives an empty
            // output.
            double[] outputData = new double[inputData.Length];
            // The same TemporaryFilterConditions array is passed on every call, so each block
            // continues from where the previous one ended until Reset is called.
            AnalysisResultCheck.ValidateAnalysisResult(
                                NianlysNative.AALFunc92(inputData, (IntPtr)inputData.Length, null, null, 0, Coefficients, TemporaryFilterConditions, Coefficients.Length, outputData));
            return outputData;
        }

        /// <summary>
        /// This method gets the Filter Coefficients. 
        /// </summary>
        /// <returns>The Filter Coefficients</returns>
        public double[] GetCoefficients()
        {
            // The stored array itself is returned, so changes by the caller alter the coefficients
            // used by the next FilterData call.
            return m_coFilterCoefficients;
        }

        /// <summary>
        /// Sets the Filter Coefficients. 
        /// </summary>
        /// <param name="coefficients">The Filter Coefficients</param>
        public void SetCoefficients(double[] coefficients)
        {
            // The caller's array is stored as given, without a copy or length check; it should
            // match the length of TemporaryFilterConditions, which is not resized here.
            m_coFilterCoefficients = coefficients;
        }

        /// <summary>
        /// Get string representation for this instance 
        /// </summary>
        /// <returns>string representation</returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}: SamplingFrequency={1},NumberOfCoefficients={2}",
                this.GetType().Name, this.SamplingFrequency, this.NumberOfCoefficients);
        }
    }
}
