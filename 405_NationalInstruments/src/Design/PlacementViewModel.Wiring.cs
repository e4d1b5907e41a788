using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

// Written new (declared in no part; 309's context palette, 238's and 381's diagram controls and 351's loop condition make
// an element for a terminal through them): the placement tool merges what is made for a terminal into the terminal's
// diagram, places the new node and wires it to the terminal, in one user transaction.
namespace NationalInstruments.Design
{
    /// <summary>How elements are made for a terminal: the merge script being built (null when the merge needs none) and the
    /// merge that puts the elements on the terminal's diagram and returns them.</summary>
    public class CreateMergeScriptAndMergeResult
    {
        /// <summary>Initializes a new instance of the <see cref="CreateMergeScriptAndMergeResult"/> class.</summary>
        /// <param name="createMergeScript">Builds the merge script, or null.</param>
        /// <param name="merge">Merges the built script (null without one) and returns the elements made.</param>
        public CreateMergeScriptAndMergeResult(Task<MergeScriptBuildResult> createMergeScript, Func<MergeScriptBuildResult, IEnumerable<Element>> merge)
        {
            CreateMergeScript = createMergeScript;
            Merge = merge;
        }

        /// <summary>Gets the task that builds the merge script, or null.</summary>
        public Task<MergeScriptBuildResult> CreateMergeScript { get; }

        /// <summary>Gets the merge of the built script.</summary>
        public Func<MergeScriptBuildResult, IEnumerable<Element>> Merge { get; }
    }

    public partial class PlacementViewModel
    {
        /// <summary>Gets the composition host of the designer the tool is in.</summary>
        public ICompositionHost Host => Designer?.EditControl?.Host ?? Designer?.Definition?.Host;

        /// <summary>Makes elements for a terminal, places the first new node and wires it to the terminal through its first
        /// terminal of the other direction (<see cref="PlaceAndWireAsync(CreateMergeScriptAndMergeResult, WireableTerminal, Func{Node, ValriTor, Direction, Terminal}, bool, UIPosition?)"/>).</summary>
        /// <param name="createMergeScriptAndMerge">How the elements are made.</param>
        /// <param name="terminal">The terminal.</param>
        /// <param name="placeImmediately">Whether the node goes at <paramref name="position"/> (when given).</param>
        /// <param name="position">Where the user dropped it, or null.</param>
        /// <returns>A task that completes once the node is placed and wired.</returns>
        public Task PlaceAndWireAsync(CreateMergeScriptAndMergeResult createMergeScriptAndMerge, WireableTerminal terminal, bool placeImmediately, UIPosition? position = null)
        {
            return PlaceAndWireAsync(createMergeScriptAndMerge, terminal, null, placeImmediately, position);
        }

        /// <summary>
        /// Makes elements for a terminal (awaits the merge script, then merges it in one user transaction), places the first
        /// new node and wires it to the terminal: through the terminal <paramref name="findTerminal"/> gives for the
        /// terminal's type and the other direction, else the node's first terminal of the other direction. The node goes
        /// at <paramref name="position"/> when it is to be placed there at once, else beside the terminal with the two
        /// hotspots level (left of an input, right of an output). The placed elements are told they were placed.
        /// </summary>
        /// <param name="createMergeScriptAndMerge">How the elements are made.</param>
        /// <param name="terminal">The terminal.</param>
        /// <param name="findTerminal">Finds the node's terminal to wire, or null.</param>
        /// <param name="placeImmediately">Whether the node goes at <paramref name="position"/> (when given).</param>
        /// <param name="position">Where the user dropped it, or null.</param>
        /// <returns>A task that completes once the node is placed and wired.</returns>
        public async Task PlaceAndWireAsync(CreateMergeScriptAndMergeResult createMergeScriptAndMerge, WireableTerminal terminal, Func<Node, ValriTor, Direction, Terminal> findTerminal, bool placeImmediately, UIPosition? position = null)
        {
            var script = createMergeScriptAndMerge?.CreateMergeScript == null ? null : await createMergeScriptAndMerge.CreateMergeScript.ConfigureAwait(true);
            var transactionManager = terminal?.TransactionManager ?? Designer?.TransactionManager;
            if (createMergeScriptAndMerge?.Merge == null || transactionManager == null)
            {
                return;
            }
            List<Element> placed;
            using (var transaction = transactionManager.BeginTransaction("Place", TransactionPurpose.User))
            {
                transaction.AddTag(new PaletteDropTag());
                placed = (createMergeScriptAndMerge.Merge(script) ?? Enumerable.Empty<Element>()).Where(element => element != null).ToList();
                var node = placed.OfType<Node>().FirstOrDefault();
                var diagram = terminal?.Diagram;
                if (node != null && diagram != null)
                {
                    var otherDirection = Terminal.GetOppositeDirection(terminal.Direction);
                    var nodeTerminal = findTerminal?.Invoke(node, terminal.DataType, otherDirection) as WireableTerminal
                        ?? node.Terminals.OfType<WireableTerminal>().FirstOrDefault(t => t.Direction == otherDirection);
                    if (placeImmediately && position.HasValue && Designer != null)
                    {
                        var point = PlaceElementHelpers.GetDesignerPoint(Designer, position.Value);
                        var bounds = node.Bounds;
                        node.Bounds = new SMRect(point.X, point.Y, bounds.Width, bounds.Height);
                        if (nodeTerminal != null && nodeTerminal.GetOppositeTerminal() != terminal)
                        {
                            var source = terminal.Direction == Direction.Output ? terminal : nodeTerminal;
                            diagram.WireBetween(source, ReferenceEquals(source, terminal) ? nodeTerminal : terminal);
                        }
                    }
                    else if (nodeTerminal != null)
                    {
                        DiagramHelpers.WireBetweenAndAlign(diagram, terminal, nodeTerminal, terminal.Direction == Direction.Output ? RelativeLocation.Right : RelativeLocation.Left);
                    }
                }
                transaction.Commit();
            }
            if (Designer != null)
            {
                FirePlacementRelease(Designer, placed.Count == 0 ? PlacementStatus.Cancelled : PlacementStatus.Placed, placed, false);
            }
        }
    }
}
