using System;
using System.Collections.Generic;
using System.Security.Permissions;

using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    /// <summary>
    /// Contains methods to perform time-domain infinite impulse response (IIR) filtering on a complex input data series.
    /// </summary>
    /// <include file='LabVIEWDocs.xml' path='docs/dmfilter/inc/IIR.xdoc' />
    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
    public class IirDirectFilterComplex : IFilterComplex
    {
        private ComplexDouble[] m_yConditionData;	// Contains the current filter conditions
        private ComplexDouble[] m_xConditionData;	// Contains the current filter conditions
        private double[] m_forwardCoefficients;	// forward and reverse coefficients of IIR filter
        private double[] m_reverseCoefficients;
        private ComplexDouble[] m_initialXConditions; // initial x & y conditions
        private ComplexDouble[] m_initialYConditions;
        private int m_forwardConditionSize;	// size of the condition data
        private int m_reverseConditionSize;

        /// <summary>
        /// IIR filter with zero initial conditions.
        /// </summary>
        /// <param name='reverseCoefficients'>Reverse coefficients array.</param>
        /// <param name='forwardCoefficients'>Forward coefficients array.</param>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/fwdcoef/*'/>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/revcoef/*'/>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/remarks/*'/>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/example/*'/>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public IirDirectFilterComplex( double[] reverseCoefficients, 
            double[] forwardCoefficients)
            : this(reverseCoefficients, forwardCoefficients, null, null)
        {
        }
        
        /// <summary>
        /// IIR filter with initial conditions
        /// </summary>
        /// <param name='reverseCoefficients'>Reverse coefficients array.</param>
        /// <param name='forwardCoefficients'>Forward coefficients array.</param>
        /// <param name='initialYConditions'>initial y conditions</param>
        /// <param name='initialXConditions'>initial x conditions</param>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/fwdcoef/*'/>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/revcoef/*'/>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/initycond/*'/>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/initxcond/*'/>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/remarks/*'/>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/example/*'/>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public IirDirectFilterComplex( double[] reverseCoefficients, 
            double[] forwardCoefficients,
            ComplexDouble[] initialYConditions,
            ComplexDouble[] initialXConditions	)
        {
            // This line is present in all constructors to ensure LabVIEW Analysis Library development license is present or valid.
            AnalysisLicenser analysisLicenser = new AnalysisLicenser();

            // Both coefficient arrays are checked before any field is set.
            if (reverseCoefficients == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("reverseCoefficients");
            }
            if (forwardCoefficients == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("forwardCoefficients");	
            }
            // Each condition array may be one shorter than its coefficient array. With 4 reverse
            // coefficients, y-conditions need at least 3 elements.
            if (initialXConditions != null && initialXConditions.Length < forwardCoefficients.Length - 1)
            {
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            }
            if (initialYConditions != null && initialYConditions.Length < reverseCoefficients.Length - 1)
            {
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            }
            // Forward and reverse sizes are tracked separately because the two coefficient arrays
            // can differ in length.
            m_forwardConditionSize = forwardCoefficients.Length;
            m_reverseConditionSize = reverseCoefficients.Length;

			m_reverseCoefficients = reverseCoefficients;
            m_forwardCoefficients = forwardCoefficients;
			// Private copies are kept for the parameterless Reset, separate from the caller's
			// arrays.
			if (initialXConditions != null)
			{
				m_initialXConditions = new ComplexDouble[initialXConditions.Length];
				initialXConditions.CopyTo(m_initialXConditions, 0);
			}
			// Y-conditions are copied independently, so either kind may be supplied alone.
			if (initialYConditions != null)
			{
				m_initialYConditions = new ComplexDouble[initialYConditions.Length];
				initialYConditions.CopyTo(m_initialYConditions, 0);
			}

			// need initial conditions to be sized appropriately because allocating
			// should not be needed by code library call
			m_xConditionData = initialXConditions == null ? null : (ComplexDouble[])initialXConditions.Clone();
            // The live state arrays are further copies, so filtering leaves the caller's arrays intact.
            m_yConditionData = initialYConditions == null ? null : (ComplexDouble[])initialYConditions.Clone();
			// Null conditions become zeroed arrays sized to their coefficient arrays, so the
			// native call never receives null state.
			if (m_xConditionData == null)
			{
				// allocate array of length equal to number of forward coefficients
				m_xConditionData = new ComplexDouble[m_forwardConditionSize];
			}
			if (m_yConditionData == null)
			{
				// allocate array of length equal to number of reverse coefficients
				m_yConditionData = new ComplexDouble[m_reverseConditionSize];
			}
		}

		/// <summary>
		/// Gets the current filter Y-conditions (feed-forward) and X-conditions (feed-back) 
		/// within the IIR filter.
		/// </summary>
		/// <param name='finalYConditions'>Final Y-Condition values.</param>
		/// <param name='finalXConditions'>Final X-Condition values.</param>
		/// <include file='AnalysisDocs.xml' path='docs/filter_obj/getcurrent/*'/>
		public void GetFilterConditions( out ComplexDouble[] finalYConditions, 
            out ComplexDouble[] finalXConditions )
		{
			// These are the live state arrays, not copies, unlike the FIR class. Changes made to
			// them affect the next FilterData call.
			finalYConditions = m_yConditionData;
			finalXConditions = m_xConditionData;
		}

		/// <summary>
		/// Changes the initial Y and X conditions of the filter to the conditions of the 
		/// last time data was filtered. That is, the next time data is filtered the 
		/// conditions will be the same as what they where last time data was filtered. 
		/// Therefore, time-continuous data can be filtered with multiple calls to 
		/// FilterData (or Filter).
		/// </summary>
		/// <include file='AnalysisDocs.xml' path='docs/filter_obj/reset/*'/>
		public void Reset( )
		{
			// Restores the stored copies, or zeroes if none were stored. When copies exist, fresh
			// duplicates of them become the live state.
			Initialize(m_initialYConditions == null ? null : (ComplexDouble[])m_initialYConditions.Clone(),
				m_initialXConditions == null ? null : (ComplexDouble[])m_initialXConditions.Clone());
		}

		/// <summary>
		/// Resets both the filter Y-Conditions(feed-forward) and X-Conditions(feed-back) coefficients and 
		/// initial conditions. If no initial conditions are provided (or filter coefficients are the 
		/// same size as previous filter coefficients), all the initial conditions are set to zero. 
		/// Use Reset when you wish to replace the filter with a different filter without having 
		/// to create a new filter. Using a new filter is equivalent to that of Reset.
		/// </summary>
		/// <param name='reverseCoefficients'>Reverse coefficients array.</param>
		/// <param name='forwardCoefficients'>Forward coefficients array.</param>
		/// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/fwdcoef/*'/>
		/// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/revcoef/*'/>
		/// <include file='AnalysisDocs.xml' path='docs/filter_obj/reset/*'/>
		public void Reset(	double[] reverseCoefficients, 
            double[] forwardCoefficients )
		{
			if (reverseCoefficients == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("reverseCoefficients");
			}
			if (forwardCoefficients == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("forwardCoefficients");
			}
			// Sizes are set before Initialize because it allocates zeroed state from them.
			m_forwardConditionSize = forwardCoefficients.Length;
			m_reverseConditionSize = reverseCoefficients.Length;
			// Dropping stored conditions makes this and later parameterless Resets start from
			// zero.
			m_initialXConditions = null;
			m_initialYConditions = null;
			Initialize(m_initialYConditions, m_initialXConditions);
			m_reverseCoefficients = reverseCoefficients;
			m_forwardCoefficients = forwardCoefficients;
		}

		/// <summary>
		/// Resets the coefficients and initial conditions of the filter. If no 
		/// initial conditions are provided (or filter coefficients are the same 
		/// size as previous filter coefficients), all the initial conditions are 
		/// set to zero. Use Reset when you wish to replace the filter with a 
		/// different filter without having to create a new filter. Using a new 
		/// filter is equivalent to that of Reset.
		/// </summary>
		/// <param name='reverseCoefficients'>Reverse coefficients array.</param>
		/// <param name='forwardCoefficients'>Forward coefficients array.</param>
		/// <param name='initialYConditions'>initial y conditions</param>
		/// <param name='initialXConditions'>initial x conditions</param>
		/// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/fwdcoef/*'/>
		/// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/revcoef/*'/>
		/// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/initycond/*'/>
		/// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/initxcond/*'/>
		/// <include file='AnalysisDocs.xml' path='docs/filter_obj/reset/*'/>
		public void Reset(	double[] reverseCoefficients, 
            double[] forwardCoefficients,
			ComplexDouble[] initialYConditions,
			ComplexDouble[] initialXConditions	)
		{
			if (reverseCoefficients == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("reverseCoefficients");
			}
			if (forwardCoefficients == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("forwardCoefficients");
			}
            // All checks precede assignments, so a rejected call leaves the previous filter
            // intact.
            if (initialYConditions != null && initialYConditions.Length < reverseCoefficients.Length - 1)
            {
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            }
            if (initialXConditions != null && initialXConditions.Length < forwardCoefficients.Length - 1)
            {
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            }
            m_forwardConditionSize = forwardCoefficients.Length;
			m_reverseConditionSize = reverseCoefficients.Length;
            // Copies are made so the conditions restored by Reset are independent of later changes
            // by the caller.
            if (initialXConditions == null)
            {
                m_initialXConditions = null;
            }
            else
            {
                m_initialXConditions = new ComplexDouble[initialXConditions.Length];
                initialXConditions.CopyTo(m_initialXConditions, 0);
            }
            if (initialYConditions == null)
            {
                m_initialYConditions = null;
            }
            else
            {
                m_initialYConditions = new ComplexDouble[initialYConditions.Length];
                initialYConditions.CopyTo(m_initialYConditions, 0);
            }
            // Further copies become the live state, matching the constructor.
            Initialize(initialYConditions == null ? null : (ComplexDouble[])initialYConditions.Clone(),
                initialXConditions == null ? null : (ComplexDouble[])initialXConditions.Clone());
			m_reverseCoefficients = reverseCoefficients;
			m_forwardCoefficients = forwardCoefficients;
		}

        /// <summary>
        /// Calculates the filtered (output) complex values from the complex input data using 
        /// the reverse and forward coefficients and x and y complex-conditions in the filter. 
        /// The complex values for each of the filter x conditions will be the equal to 
        /// the last previous inputData value in the previous call to FilterData. 
        /// For the first call to FilterData, x-condition values are either initial 
        /// conditions or zero. Likewise, the values for each of the filter y conditions 
        /// will be the equal to the last previous resulting (return) value in the 
        /// previous call to FilterData. For the first call to FilterData, y conditions 
        /// values are either initial conditions or zero.
        /// </summary>
        /// <param name='inputData'>Input data array.</param>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/inpdata/*'/>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter/*'/>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/remarks/*'/>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/example/*'/>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public ComplexDouble[] FilterData(ComplexDouble[] inputData)
        {
            // Null input throws. Empty input returns an empty array.
            if (inputData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputData");
            }

            ComplexDouble[] outputData = new ComplexDouble[inputData.Length];
            // State arrays and sizes go to the native routine on every call; this is how
            // conditions carry between blocks. A failing status becomes an exception.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc354(inputData, (IntPtr) inputData.Length, m_reverseCoefficients, 
                m_yConditionData, m_reverseConditionSize, m_forwardCoefficients, 
                m_xConditionData, m_forwardConditionSize, outputData));
            return outputData;
        }

        /// <summary>
        /// Initialize the filter with the specified initial conditions.
        /// </summary>
        private void Initialize(ComplexDouble[] initialYConditions, ComplexDouble[] initialXConditions)
		{
			// Null selects a zeroed array of the current size. Otherwise the given array is used
			// directly as state.
			if (initialXConditions == null)
			{
				m_xConditionData = new ComplexDouble[m_forwardConditionSize];
			}
			else
			{
				m_xConditionData = initialXConditions;
			}
			if (initialYConditions == null)
			{
				m_yConditionData = new ComplexDouble[m_reverseConditionSize];
			}
			else
			{
				m_yConditionData = initialYConditions;
			}
		}
	}
}
