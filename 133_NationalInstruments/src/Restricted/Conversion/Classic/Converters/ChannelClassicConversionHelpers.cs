/*
 * Replaces a node with a labeled one-frame flat sequence that occupies the node's old bounds, with
 * one tunnel per wired terminal. Terminals are sorted by estimated hotpoint, left to right and
 * then top to bottom. Inputs become left-edge tunnels and outputs become right-edge tunnels. Each
 * old terminal is mapped to its tunnel's outer terminal, and every output tunnel gets a
 * default-value constant inside the frame. The virtual instrument's transaction is closed around
 * each asynchronous type conversion and reopened afterwards, with commits after every structural
 * edit.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Node = NationalInstruments.Conversion.Classic.Heap.Node;
using Terminal = NationalInstruments.Conversion.Classic.Heap.Terminal;
using FlatSequence = NationalInstruments.VI.SourceModel.FlatSequence;
using FlatSequenceTunnel = NationalInstruments.VI.SourceModel.FlatSequenceTunnel;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    internal static class ChannelClassicConversionHelpers
    {
        /// <summary>
        /// Orders terminal/hotpoint pairs by X, breaking ties by Y. For hotpoints (10,5) and
        /// (10,20), X is equal, so the result is 5 - 20 = -15 and the first sorts before the
        /// second.
        /// </summary>
        private static int CompareTerminalTuples(Tuple<Terminal, Point> a, Tuple<Terminal, Point> b)
        {
            if (a.Item2.X == b.Item2.X)
            {
                return a.Item2.Y - b.Item2.Y;
            }
            return a.Item2.X - b.Item2.X;
        }



        /// <summary>
        /// Returns the new flat sequence, whose tunnels stand in for the old node's terminals
        /// through the context's terminal mapping.
        /// </summary>
        public static async Task<FlatSequence> ReplaceWithStructureAsync(Node oldNode, BasicObjectConversionContext context, string oldNodeName)
        {
            var newFlatSequence = context.VirtualInstrument.CreateNode<FlatSequence>();
            var diagram = new FlatSequenceDiagram();
            newFlatSequence.AddFrame(diagram);

            // The structure takes the old node's bounds so the diagram layout stays put, and the
            // label shows the old node's name.
            context.VirtualInstrument.AddStructure(newFlatSequence, oldNode.Bounds);
            newFlatSequence.CreateLabel();
            newFlatSequence.Label.Text = oldNodeName;
            newFlatSequence.Label.Visible = true;
            context.VirtualInstrument.CommitAndBeginNewTransaction();

            // Running Y offset for tunnels; it grows only when a tunnel is actually created, so
            // skipped terminals leave no gaps.
            var tunnel = 0;

            // Pairs each terminal with its hotpoint so the sort sees on-screen positions; tunnel
            // order then follows the old node's visual order.
            var sortedTerminals = oldNode.Terminals.Select(t => new Tuple<Terminal, Point>(t, t.EstimatedHotpoint)).ToList();
            sortedTerminals.Sort((a, b) => CompareTerminalTuples(a, b));

            //Left terminals are inputs (prior to wiring conversion), Right side terminals are outputs. At this point, we have a collection of terminals that are screen-based.
            foreach (var terminal in sortedTerminals.Select(t => t.Item1).Where(t => t.Direction == Direction.Input))
            {
                // The open transaction is committed before awaiting the type conversion and a new
                // one begun after it, so no transaction stays open across the await.
                context.VirtualInstrument.CommitTransaction();
                var typeConversionResult = await ClassicConversionHelpers.ConvertTypeAsync(context.ClassicConverter.ConversionEntry, terminal.Controller.Type);
                context.VirtualInstrument.BeginTransaction();
                var typedef = typeConversionResult.ConvertedType;

                // Terminals whose type fails to convert, converts to void, or has no owner signal
                // get neither a tunnel nor a mapping.
                if (typeConversionResult.Success && !typedef.IsVoid() && terminal.OwnerSignal != null)
                {
                    // Left-edge input tunnels land at Y = 10, 30, 50 and so on, one step per
                    // created tunnel.
                    var tunnelNode = ClassicConversionHelpers.CreateTunnel<FlatSequenceTunnel>(newFlatSequence, false, new Point(0, tunnel + 10));
                    context.TerminalMapping.CreateTerminalMapping(terminal, tunnelNode.OuterTerminal);
                    context.VirtualInstrument.CommitAndBeginNewTransaction();
                    tunnel += 20;
                }
            }

            // Output tunnels restart at the top; offset is the separate diagonal step for the
            // constants placed inside the frame.
            tunnel = 0;
            var offset = 20;

            foreach (var terminal in sortedTerminals.Select(t => t.Item1).Where(t => t.Direction == Direction.Output))
            {
                context.VirtualInstrument.CommitTransaction();
                var typeConversionResult = await ClassicConversionHelpers.ConvertTypeAsync(context.ClassicConverter.ConversionEntry, terminal.Controller.Type);
                context.VirtualInstrument.BeginTransaction();
                var typedef = typeConversionResult.ConvertedType;

                if (typeConversionResult.Success && !typedef.IsVoid() && terminal.OwnerSignal != null)
                {
                    // Output tunnels sit at the structure's right edge, with Y following the same
                    // 10, 30, 50 sequence as the inputs.
                    var tunnelNode = ClassicConversionHelpers.CreateTunnel<FlatSequenceTunnel>(newFlatSequence, true, new Point((int)newFlatSequence.Bounds.Right, tunnel + 10));
                    context.TerminalMapping.CreateTerminalMapping(terminal, tunnelNode.OuterTerminal);
                    context.VirtualInstrument.CommitAndBeginNewTransaction();

                    // Pushing the frame's diagram makes the constant land inside the sequence, not
                    // on the outer diagram; the pop restores the outer diagram.
                    context.VirtualInstrument.PushDiagram(diagram);
                    var defaultValue = ClassicConversionHelpers.CreateDefaultValue(ref typedef, context.ErrorLog);
                    var constantBounds = new Rectangle(0, 0, 100, 100);
                    // Constants are 100x100 rectangles shifted diagonally: the first output's
                    // constant starts at (20,20), the second at (40,40).
                    constantBounds.Offset(offset, offset);
                    // Feeds the tunnel's inner terminal a default value of the converted type so
                    // each output tunnel carries a value.
                    await ClassicConversionHelpers.CreateAndWireOrDockConstantToTerminalAsync(context, typedef, constantBounds, tunnelNode.InnerTerminals.First(), true, defaultValue);
                    offset += 20;
                    context.VirtualInstrument.PopDiagram();

                    context.VirtualInstrument.CommitAndBeginNewTransaction();
                    tunnel += 20;
                }
            }

            context.VirtualInstrument.CommitAndBeginNewTransaction();

            return newFlatSequence;
        }
    }
}
