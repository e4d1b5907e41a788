/*
 * Converts a classic flat sequence structure into the new model's flat sequence. One new frame is
 * created for each classic frame, then each frame's tunnels become either frame-to-frame tunnels
 * or border tunnels, and the terminal and bounds mappings are recorded in the conversion context.
 * Frame-to-frame tunnels come in pairs linked through Mate, so the first one seen waits in a set
 * until its partner turns up in a later frame. Pre-traversal builds the whole structure, and
 * PreChildTraversed then pushes the matching new frame so that each classic frame's contents land
 * in the frame with the same index.
 */
#region Using Directives

using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using static NationalInstruments.Conversion.Classic.Resources.ClassicNodeResources;
using LANRADORFlatSequence = NationalInstruments.VI.SourceModel.FlatSequence;
using LANRADORFlatSequenceTunnel = NationalInstruments.VI.SourceModel.FlatSequenceTunnel;
using LANRADORFlatSequenceDiagram = NationalInstruments.VI.SourceModel.FlatSequenceDiagram;
#pragma warning disable 618
#endregion

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.FlatSequence)]
    public class FlatSequence : Sequence, IFlatSequence
    {
        /// <summary>
        /// A collection of sequences that occur within this seqence.
        /// </summary>
        [HeapTagName(HeapTagName.Sequences)]
        [TagDataType(TagDataType.List)]
        public List<SequenceFrame> Sequences { get; } = new List<SequenceFrame>();

        internal override Task DoPreTraversalAsync(
            BasicObjectConversionContext context)
        {
            // Builds the whole new structure, tunnels included, before any child frame is visited.
            LANRADORFlatSequence newStructure = ConvertToNextGen(context);

            // Frame i must map to nested diagram i, because PreChildTraversed indexes
            // NestedDiagrams by a frame's position; a count mismatch would put content in the
            // wrong frame or fail the lookup.
            if (Sequences.Count != newStructure.NestedDiagrams.Count())
            {
                throw new InvalidStateException("Classic and NextGen versions of the same structure have different number of nested diagrams");
            }

            return AsyncHelpers.CompletedTask;
        }

        private LANRADORFlatSequence ConvertToNextGen(BasicObjectConversionContext context)
        {
            LANRADORFlatSequence newFlatSequence = context.VirtualInstrument.CreateNode<LANRADORFlatSequence>();
            // Registers the new node as this object's converted structure, which PreChildTraversed
            // later reads back through GetConvertedStructure.
            SetConvertedStructure(context, newFlatSequence);

            // Insert sequence diagrams that correspond to the number of sequences in this sequence structure.
            for (int i = 0; i < Sequences.Count; i++)
            {
                newFlatSequence.AddFrame(new LANRADORFlatSequenceDiagram());
            }

            // Give the new flat sequence its shape
            context.VirtualInstrument.AddStructure(newFlatSequence, this.Bounds, Label);

            // An invalid classic sequence is still converted in full; it is only registered with
            // the virtual instrument as unsupported.
            if (!IsSequenceStructureValid(context))
            {
                context.VirtualInstrument.RegisterUnsupportedSequenceStructure(newFlatSequence);
            }

            // Convert the tunnels.
            SequenceTunnelConverter converter = new SequenceTunnelConverter();
            // Holds flat-sequence tunnels still waiting for their Mate; for example, tunnel A in
            // frame 0 is added here, and when its mate B is reached in frame 1, one inner tunnel
            // from frame 0 to frame 1 is created and A is removed.
            HashSet<FlatSequenceTunnel> unmatchedInputTunnels = new HashSet<FlatSequenceTunnel>();
            // Null while frame 0 is processed, so no tunnel in the first frame can close a pair.
            NestedDiagram? previousDiagram = null;
            for (int i = 0; i < Sequences.Count; i++)
            {
                NestedDiagram currentDiagram = newFlatSequence.NestedDiagrams.ElementAt(i);
                // Records the classic frame's bounds under the new structure's identifier and
                // frame index for auto layout.
                context.AutoLayoutContext.AddOrUpdateOriginalFrameBoundsMapping(newFlatSequence.Identifier, i, Sequences[i].Bounds);

                foreach (var sourceTunnel in Sequences[i].Tunnels)
                {
                    // FlatSequenceTunnel derives from SequenceTunnel, so this test must come
                    // before the SequenceTunnel branch or every paired tunnel would become a
                    // border tunnel.
                    if (sourceTunnel is FlatSequenceTunnel flatSequenceTunnel)
                    {
                        // The cast throws InvalidCastException if Mate holds some other kind of
                        // object.
                        FlatSequenceTunnel mateFlatSequenceTunnel = (FlatSequenceTunnel)flatSequenceTunnel.Mate!;

                        if (previousDiagram != null && unmatchedInputTunnels.Contains(mateFlatSequenceTunnel))
                        {
                            LANRADORFlatSequenceTunnel newTunnel = ClassicConversionHelpers.CreateInnerTunnel<LANRADORFlatSequenceTunnel>(newFlatSequence, previousDiagram, currentDiagram);

                            // Sibling terminal 0 takes the mate's side, in the earlier frame, and
                            // sibling terminal 1 takes the current frame's side.
                            context.TerminalMapping.CreateTerminalMapping(mateFlatSequenceTunnel.GetInnerTerminal(0), newTunnel.PrimarySiblingTerminals.ElementAt(0));
                            context.TerminalMapping.CreateTerminalMapping(flatSequenceTunnel.GetInnerTerminal(0), newTunnel.PrimarySiblingTerminals.ElementAt(1));

                            // Tunnel settings are taken from the mate, the tunnel in the earlier
                            // frame.
                            converter.ConvertTunnel(mateFlatSequenceTunnel, newTunnel);

                            context.AutoLayoutContext.AddOrUpdateOriginalBoundsMapping(newTunnel.Identifier, sourceTunnel.Bounds);

                            // Removing the mate is what lets the emptiness check after the loop
                            // detect pairs that never closed.
                            unmatchedInputTunnels.Remove(mateFlatSequenceTunnel);
                        }
                        else
                        {
                            // Also reached for every tunnel in frame 0 and whenever the mate has
                            // not been seen yet, so this tunnel waits for its partner.
                            unmatchedInputTunnels.Add(flatSequenceTunnel);
                        }
                    }
                    else if (sourceTunnel is SequenceTunnel)
                    {
                        // A plain sequence tunnel crosses the outer border, joining the current
                        // frame to the diagram that owns the flat sequence.
                        LANRADORFlatSequenceTunnel borderTunnel = ClassicConversionHelpers.CreateBorderTunnel<LANRADORFlatSequenceTunnel>(newFlatSequence, currentDiagram, newFlatSequence.OwningDiagram, sourceTunnel.IndicatorOnly);

                        context.TerminalMapping.CreateTerminalMapping(sourceTunnel.GetInnerTerminal(0), borderTunnel.InnerTerminals.First());

                        context.TerminalMapping.CreateTerminalMapping(sourceTunnel.OuterTerminal, borderTunnel.OuterTerminal);

                        converter.ConvertTunnel(sourceTunnel, borderTunnel);

                        context.AutoLayoutContext.AddOrUpdateOriginalBoundsMapping(borderTunnel.Identifier, sourceTunnel.Bounds);
                    }
                    else
                    {
                        // Any tunnel that is neither kind stops the conversion.
                        throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, "Did not recognize tunnel type {0}.",
                            sourceTunnel.GetType().Name));
                    }
                }

                previousDiagram = currentDiagram;
            }

            // A tunnel left here never met its mate, so conversion fails instead of dropping the
            // connection.
            if (unmatchedInputTunnels.Count != 0)
            {
                throw new InvalidOperationException("Did not match all our flat sequence tunnels.");
            }

            return newFlatSequence;
        }

        /// <summary>
        /// Exposes the frames as children, so each frame is traversed and handed to
        /// PreChildTraversed.
        /// </summary>
        internal override IEnumerable<BasicObject> Children => Sequences;

        internal override void PreChildTraversed(BasicObjectConversionContext context, BasicObject child)
        {
            NationalInstruments.SourceModel.Structure convertedStructure = GetConvertedStructure(context);
            Verifier.VerifyValueIsNotNull(convertedStructure, nameof(convertedStructure));

            // The child's position in Sequences selects the nested diagram with the same index,
            // which is pushed so the child's contents convert onto that frame.
            context.VirtualInstrument.PushDiagram(convertedStructure.NestedDiagrams.ElementAt(ListHelper.IndexOf(Sequences, child)));
        }

        /// <inheritdoc />
        public override NationalInstruments.SourceModel.Node ReplaceWithPlaceholderNode(BasicObjectConversionContext context, string originalName, Conversion.Classic.Reporting.ConversionMessage replacementMessage)
        {
            Verifier.VerifyArgumentIsNotNull(replacementMessage, nameof(replacementMessage));
            context.ErrorLog.LogMessage(replacementMessage);
            // No placeholder is built: after logging the message, the structure is converted
            // normally and the new flat sequence is returned.
            return ConvertToNextGen(context);
        }
    }
}
