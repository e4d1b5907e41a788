using System.Drawing;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Helps building flat sequences.
    /// </summary>
    public interface IFlatSequenceHelper
    {
        /// <summary>
        /// Creates a flat sequence with the specified bounds.
        /// </summary>
        void CreateFlatSequence(Rectangle originalBounds);

        /// <summary>
        /// Leaves the current flat sequence.
        /// </summary>
        void PopOutOfFlatSequence();

        /// <summary>
        /// Moves to the next diagram.
        /// </summary>
        void AdvanceDiagram();

        /// <summary>
        /// Moves to the first diagram.
        /// </summary>
        void SwitchToFirstDiagram();

        /// <summary>
        /// Moves to the last diagram.
        /// </summary>
        void SwitchToLastDiagram();

        /// <summary>
        /// Maps the specified classic terminal to the specified next-gen terminal.
        /// </summary>
        void CreateTerminalMapping(Heap.Terminal currentGenTerminal, NationalInstruments.SourceModel.WireableTerminal nextGenTerminal);

        /// <summary>
        /// Gets the placement bounds for the specified diagram.
        /// </summary>
        Rectangle GetPlacementBoundsForDiagram(Rectangle currentBounds, NationalInstruments.SourceModel.Diagram diagram);
    }
}
