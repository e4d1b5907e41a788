using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    // Written new: the merge that wires the merged wires' ends again to contents that were not copied (351's stacked
    // structures duplicate a frame so, with its wires to the structure's tunnels).
    public partial class MergeScriptResolver
    {
        /// <summary>
        /// Merges the script's elements into a target (<see cref="Merge(Element)"/>), then wires each merged wire end that was
        /// wired, when copied, to a content the context names (<see cref="ConnectablesWireDescriptionContext.GetTerminalIdentifierFixupsForMerge"/>)
        /// to that content's terminal facing the diagram the context gives.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="context">The wire description, or null.</param>
        /// <returns>What the target added, or null when it takes no merge.</returns>
        public MergeResult Merge(Element target, ConnectablesWireDescriptionContext context)
        {
            var result = Merge(target);
            var fixups = context?.GetTerminalIdentifierFixupsForMerge();
            if (fixups == null || fixups.Count == 0 || target == null)
            {
                return result;
            }
            // The contents the context names stand beside the target: a frame's border nodes are its structure's.
            var scope = target.Owner ?? target;
            var contents = scope.GetSelfAndDescendantsBreadthFirst(element => true).OfType<Content>().ToList();
            foreach (var connection in ElementSelection.GetConnectedContent(Script))
            {
                string diagramId;
                ContentId newWireId;
                if (!fixups.TryGetValue(connection.ContentId, out diagramId) || !OldToNewIds.TryGetValue(connection.WireId, out newWireId))
                {
                    continue;
                }
                var wire = contents.OfType<Wire>().FirstOrDefault(w => w.Identifier == newWireId);
                var borderNode = contents.OfType<BorderNode>().FirstOrDefault(b => b.Identifier == connection.ContentId);
                var diagram = contents.OfType<Diagram>().FirstOrDefault(d => d.Identifier.IdToString() == diagramId);
                var end = wire?.Terminals.ElementAtOrDefault(connection.WireEndIndex);
                var terminal = diagram == null ? null : borderNode?.GetTerminalInDiagram(diagram);
                if (end != null && terminal != null)
                {
                    end.ConnectedTerminal = terminal;
                }
            }
            return result;
        }
    }
}
