using System;
using System.Globalization;

using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    /// <summary>
    /// The base class used for each implementation of a complex FIR filter.
    /// </summary>
    public class FirFilterComplexBase : IFilterComplex
    {
        // remembers the Sampling Frequency
        private double m_samplingFrequency;
        // remembers the Number of Coefficients 
        private int m_numberOfCoefficients;
        // remembers the Coefficients for the filter
        private double[] m_coFilterCoefficients;
        // remembers the filter conditions for the filter
        private ComplexDouble[] m_filterConditions;

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public FirFilterComplexBase(double samplingFrequency, int numberOfCoefficients)
        {
            // Unlike the real base, this constructor leaves the coefficients at their default null
            // until a derived class or SetCoefficients assigns them.
            new AnalysisLicenser();
            // set Sampling Frequency
            m_samplingFrequency = samplingFrequency; 
            // set NumberofCoefficients
            m_numberOfCoefficients = numberOfCoefficients; 
            // create filter conditions
            m_filterConditions = new ComplexDouble[m_numberOfCoefficients]; 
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
        /// Gets this Filter's filter conditions at this moment.  
        /// </summary>
        internal ComplexDouble[] TemporaryFilterConditions
        {
            // Complex state carried between FilterData calls and updated in place by the native
            // routine.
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
            // Reset always leaves a zeroed complex state of NumberOfCoefficients elements, never
            // null.
            TemporaryFilterConditions = null;
            TemporaryFilterConditions = new ComplexDouble[NumberOfCoefficients];
        }

        /// <summary>
        /// Filters the specified data.  This data will always be read as a 1D array and no special filtering will occur even if your data is of more than 1 dimension.
        /// </summary>
        /// <param name="inputData">the original data.</param>
        /// <exception cref = "AnalysisDspException">Thrown when one or more errors occurred within Analysis.Dsp.</exception>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public ComplexDouble[] FilterData(ComplexDouble[] inputData)
        {
            if (inputData == null)
                throw ExceptionBuilderBase.ArgumentNull("inputData");

            // Output length equals input length; an empty input yields an empty output.
            ComplexDouble[] outputData = new ComplexDouble[inputData.Length];
            // Real coefficients are applied to complex samples; the shared state array keeps
            // continuity across blocks.
            AnalysisResultCheck.ValidateAnalysisResult(
                                NianlysNative.AALFunc354(inputData, (IntPtr)inputData.Length, null, null, 0, Coefficients, TemporaryFilterConditions, Coefficients.Length, outputData));
            return outputData;
        }

        /// <summary>
        /// This method gets the Filter Coefficients. 
        /// </summary>
        /// <returns>The Filter Coefficients</returns>
        public double[] GetCoefficients()
        {
            // Returns the stored array itself, so caller edits affect later filtering.
            return m_coFilterCoefficients;
        }

        /// <summary>
        /// Sets the Filter Coefficients. 
        /// </summary>
        /// <param name="coefficients">The Filter Coefficients</param>
        public void SetCoefficients(double[] coefficients)
        {
            // Stored without copying or checking its length against the complex state array.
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
