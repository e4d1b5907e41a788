namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir
{
    /// <summary>
    /// Nodes specific analysis overrides
    /// </summary>
    public interface IAnalysisOverrides
    {
        /// <summary>
        /// Indicate the node should not be clumped i.e. treated like an actor and scheduled.
        /// </summary>
        /// <param name="implementationMode">Implementation mode being analyzed.</param>
        /// <returns>True when node should not be clumped, otherwise false.</returns>
        bool IsNotClumpable(Analysis.ImplementationMode implementationMode);
    }
}
