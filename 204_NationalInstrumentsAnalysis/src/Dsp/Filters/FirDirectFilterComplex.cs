using System;
using System.Collections.Generic;
using System.Security.Permissions;

using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    /// <summary>
    /// Contains methods to perform time-domain finite impulse response (FIR) filtering on complex data.
    /// </summary>
    /// <include file='LabVIEWDocs.xml' path='docs/dmfilter/inc/FIR.xdoc' />
    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
    public class FirDirectFilterComplex : IFilterComplex
    {
        private ComplexDouble[] m_xConditionData;   // Contains the current filter conditions
        private double[] m_forwardCoefficients;     // forward coefficients of FIR filter
        private ComplexDouble[] m_initialXConditions; // initial x conditions
        private int m_conditionSize;                // size of the condition data (size of the forward coefficient array)

        /// <summary>
        /// FIR filter with zero initial x conditions for complex data.
        /// </summary>
        /// <param name='forwardCoefficients'>Forward coefficients array.</param>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/fwdcoef/*'/>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/remarks/*'/>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/example/*'/>
        public FirDirectFilterComplex(double[] forwardCoefficients)
            : this(forwardCoefficients, null)
        {
        }

        /// <summary>
        /// FIR filter with initial x conditions for complex data.
        /// </summary>
        /// <param name='forwardCoefficients'>Forward coefficients array.</param>
        /// <param name='initialXConditions'>initial x conditions</param>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/fwdcoef/*'/>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/initxcond/*'/>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/remarks/*'/>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/example/*'/>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public FirDirectFilterComplex(double[] forwardCoefficients, ComplexDouble[] initialXConditions)
        {
            // This line is present in all constructors to ensure LabVIEW Analysis Library development license is present or valid.
            AnalysisLicenser analysisLicenser = new AnalysisLicenser();

            // Null coefficients are rejected before any field is written, so a failed construction
            // leaves nothing half set up.
            if (forwardCoefficients == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("forwardCoefficients");
            }
            // Initial conditions may be one element shorter than the coefficient array. With 5
            // coefficients, any array of 4 or more passes. With an empty coefficient array the
            // bound is -1, so any non-null array passes.
            if (initialXConditions != null && initialXConditions.Length < forwardCoefficients.Length - 1)
            {
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            }
            // The state size follows the coefficient count. When no initial conditions are given,
            // the zeroed state array below is sized from this value.
            m_conditionSize = forwardCoefficients.Length;
            m_forwardCoefficients = forwardCoefficients;

            // A private copy is kept for the parameterless Reset, so later changes the caller
            // makes to the array do not alter the conditions restored by Reset.
            if (initialXConditions != null)
            {
                m_initialXConditions = new ComplexDouble[initialXConditions.Length];
                initialXConditions.CopyTo(m_initialXConditions, 0);
            }

            // The live state is a separate copy of the caller's array, not the private copy. Every
            // later FilterData call passes this same reference to the native routine.
            m_xConditionData = initialXConditions == null ? null : (ComplexDouble[])initialXConditions.Clone();
            // A null argument means zero initial conditions. Allocating here means the native call
            // never receives a null state array.
            if (m_xConditionData == null)
            {
                // allocate array of length equal to number of forward coefficients
                m_xConditionData = new ComplexDouble[m_conditionSize];
            }
        }

        /// <summary>
        /// Gets the current conditions within the filter.
        /// </summary>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/getcurrent/*'/>
        public ComplexDouble[] GetCurrentFilterConditions()
        {
            // Returns a copy, so callers cannot change the filter's state through the returned
            // array. The result is null only if the state array is null.
            ComplexDouble[] returnArray = null;
            if (m_xConditionData != null)
            {
                returnArray = new ComplexDouble[m_xConditionData.Length];
                m_xConditionData.CopyTo(returnArray, 0);
            }
            return returnArray;
        }

        /// <summary>
        /// Changes the initial conditions of the filter to the conditions of the last time data was filtered. 
        /// That is, the next time data is filtered the conditions will be the same as what they were last 
        /// time data was filtered. Therefore, time-continuous data can be filtered with multiple calls 
        /// to FilterData (or Filter).
        /// </summary>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/reset/*'/>
        public void Reset()
        {
            // Reinstates the conditions stored at construction or at the last Reset with
            // conditions. If none were stored, Initialize allocates a fresh zeroed array of the
            // current size. When they were stored, a copy of that stored array becomes the live
            // state.
            Initialize(m_initialXConditions == null ? null : (ComplexDouble[])m_initialXConditions.Clone());
        }

        /// <summary>
        /// Resets both the filter coefficients and initial conditions. If no initial conditions 
        /// are provided (or filter coefficients are the same size as previous filter coefficients), 
        /// all the initial conditions are set to zero. Use Reset when you wish to replace the 
        /// filter with a different filter without having to create a new filter. Using a new filter 
        /// is equivalent to that of Reset.
        /// </summary>
        /// <param name='forwardCoefficients'>Forward coefficients array.</param>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/fwdcoef/*'/>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/reset/*'/>
        public void Reset(double[] forwardCoefficients)
        {
            if (forwardCoefficients == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("forwardCoefficients");
            }
            // The size must be updated before Initialize runs, because Initialize allocates the
            // zeroed state from m_conditionSize.
            m_conditionSize = forwardCoefficients.Length;
            // Discarding the stored conditions makes later parameterless Resets start from zero
            // rather than from conditions sized for the old coefficients.
            m_initialXConditions = null;
            Initialize(m_initialXConditions);
            m_forwardCoefficients = forwardCoefficients;
        }

        /// <summary>
        /// Resets both the filter coefficients and initial conditions. If no initial conditions 
        /// are provided (or filter coefficients are the same size as previous filter coefficients), 
        /// all the initial conditions are set to zero. Use Reset when you wish to replace the 
        /// filter with a different filter without having to create a new filter. Using a new filter 
        /// is equivalent to that of Reset.
        /// </summary>
        /// <param name='forwardCoefficients'>Forward coefficients array.</param>
        /// <param name='initialXConditions'>initial x conditions</param>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/fwdcoef/*'/>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/initxcond/*'/>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/reset/*'/>
        public void Reset(double[] forwardCoefficients, ComplexDouble[] initialXConditions)
        {
            // All argument checks come before any field changes, so a rejected call leaves the
            // previous filter intact.
            if (forwardCoefficients == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("forwardCoefficients");
            }
            if (initialXConditions != null && initialXConditions.Length < forwardCoefficients.Length - 1)
            {
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            }

            // This is set before Initialize, for the same reason as in the two-argument Reset.
            m_conditionSize = forwardCoefficients.Length;
            if (initialXConditions == null) 
            {
                m_initialXConditions = null;
            }
            else
            {
                m_initialXConditions = new ComplexDouble[initialXConditions.Length];
                initialXConditions.CopyTo(m_initialXConditions, 0);
            }
            // A copy of the caller's array becomes the live state.
            Initialize(initialXConditions == null ? null : (ComplexDouble[])initialXConditions.Clone());
            m_forwardCoefficients = forwardCoefficients;
        }

        /// <summary>
        /// Calculates the filtered (output) complex values from the complex input data using the forward 
        /// coefficients and x-conditions in the filter. The values for each of the filter x conditions 
        /// will be the equal to the last previous inputData value in the previous call to FilterData. 
        /// For the first call to FilterData, x-condition values are zero.
        /// </summary>
        /// <param name='inputData'>Input data array.</param>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/inpdata/*'/>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter/*'/>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/remarks/*'/>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/example/*'/>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public ComplexDouble[] FilterData(ComplexDouble[] inputData)
        {
            // An empty input is allowed. It produces an empty output array, and the native call
            // still receives the state arrays.
            if (inputData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputData");
            }

            // The output always has the same length as the input. A fresh array is returned on
            // each call.
            ComplexDouble[] outputData = new ComplexDouble[inputData.Length];
            // The state array is passed by reference on every call; this is how conditions carry
            // over between successive blocks. A nonzero native status is turned into an exception
            // by ValidateAnalysisResult.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc353(inputData, (IntPtr) inputData.Length, m_forwardCoefficients, 
                m_xConditionData, m_conditionSize, outputData));
            return outputData;
        }

        /// <summary>
        /// Initialize the filter with the specified initial conditions.
        /// </summary>
        private void Initialize(ComplexDouble[] initialXConditions)
        {
            // Null means start from zero. The array length comes from m_conditionSize, so callers
            // must set the size first.
            if (initialXConditions == null)
            {
                m_xConditionData = new ComplexDouble[m_conditionSize];
            }
            else
            {
                m_xConditionData = initialXConditions;
            }
        }
    }
}
