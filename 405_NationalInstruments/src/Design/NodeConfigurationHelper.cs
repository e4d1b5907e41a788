using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (declared in no part; 309's create-constants command and 351's and 381's test panel preview wire the
    // constants they create through it; 238's multirate diagram view models load their icons through it).

    /// <summary>Wires and places the nodes made for a node's terminals (its constants).</summary>
    public static class NodeConfigurationHelper
    {
        /// <summary>The room left of a node's input terminals that a constant and its wire take.</summary>
        private const double ConstantRoom = 50;

        /// <summary>Gets the nine-grid image at a pack path, drawn for a view model.</summary>
        /// <param name="imagePath">The image's pack path.</param>
        /// <param name="viewModel">The view model the image is drawn for.</param>
        /// <returns>The image data.</returns>
        public static NineGridData GetImageData(string imagePath, IViewModel viewModel)
        {
            return new ViewModelImageData(viewModel) { VectorSource = NineGridParsing.LoadVectorImage(new System.Uri(imagePath, System.UriKind.RelativeOrAbsolute)) };
        }

        /// <summary>
        /// Moves the view model's node right, in one transaction, when its left edge is nearer the diagram's left edge than
        /// the room a constant takes, so the constants placed left of its inputs stay inside the diagram.
        /// </summary>
        /// <param name="viewModel">The view model of the node.</param>
        public static void MoveNodeUIPositionIfTooCloseToEdge(TerminalOwnerViewModel viewModel)
        {
            var node = viewModel?.Model as Node;
            if (node == null || node.Bounds.Left >= ConstantRoom)
            {
                return;
            }
            var bounds = node.Bounds;
            using (var transaction = node.TransactionManager.BeginTransaction("Move node from the edge", TransactionPurpose.NonUser))
            {
                node.Bounds = new SMRect(ConstantRoom, bounds.Top, bounds.Width, bounds.Height);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Wires each pair's node to its terminal and places the node beside the terminal with the two hotspots level
        /// (<see cref="DiagramHelpers.WireBetweenAndAlign"/>): on the side given, or, with none, left of an input
        /// terminal and right of an output terminal. The node is wired through its first terminal of the other
        /// direction; a node with none is left as it is. Runs in the caller's transaction.
        /// </summary>
        /// <param name="diagram">The diagram of the nodes.</param>
        /// <param name="pairs">The nodes and the terminals they are for.</param>
        /// <param name="location">The side of the terminals the nodes go on, or none.</param>
        public static void WireAndAlignNodes(Diagram diagram, IEnumerable<NodeTerminalToWirePair> pairs, RelativeLocation location = RelativeLocation.None)
        {
            foreach (var pair in pairs ?? Enumerable.Empty<NodeTerminalToWirePair>())
            {
                var terminal = pair.Terminal;
                var nodeTerminal = pair.Node?.Terminals.OfType<WireableTerminal>().FirstOrDefault(t => t.Direction != terminal.Direction);
                if (terminal == null || nodeTerminal == null)
                {
                    continue;
                }
                var side = location != RelativeLocation.None
                    ? location
                    : terminal.Direction == Direction.Output ? RelativeLocation.Right : RelativeLocation.Left;
                DiagramHelpers.WireBetweenAndAlign(diagram, terminal, nodeTerminal, side);
            }
        }
    }
}
