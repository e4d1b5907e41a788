using NationalInstruments.CommonModel;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Interface for poser structures (In-Place, Event).
    /// </summary>
    public interface IPoser
    {
        /// <summary>Gets the parent structure.</summary>
        Structure ParentStructure { get; }

        /// <summary>Gets the outer terminal at the given index</summary>
        /// <param name="terminalIndex">The index of the outer terminal</param>
        /// <returns>The terminal object</returns>
        Terminal GetOuterTerminal(int terminalIndex);

        /// <summary>Gets the inner terminal at the given diagram/terminal index</summary>
        /// <param name="diagramIndex">The index of the diagram</param>
        /// <param name="terminalIndex">The index of the inner terminal</param>
        /// <returns>The terminal object</returns>
        Terminal GetInnerTerminal(int diagramIndex, int terminalIndex);

        /// <summary>Gets the number of inner terminals for each diagram</summary>
        /// <returns>The number of inner terminals per diagram</returns>
        int InnerTerminalsPerDiagramCount { get; }
    }
}
