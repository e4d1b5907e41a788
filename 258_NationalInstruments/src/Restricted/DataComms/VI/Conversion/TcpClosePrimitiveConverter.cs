/*
 * Converts a classic TCP close-connection primitive into a DataComms node. When the primitive's
 * terminal 1 is wired, the node goes inside a new single-frame flat sequence, and each wired
 * classic terminal gets a tunnel whose outer terminal takes over that terminal's wires. Otherwise
 * the node is added directly. All work is synchronous and a completed task is returned.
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
    internal class TcpClosePrimitiveConverter : SingleTypeConversionTransformer<Primitive>
    {
        /// <summary>
        /// Built once on first access. It holds only the TcpCloseConnection entry, which supplies
        /// the node name passed to CreateNode.
        /// </summary>
        private static readonly Lazy<Dictionary<PrimitiveId, string>> _primitiveIdToNameMap = new Lazy<Dictionary<PrimitiveId, string>>(CreatePrimitiveIDToStringMap);

        /// <summary>
        /// Selects only TcpCloseConnection primitives, so for them the map lookup and the id check
        /// below succeed.
        /// </summary>
        protected override bool ShouldTransformOfT(Primitive obj) => obj.PrimitiveId == PrimitiveId.TcpCloseConnection;

        protected override Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            bool mapExists = _primitiveIdToNameMap.Value.TryGetValue(obj.PrimitiveId, out var primitiveName);
            Log.Assert(2703064344u, mapExists, $"Primitive {obj.PrimitiveId} says it is supported, but is not in mapping");
            var node = context.VirtualInstrument.CreateNode<Node>(primitiveName, "http://www.ni.com/LabVIEW.DataComms");

            if (obj.PrimitiveId == PrimitiveId.TcpCloseConnection)
            {
                // Wrapping happens only when terminal 1 has a signal. Terminal 1's tunnel is later
                // wired to terminal 4's tunnel.
                if (obj.Terminals[1].OwnerSignal != null)
                {
                    //Bounds of the instance on block diagram aren't updated, need to make our own
                    var instanceBounds = new Rectangle(obj.Bounds.X, obj.Bounds.Y - 20, obj.Bounds.Width, obj.Bounds.Height);
                    var flatSequence = context.VirtualInstrument.CreateNode<FlatSequence>();
                    var newFrame = new FlatSequenceDiagram();
                    flatSequence.AddFrame(newFrame);
                    //Add our wrapper inside of a flat sequence so we can reuse data and error lines from L2
                    context.VirtualInstrument.AddStructure((Structure)flatSequence, instanceBounds, null);
                    context.VirtualInstrument.CommitAndBeginNewTransaction();
                    // The sequence is committed before PushDiagram enters its only frame, so
                    // AddNode places the node at (20,20) inside that frame rather than on the
                    // outer diagram. PopDiagram then returns to the outer diagram.
                    context.VirtualInstrument.PushDiagram(((Structure)flatSequence).NestedDiagrams.ElementAt(0));
                    context.VirtualInstrument.AddNode(node, new Rectangle(20, 20, instanceBounds.Width, instanceBounds.Height), obj.Label);
                    context.VirtualInstrument.CommitAndBeginNewTransaction();
                    context.VirtualInstrument.PopDiagram();

                    //Wire data and error to/from wrapper VI with a flat sequence so it looks like what the LV2 node looked like
                    int inX = 60;
                    // inX and outX are the Y positions of the next left-edge and right-edge
                    // tunnels. Each output tunnel moves the next output up 40 and each input
                    // tunnel moves the next input up 20, so three outputs land at 60, 20 and -20.
                    int outX = 60;
                    // Set at i == 1 to terminal 1's inner tunnel terminal, before the i == 4 step
                    // reads it. It is non-null by then because this branch requires terminal 1 to
                    // be wired.
                    WireableTerminal connectElement = null;

                    for (int i = 0; i < 5; i++)
                    {
                        var terminal = obj.Terminals[i];
                        if (terminal.OwnerSignal != null)
                        {
                            // The tunnel sits on the right edge when the terminal is
                            // indicator-only. The DangerallyUseFrontPanelFunction flag inverts
                            // that choice.
                            bool passesRight = terminal.GetFlag(BasicObjectFlag.DangerallyUseFrontPanelFunction) ? !terminal.Controller.IndicatorOnly : terminal.Controller.IndicatorOnly;
                            var flatSequenceTunnel = ClassicConversionHelpers.CreateTunnel<FlatSequenceTunnel>(flatSequence, passesRight, new Point(passesRight ? (int)flatSequence.Bounds.Right : 0, passesRight ? outX : inX));
                            context.VirtualInstrument.CommitAndBeginNewTransaction();
                            if (i != 1)
                            {
                                // Node terminals skip classic terminal 1, so i = 0, 2, 3, 4 map to
                                // node terminals 0, 1, 2, 3.
                                var connectElement2 = (WireableTerminal)node.Terminals.ElementAt(i == 0 ? 0 : i - 1);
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
                                    if ((obj.PrimitiveId == PrimitiveId.TcpCloseConnection && i == 4))
                                    {
                                        // Adds a second wire from terminal 4's inner tunnel
                                        // terminal to terminal 1's, only when terminal 4 enters
                                        // from the left.
                                        context.VirtualInstrument.WireTerminals(flatSequenceTunnel.InnerTerminals.First(), EnumerableHelper.ToEnumerable(connectElement));
                                    }
                                }
                                context.VirtualInstrument.CommitAndBeginNewTransaction();
                            }
                            else
                            {
                                connectElement = flatSequenceTunnel.InnerTerminals.First();
                            }
                            // Classic wires on this terminal, terminal 1 included, are redirected
                            // to the tunnel's outer terminal.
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
                    // With terminal 1 unwired, the node replaces the primitive directly, with no
                    // sequence or tunnels.
                    ClassicConversionHelpers.AddNode(context, obj, node);
                }

            }

            return AsyncHelpers.CompletedTask;
        }

        private static Dictionary<PrimitiveId, string> CreatePrimitiveIDToStringMap() => new Dictionary<PrimitiveId, string>
        {
            [PrimitiveId.TcpCloseConnection] = "TcpCloseConnection"
        };
    }

}
