/*
 * Converts a classic UDP close primitive into a DataComms node, using the same scheme as the TCP
 * close converter. If terminal 1 is wired, the node goes into a new single-frame flat sequence
 * whose tunnels carry the wired classic terminals; otherwise the node is added directly.
 * dataInIndex bounds which classic terminals get tunnels, and errorOutIndex picks the tunnel that
 * is also wired to terminal 1's tunnel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Threading.Tasks;
using System.Linq;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Node = NationalInstruments.SourceModel.Node;
using Primitive = NationalInstruments.Conversion.Classic.Heap.Primitive;
using FlatSequence = NationalInstruments.VI.SourceModel.FlatSequence;
using FlatSequenceTunnel = NationalInstruments.VI.SourceModel.FlatSequenceTunnel;
using Structure = NationalInstruments.SourceModel.Structure;

namespace NationalInstruments.Restricted.DataComms.VI.Conversion
{
    [Export(typeof(IBasicObjectConversionTransformer))]
    internal class UdpClosePrimitiveConverter : SingleTypeConversionTransformer<Primitive>
    {
        /// <summary>
        /// Lazily built lookup holding only the UdpClose node name.
        /// </summary>
        private static readonly Lazy<Dictionary<PrimitiveId, string>> _primitiveIdToNameMap = new Lazy<Dictionary<PrimitiveId, string>>(CreatePrimitiveIDToStringMap);

        protected override bool ShouldTransformOfT(Primitive obj) => obj.PrimitiveId == PrimitiveId.UdpClose;

        protected override Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            bool mapExists = _primitiveIdToNameMap.Value.TryGetValue(obj.PrimitiveId, out var primitiveName);
            Log.Assert(3593726467u, mapExists, $"Primitive {obj.PrimitiveId} says it is supported, but is not in mapping");
            var node = context.VirtualInstrument.CreateNode<Node>(primitiveName, "http://www.ni.com/LabVIEW.DataComms");

            // For UdpClose the loop visits terminals 0 to 3 and re-links terminal 3. The
            // TcpCloseConnection values give 0 to 4 and terminal 4, as in the TCP converter. With
            // both indexes left at 0, the loop runs no iterations.
            var dataInIndex = 0u;
            var errorOutIndex = 0u;
            if (obj.PrimitiveId == PrimitiveId.UdpClose)
            {
                dataInIndex = 4;
                errorOutIndex = 3;
            }
            else if (obj.PrimitiveId == PrimitiveId.TcpCloseConnection)
            {
                dataInIndex = 5;
                errorOutIndex = 4;
            }

            // The sequence is built only when terminal 1 has a signal. This also ensures
            // connectElement is set at i == 1, before i reaches errorOutIndex.
            if (obj.Terminals[1].OwnerSignal != null)
            {
                //Bounds of the instance on block diagram aren't updated, need to make our own
                var instanceBounds = new Rectangle(obj.Bounds.X, obj.Bounds.Y - 20, obj.Bounds.Width, obj.Bounds.Height);
                // The sequence takes the primitive's bounds raised by 20: bounds at (100, 80) give
                // a sequence at (100, 60) with the same size.
                var flatSequence = context.VirtualInstrument.CreateNode<FlatSequence>();
                var newFrame = new FlatSequenceDiagram();
                flatSequence.AddFrame(newFrame);
                //Add our wrapper inside of a flat sequence so we can reuse data and error lines from L2
                context.VirtualInstrument.AddStructure((Structure)flatSequence, instanceBounds, null);
                context.VirtualInstrument.CommitAndBeginNewTransaction();
                // Committing first lets PushDiagram open the new frame's diagram. The node is
                // added there at (20,20) at the instance size, then PopDiagram restores the outer
                // diagram.
                context.VirtualInstrument.PushDiagram(((Structure)flatSequence).NestedDiagrams.ElementAt(0));
                context.VirtualInstrument.AddNode(node, new Rectangle(20, 20, instanceBounds.Width, instanceBounds.Height), obj.Label);
                context.VirtualInstrument.CommitAndBeginNewTransaction();
                context.VirtualInstrument.PopDiagram();

                //Wire data and error to/from wrapper VI with a flat sequence so it looks like what the LV2 node looked like
                int inX = 60;
                // Y positions for the next tunnels, starting at 60. Input tunnels step up by 20
                // and output tunnels by 40.
                int outX = 60;

                WireableTerminal connectElement = null;
                for (int i = 0; i < dataInIndex; i++)
                {
                    var terminal = obj.Terminals[i];
                    if (terminal.OwnerSignal != null)
                    {
                        // passesRight follows IndicatorOnly, inverted by
                        // DangerallyUseFrontPanelFunction. It places the tunnel either at the
                        // right edge at outX or at x 0 at inX.
                        bool passesRight = terminal.GetFlag(BasicObjectFlag.DangerallyUseFrontPanelFunction) ? !terminal.Controller.IndicatorOnly : terminal.Controller.IndicatorOnly;
                        var flatSequenceTunnel = ClassicConversionHelpers.CreateTunnel<FlatSequenceTunnel>(flatSequence, passesRight, new Point(passesRight ? (int)flatSequence.Bounds.Right : 0, passesRight ? outX : inX));
                        context.VirtualInstrument.CommitAndBeginNewTransaction();
                        if (i != 1)
                        {
                            // Classic terminal 1 has no node counterpart, so i = 2 and 3 map down
                            // to node terminals 1 and 2, while i = 0 maps to 0.
                            var connectElement2 = (WireableTerminal)node.Terminals.ElementAt(i == 0 ? 0 : i - 1);
                            // Right-passing tunnels receive the node's output. Left-passing
                            // tunnels feed a node input.
                            if (passesRight)
                            {
                                context.VirtualInstrument.WireTerminals(connectElement2, EnumerableHelper.ToEnumerable(flatSequenceTunnel.InnerTerminals.First()));
                            }
                            else
                            {
                                context.VirtualInstrument.WireTerminals(flatSequenceTunnel.InnerTerminals.First(), EnumerableHelper.ToEnumerable(connectElement2));

                                //Existing connections won't be cut by conversion.
                                //These connections will remained in place while the Instance must move on L2 block diagram.
                                //Recreating the connection is the closest way to make-believe that the connection wasnt cut.
                                if (i == errorOutIndex)
                                {
                                    // For UdpClose, terminal 3's inner tunnel terminal is also
                                    // wired to terminal 1's, only when terminal 3 enters from the
                                    // left.
                                    context.VirtualInstrument.WireTerminals(flatSequenceTunnel.InnerTerminals.First(), EnumerableHelper.ToEnumerable(connectElement));
                                }
                            }
                            context.VirtualInstrument.CommitAndBeginNewTransaction();
                        }
                        else
                        {
                            // Terminal 1 is not wired to the node. Its inner terminal is kept for
                            // the errorOutIndex step.
                            connectElement = flatSequenceTunnel.InnerTerminals.First();
                        }
                        // Every tunnel takes over its classic terminal's outer wiring through this
                        // mapping.
                        context.TerminalMapping.CreateTerminalMapping(terminal, flatSequenceTunnel.OuterTerminal);
                        if (passesRight)
                        {
                            outX -= 40;
                        }
                        else
                        {
                            inX -= 20;
                        }
                    }
                }
            }
            else
            {
                // With terminal 1 unwired, the node is added in place of the primitive without a
                // sequence.
                ClassicConversionHelpers.AddNode(context, obj, node);
            }

            return AsyncHelpers.CompletedTask;
        }

        private static Dictionary<PrimitiveId, string> CreatePrimitiveIDToStringMap() => new Dictionary<PrimitiveId, string>
        {
            [PrimitiveId.UdpClose] = "UdpClose",
        };
    }
}
