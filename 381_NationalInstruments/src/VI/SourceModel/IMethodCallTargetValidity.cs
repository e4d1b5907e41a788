using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents method calls which can be valid on a particular target.
    /// </summary>
    
    public interface IMethodCallTargetValidity
    {
        /// <summary>
        /// Tells if the method call is valid in this target. The method takes into account whether the method is been 
        /// deployed or not, by checking the deployment state of its target.
        /// </summary>
        bool IsValidOnThisTarget
        {
            // Read-only; the answer depends on the deployment state of the target, so it can
            // change without the call itself changing.
            get;
        }
    }
}
