using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Simple interface that allows a static interface method to work on all nodes that
    /// represent IMethodCallTargetValidity.
    /// </summary>
    public interface IMethodCallTargetValidity
    {
        /// <summary>
        /// Returns true if this node is valid on the configuration and machine being 
        /// executed on, otherwise false
        /// </summary>
        bool IsValidOnThisTarget { get; }
    }
}
