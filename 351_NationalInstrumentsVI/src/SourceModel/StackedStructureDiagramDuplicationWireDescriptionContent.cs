using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Describes an external wiring context pertaining to Stacked Structure diagram duplication (e.g. Case Structures and Structure Sequences).
    /// </summary>
    /// <remarks>
    /// We use this class because of a subtle issue that happens when a Case Structure's diagram is duplicated. That Diagram (by our API)
    /// is copied into a child of the Structure. Wires that are connected to Structure Border Nodes obey a persistence rule. When duplicated,
    /// they are "re-paired" with the duplicated border node <em>only</em> if the border node is in a parent of the duplicated diagram.
    /// In our case, the border node is a child of the Structure and isn't in consideration, which sets them up to be orphans. Using
    /// this class, we effectively "re-parent" the border node into the Structure at human persistence, and associate the wires with those
    /// nodes.
    /// </remarks>
    public sealed class StackedStructureDiagramDuplicationWireDescriptionContent : ConnectablesWireDescriptionContext
    {
        /// <summary>
        /// Stays null when the original diagram has no wires touching border nodes; callers must
        /// handle a null fixup map.
        /// </summary>
        private readonly Dictionary<ContentId, string> _terminalIdOverrides;

        /// <summary>
        /// Creates a new instance of <see cref="StackedStructureDiagramDuplicationWireDescriptionContent"/>
        /// </summary>
        /// <param name="originalDiagram">The orignal diagram being duplicated.</param>
        /// <param name="duplicatedDiagram">The duplicated diagram.</param>
        public StackedStructureDiagramDuplicationWireDescriptionContent(StackedStructureDiagram originalDiagram, StackedStructureDiagram duplicatedDiagram)
        {
            // Gather up all the ID's of any pertinent terminals that need to be re-parented because we want to override which diagram the
            // border nodes are in.
            var terminals = new List<BorderNode>();

            // Collects border nodes on either end of every wire in the original diagram; a node
            // touched by several wires appears more than once.
            foreach (var wire in originalDiagram.Components.OfType<Wire>())
            {
                terminals.AddRange(wire.ConnectedWireables.OfType<BorderNode>());
            }

            if (!terminals.Any())
            {
                // Nothing to do, wires don't connect to border nodes
                return;
            }
            
            // Every override points at the duplicated diagram's identifier, so the merge re-pairs
            // those wires there.
            _terminalIdOverrides = new Dictionary<ContentId, string>();
            var overrideDiagram = duplicatedDiagram.Identifier.IdToString();
            foreach (var terminal in terminals)
            {
                // We're only trying to override things whose parent is the diagram's parent (i.e. the Structure).
                // If the terminal is owned by the diagram, then we're OK and we don't need to do anything.
                if (terminal.Owner == originalDiagram.Owner)
                {
                    // The indexer accepts a repeated key; a border node shared by two wires
                    // reaches here twice if it passes the owner test.
                    _terminalIdOverrides[terminal.Identifier] = overrideDiagram;
                }
            }
        }

        /// <inheritdoc cref="MergeWireDescriptionContext.GetTerminalIdentifierFixupsForMerge"/>
        public override Dictionary<ContentId,string> GetTerminalIdentifierFixupsForMerge()
        {
            // May return null; see the constructor.
            return _terminalIdOverrides;
        }
    }
}
