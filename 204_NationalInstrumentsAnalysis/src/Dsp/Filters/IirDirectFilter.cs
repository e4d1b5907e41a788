using System;
using System.Security.Permissions;

using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    /// <summary>
    /// A direct IIR filter applied to real input values.
    /// </summary>
    /// <include file='LabVIEWDocs.xml' path='docs/dmfilter/inc/IIR.xdoc' />
    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
    public class IirDirectFilter : IFilter
    {
        private double[] m_yConditionData;	// Contains the current filter conditions
        private double[] m_xConditionData;	// Contains the current filter conditions
        private double[] m_forwardCoefficients;	// forward and reverse coefficients of IIR filter
        private double[] m_reverseCoefficients;
        private double[] m_initialXConditions; // initial x & y conditions
        private double[] m_initialYConditions;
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
        public IirDirectFilter( double[] reverseCoefficients, 
            double[] forwardCoefficients	)
            : this(reverseCoefficients, forwardCoefficients, null, null)
        { }
        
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
        public IirDirectFilter( double[] reverseCoefficients, 
            double[] forwardCoefficients,
            double[] initialYConditions,
            double[] initialXConditions	)
        {
            // This line is present in all constructors to ensure LabVIEW Analysis Library development license is present or valid.
            AnalysisLicenser analysisLicenser = new AnalysisLicenser();

            // Both coefficient arrays are checked before any field is touched.
            if (reverseCoefficients == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("reverseCoefficients");
            }
            if (forwardCoefficients == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("forwardCoefficients");	
            }
            // Each condition array may be one shorter than its coefficient array. With 3 forward
            // coefficients, x-conditions of length 2 or more are accepted.
            if (initialXConditions != null && initialXConditions.Length < forwardCoefficients.Length - 1)
            {
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            }
            if (initialYConditions != null && initialYConditions.Length < reverseCoefficients.Length - 1)
            {
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            }
            // The two sizes are tracked separately, because the feedback and feedforward sections
            // may have different lengths.
            m_forwardConditionSize = forwardCoefficients.Length;
            m_reverseConditionSize = reverseCoefficients.Length;

            m_reverseCoefficients = reverseCoefficients;
            m_forwardCoefficients = forwardCoefficients;
            // The stored initial conditions are copies, separate from the caller's arrays and
            // from the live state.
            m_initialXConditions = initialXConditions == null ? null : (double[])initialXConditions.Clone();
            m_initialYConditions = initialYConditions == null ? null : (double[])initialYConditions.Clone();

			// need initial conditions to be sized appropriately because allocating
			// should not be needed by code library call
			m_xConditionData = m_initialXConditions == null ? null : (double[])m_initialXConditions.Clone();
            // A missing x-condition array gets a zeroed array of the forward length.
            if (m_xConditionData == null)
            {
                // allocate array of length equal to number of forward coefficients
                m_xConditionData = new double[m_forwardConditionSize];
            }
            // Y-conditions are handled independently of x-conditions. Either one may be supplied
            // without the other.
            m_yConditionData = m_initialYConditions == null ? null : (double[])m_initialYConditions.Clone();
            if (m_yConditionData == null)
            {
                // allocate array of length equal to number of reverse coefficients
                m_yConditionData = new double[m_reverseConditionSize];
            }
        }

        /// <summary>
        /// Gets the current filter Y-conditions (feed-forward) and X-conditions (feed-back) 
        /// within the IIR filter.
        /// </summary>
        /// <param name='finalYConditions'>Final Y-Condition values.</param>
        /// <param name='finalXConditions'>Final X-Condition values.</param>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/getcurrent/*'/>
        public void GetFilterConditions( out double[] finalYConditions, 
            out double[] finalXConditions )
        {
            // These are the live state arrays, not copies. Writing into them changes what the next
            // FilterData call starts from.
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
            // Passes the stored fields themselves. Initialize tests these arguments for null and
            // then assigns the same fields.
            Initialize(m_initialYConditions, m_initialXConditions);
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
            // Sizes are updated before Initialize, which allocates the zeroed arrays from them.
            m_forwardConditionSize = forwardCoefficients.Length;
            m_reverseConditionSize = reverseCoefficients.Length;
            // Clearing both stored conditions makes Initialize allocate zeroed arrays, and later
            // parameterless Resets also start from zero.
            m_initialXConditions = null;
            m_initialYConditions = null;
            Initialize(m_initialYConditions, m_initialXConditions);
            m_reverseCoefficients = reverseCoefficients;
            m_forwardCoefficients = forwardCoefficients;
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
        /// <param name='initialYConditions'>initial y conditions</param>
        /// <param name='initialXConditions'>initial x conditions</param>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/fwdcoef/*'/>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/revcoef/*'/>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/initycond/*'/>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/initxcond/*'/>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/reset/*'/>
        public void Reset(	double[] reverseCoefficients, 
            double[] forwardCoefficients,
            double[] initialYConditions,
            double[] initialXConditions	)
        {
            if (reverseCoefficients == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("reverseCoefficients");
            }
            if (forwardCoefficients == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("forwardCoefficients");
            }
            // Validation happens before any assignment, so a rejected call leaves the old filter
            // unchanged.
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
            // The fields must hold the new conditions before Initialize is called. Initialize
            // reads the fields, not its parameters, when the parameters are non-null.
            m_initialXConditions = initialXConditions;
            m_initialYConditions = initialYConditions;
            Initialize(initialYConditions, initialXConditions);
            m_reverseCoefficients = reverseCoefficients;
            m_forwardCoefficients = forwardCoefficients;
        }

        /// <summary>
        /// Calculates the filtered (output) values from the input data using 
        /// the reverse and forward coefficients and x and y-conditions in the filter. 
        /// The values for each of the filter x conditions will be the equal to the last 
        /// previous inputData value in the previous call to FilterData. For the first call 
        /// to FilterData, x-condition values are either initial conditions or zero. Likewise, 
        /// the values for each of the filter y conditions will be the equal to the last 
        /// previous resulting (return) value in the previous call to FilterData. For the 
        /// first call to FilterData, y conditions values are either initial conditions or zero.
        /// </summary>
        /// <param name='inputData'>Input data array.</param>
        /// <include file='AnalysisDocs.xml' path='docs/filter/filter_obj/inpdata/*'/>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter/*'/>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/remarks/*'/>
        /// <include file='AnalysisDocs.xml' path='docs/filter_obj/filter_obj/example/*'/>
        public double[] FilterData(double[] inputData)
        {
            // Null input throws. Empty input gives an empty output.
            if (inputData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputData");
            }

            // The output length always equals the input length.
            double[] outputData = new double[inputData.Length];
            // The y-state and x-state arrays are passed with their respective sizes. They carry
            // state across successive calls. Native errors surface as exceptions from
            // ValidateAnalysisResult.
            AnalysisResultCheck.ValidateAnalysisResult (
                NianlysNative.AALFunc92(
                inputData, (IntPtr) inputData.Length, m_reverseCoefficients, m_yConditionData, m_reverseConditionSize,
                m_forwardCoefficients, m_xConditionData, m_forwardConditionSize, outputData)
                );
            return outputData;
        }

        /// <summary>
        /// Initialize the filter with the specified initial conditions.
        /// </summary>
        private void Initialize(double[] initialYConditions, double[] initialXConditions)
        {
            // The parameters only decide between allocating and copying. The arrays copied are the
            // m_initial fields, so callers must keep the fields and arguments consistent.
            if (initialXConditions == null)
            {
                m_xConditionData = new double[m_forwardConditionSize];
            }
            else
            {
                // The live state becomes a copy of the stored initial array.
                m_xConditionData = (double[])m_initialXConditions.Clone();
            }
            if (initialYConditions == null)
            {
                m_yConditionData = new double[m_reverseConditionSize];
            }
            else
            {
                m_yConditionData = (double[])m_initialYConditions.Clone();
            }
        }
    }
}
