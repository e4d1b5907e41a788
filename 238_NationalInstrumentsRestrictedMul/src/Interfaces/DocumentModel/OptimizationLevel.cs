// Do not change the order of these enumerations.  They are in increasing order and are consumed as an int that must stay in sync with the rest of the framework.
namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel
{
    /// <summary>
    /// Specify an optimization level in the global scope.
    /// </summary>
    public enum OptimizationLevel
    {
        /// <summary>
        /// No optimizations are enabled.
        /// </summary>
        NoPipelineStages,

        /// <summary>
        /// One pipeline stage is added within a harness.
        /// </summary>
        OnePipelineStage,

        /// <summary>
        /// Two pipeline stages are added within a harness.
        /// </summary>
        TwoPipelineStages,

        /// <summary>
        /// Three pipeline stages are added within a harness.
        /// </summary>
        ThreePipelineStages,
    }
}
