/*
 * Implements the flat sequence helper with no structure at all. Frame creation and navigation do
 * nothing, each terminal maps straight from the classic terminal to the new one, and placement
 * bounds come back unchanged. Callers can therefore follow the same sequence of calls whether or
 * not a flat sequence is needed.
 */
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.SourceModel;
using System.Drawing;
using Terminal = NationalInstruments.Conversion.Classic.Heap.Terminal;
using Diagram = NationalInstruments.SourceModel.Diagram;
namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// None <see cref="IFlatSequenceHelper"/> implementation.
    /// </summary>
    public class NoFlatSequenceHelper : IFlatSequenceHelper
    {
        private readonly BasicObjectConversionContext _context;

        internal NoFlatSequenceHelper(BasicObjectConversionContext context)
        {
            _context = context;
        }

        /// <inheritdoc />
        public void CreateFlatSequence(Rectangle originalBounds)
        {
        }

        /// <inheritdoc />
        public void PopOutOfFlatSequence()
        {
        }

        /// <inheritdoc />
        public void AdvanceDiagram()
        {
        }

        /// <inheritdoc />
        public void SwitchToFirstDiagram()
        {
        }

        /// <inheritdoc />
        public void SwitchToLastDiagram()
        {
        }

        /// <inheritdoc />
        public void CreateTerminalMapping(Terminal currentGenTerminal, WireableTerminal nextGenTerminal)
        {
            // With a null new terminal nothing is recorded, and no tunnel exists to fall back on.
            if (nextGenTerminal != null)
            {
                _context.TerminalMapping.CreateTerminalMapping(currentGenTerminal, nextGenTerminal);
            }
        }

        /// <inheritdoc />
        public Rectangle GetPlacementBoundsForDiagram(Rectangle currentBounds, Diagram diagram)
        {
            // The bounds pass through as given; the diagram's existing nodes are not examined.
            return currentBounds;
        }
    }
}
