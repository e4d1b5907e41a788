using System;
using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    /// <summary>
    /// Applies an FIR filter with the direct form I structure to data.
    /// </summary>
    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
    public class FirDirectFilter : IFilter
    {
        // internal filter conditions for this instance
        double[] m_filterConditions;
        //remembers the FIR coefficients
        double[] m_forwardCoefficients;
        // remembers the initial filter conditions
        double[] m_initialFilterConditions;
        // remembers the amount of forward coefficients
        int m_numberOfCoefficients;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="forwardCoefficients">Forward coefficients specified in an array.  They are in the order b0,b1,b2,...,bN.</param>
        public FirDirectFilter(double[] forwardCoefficients)
            : this(forwardCoefficients, null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="forwardCoefficients">Forward coefficients specified in an array.  They are in the order b0,b1,b2,...,bN.</param>
        /// <param name="initialXConditions">The input is prepended with a series for N+1 elements that consist of your initial X conditions.  
        /// You can specify these N - 1 initial X conditions. If null, they will be set to zero.  This value is specifically for 
        /// the case where the input may have been split into chunks at an earlier time and you do not wish for there to be a discontinuity 
        /// in the output.   In that case, you can call GetCurrentFilterConditions() to get the appropriate initial sequence.</param>
        /// <exception cref = "AnalysisDspException">Thrown when one or more errors occurred within Analysis.Dsp.</exception>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public FirDirectFilter(double[] forwardCoefficients, double[] initialXConditions)
        {
            new AnalysisLicenser();
            // For N coefficients at least N - 1 initial conditions are needed; for example 5
            // coefficients need 4 or more values, and a longer array is accepted.
            if (forwardCoefficients == null)
                throw ExceptionBuilderBase.ArgumentNull("forwardCoefficients");
            
            // Number of X conditions must be number of coefficients - 1)
            if ((initialXConditions != null) && (initialXConditions.Length < forwardCoefficients.Length - 1))
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);

            m_numberOfCoefficients = forwardCoefficients.Length;
            this.m_forwardCoefficients = forwardCoefficients;
            if (initialXConditions != null)
            {
                // A private copy is kept so Reset() can restore the starting conditions even after
                // filtering has changed the live state.
                this.m_initialFilterConditions = new double[initialXConditions.Length];
                initialXConditions.CopyTo(this.m_initialFilterConditions, 0);
            }
            // The live state is a copy of the caller's array, so filtering leaves that array intact.
            this.m_filterConditions = initialXConditions == null ? null : (double[])initialXConditions.Clone();
            if (this.m_filterConditions == null) this.m_filterConditions = new double[m_numberOfCoefficients];
        }

        /// <summary>
        /// Returns the current filter conditions.
        /// </summary>
        /// <returns>The current filter conditions</returns>
        public double[] GetCurrentFilterConditions()
        {
            // Returns a copy, so the caller can pass it to a new filter as initial conditions
            // without sharing state with this one.
            double[] ret = null;
            if (m_filterConditions != null)
            {
                ret = new double[m_filterConditions.Length];
                m_filterConditions.CopyTo(ret, 0);
            }
            return ret;
        }

        /// <summary>
        /// Resets the Filter to its initial filter conditions.
        /// </summary>
        public void Reset()
        {
            // Restores the conditions saved at construction, or zeros if none were given. A copy of
            // the saved array becomes the live state, so filtering after this Reset leaves it intact.
            ResetWithXConditions(this.m_initialFilterConditions == null ? null : (double[])this.m_initialFilterConditions.Clone());
        }

        /// <summary>
        /// Resets the Filter with new coefficients and zeroed filter conditions.
        /// </summary>
        public void Reset(double[] forwardCoefficients)
        {
            if (forwardCoefficients == null)
                throw ExceptionBuilderBase.ArgumentNull("forwardCoefficients");

            // The length is updated before the reset so the zeroed state is sized for the new
            // coefficients.
            m_numberOfCoefficients = forwardCoefficients.Length;
            // set these filter conditions to null since the filter coefficients are different then before
            this.m_initialFilterConditions = null;
            // reset 
            ResetWithXConditions(this.m_initialFilterConditions);
            // update!
            this.m_forwardCoefficients = forwardCoefficients;
        }

        /// <summary>
        /// Resets the internal filter conditions for this Filter
        /// </summary>
        public void Reset(double[] forwardCoefficients, double[] initialXConditions)
        {
            if (forwardCoefficients == null)
                throw ExceptionBuilderBase.ArgumentNull("forwardCoefficients");
            // Number of X conditions must be number of coefficients - 1)
            if ((initialXConditions != null) && (initialXConditions.Length < forwardCoefficients.Length - 1))
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);

            // Conditions that may be shorter than N - 1 were rejected above; a copy is saved for
            // later Reset() calls.
            this.m_numberOfCoefficients = forwardCoefficients.Length;
            if (initialXConditions == null)
                this.m_initialFilterConditions = null;
            else
            {
                this.m_initialFilterConditions = new double[initialXConditions.Length];
                initialXConditions.CopyTo(this.m_initialFilterConditions, 0);
            }

            // update! 
            ResetWithXConditions(initialXConditions == null ? null : (double[])initialXConditions.Clone());
            this.m_forwardCoefficients = forwardCoefficients;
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

            double[] output = new double[inputData.Length];
            // The native routine updates m_filterConditions in place, so the next call continues
            // the same signal without a discontinuity.
            AnalysisResultCheck.ValidateAnalysisResult(
                NianlysNative.AALFunc352(inputData, (IntPtr)inputData.Length, this.m_forwardCoefficients, m_filterConditions, m_numberOfCoefficients, output));
            return output;
        }

        // resets the filter conditions with the new set of x conditions
        private void ResetWithXConditions(double[] xConditions)
        {
            // Null means start from zeros, sized from the current coefficient count.
            if (xConditions == null)
                m_filterConditions = new double[m_numberOfCoefficients];
            else
                m_filterConditions = xConditions;
        }
    }
}
