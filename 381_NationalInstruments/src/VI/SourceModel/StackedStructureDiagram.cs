using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.Linking;
using System.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// The model representation of a Stacked Structure Diagram.
    /// </summary>
    public abstract class StackedStructureDiagram : NestedDiagram
    {
        /// <summary>
        /// Gets the parent structure that owns this diagram.
        /// </summary>
        public StackedStructure Structure
        {
            get { return base.Structure as StackedStructure; }
        }

        /// <summary>
        /// Gets a value indicating whether this frame is selected.
        /// </summary>
        public bool IsSelected
        {
            get { return (Structure.SelectedDiagram == this); }
        }
    }

    /// <summary>
    /// Overriding wire duplication to assist with merge conflict resolution
    /// </summary>
    public sealed class StackedStructureDiagramDuplicationWireDescriptionContent : ConnectablesWireDescriptionContext
    {
        private readonly Dictionary<ContentId, string> _terminalIdOverrides;

        /// <summary>
        /// Initializes the new instance of the StackedStructureDiagramDuplicationWireDescriptionContent class
        /// </summary>
        /// <param name="originalDiagram">The original diagram</param>
        /// <param name="duplicatedDiagram">The duplicated diagram</param>
        public StackedStructureDiagramDuplicationWireDescriptionContent(StackedStructureDiagram originalDiagram, StackedStructureDiagram duplicatedDiagram)
        {
            // Collects only the border nodes that touch wires on the original frame; a border node
            // with several wires is collected once per wire.
            var terminals = new List<BorderNode>();
            foreach (var wire in originalDiagram.Components.OfType<Wire>())
            {
                terminals.AddRange(wire.ConnectedWireables.OfType<BorderNode>());
            }

            if (!terminals.Any())
            {
                // With no wired border nodes the dictionary is left null, and
                // GetTerminalIdentifierFixupsForMerge returns null.
                return;
            }

            _terminalIdOverrides = new Dictionary<ContentId, string>();
            var staticDiagramTerminal = duplicatedDiagram.Identifier.IdToString();

            foreach (var terminal in terminals)
            {
                // Only border nodes owned by the same structure as the frame are remapped; each
                // one points to the duplicated frame's identifier.
                if (terminal.Owner == originalDiagram.Owner)
                {
                    // The indexer accepts a repeated key, which can happen when one border
                    // node is wired by more than one wire.
                    _terminalIdOverrides[terminal.Identifier] = staticDiagramTerminal;
                }
            }
        }

        /// <summary>
        /// Get a dictionary of terminal ID fixups
        /// </summary>
        /// <returns>The dictionary of ID fix ups</returns>
        public override Dictionary<ContentId, string> GetTerminalIdentifierFixupsForMerge()
        {
            return _terminalIdOverrides;
        }
    }
}
