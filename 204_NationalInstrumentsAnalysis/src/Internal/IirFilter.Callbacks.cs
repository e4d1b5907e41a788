using System.Security;
using System.Security.Permissions;
using NationalInstruments.Restricted;

using NationalInstruments.Analysis.Internal;
using NationalInstruments.Analysis.Math;

namespace NationalInstruments.Analysis.Internal
{
    /// <summary>
    /// Internal class that wraps a user model function callback so that it can be
    /// evaluated by optimization routines.
    /// </summary>
    internal sealed class ModelFunctionEvaluator
    {
        private ModelFunctionCallback m_userCallback;

        internal ModelFunctionEvaluator()
        {
            // The licenser is constructed only for its side effect; the instance itself is not
            // used afterwards.
            AnalysisLicenser licenser = new AnalysisLicenser();
            
        }

        /// <summary>
        /// Creates an evaluator for the given user callback.
        /// </summary>
        /// <param name="userCallback">The model function to evaluate.</param>
        internal ModelFunctionEvaluator(ModelFunctionCallback userCallback)
        {
            // Creating the licenser first means a licensing failure stops construction before the
            // callback is stored.
            AnalysisLicenser licenser = new AnalysisLicenser();
            
            m_userCallback = userCallback;
        }
        
        /// <summary>
        /// Internal callback which takes a user callback and returns a value to
        /// be manipulated by optimization routines.
        /// </summary>
        /// <param name="dependentVariable">The value of the function to fit.</param>
        /// <param name="parameters">Parameters passed to the user callback.</param>
        /// <param name="numberOfParameters">An unused value.</param>
        /// <returns>The value returned by the user callback.</returns>
        internal double Evaluate(double dependentVariable, double[] parameters, int numberOfParameters)
        {
            // numberOfParameters is ignored. If the parameterless constructor was used,
            // m_userCallback is null and this call throws NullReferenceException.
            double returnValue = m_userCallback(dependentVariable, parameters);

            return returnValue;
        }
    }
}
