/*
 * Converts a classic stacked sequence structure into a flat sequence with one frame per classic
 * diagram. Pre-traversal builds the structure, turns each sequence local into a tunnel between
 * frames or to the outer diagram, and chains each classic tunnel through every frame with wires.
 * Terminal mappings recorded here let later conversion of wires and nodes find the new terminals.
 * SequenceFrame derives from Sequence but turns off that work and exposes only its first diagram
 * as a child.
 */
using System.Linq;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.Converters;
using System.Collections.Generic;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Conversion.Classic.Heap;
using SourceModelDiagram = NationalInstruments.SourceModel.Diagram;
using SourceModelTerminal = NationalInstruments.SourceModel.Terminal;
using System.Threading.Tasks;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Sequence heap class. Used for Sequence Structure
    /// only.
    /// </summary>
    [ClassID(ClassID.Sequence)]
    public class Sequence : MultiFrameStructure
    {
        /// <summary>
        /// Returns false when the conversion behavior lacks flat sequence support, and otherwise
        /// returns true only if no ancestor is a single-cycle timed loop, so an empty ancestor
        /// chain gives true.
        /// </summary>
        internal bool IsSequenceStructureValid(BasicObjectConversionContext context)
        {
            if (!context.ClassicConverter.ConversionEntry.ConversionBehavior.SupportsFlatSequenceStructure)
            {
                return false;
            }

            // NG does not support labview sequence structure within timed loop whose iteration count is 1
            return Ancestors.All(a => !(a is TimeLoop && ((TimeLoop)a).IsSingleCycleLoop));
        }

        /// <summary>
        /// SequenceLocals to be joined to diagrams
        /// </summary>
        [HeapTagName(HeapTagName.SeqLocDCOList)]
        [TagDataType(TagDataType.List)]
        public List<SequenceLocal> SequenceLocals { get; } = new List<SequenceLocal>();

        /// <summary>
        /// All work is synchronous, and frames must be created before locals and tunnels because
        /// both index into NestedDiagrams by classic diagram number.
        /// </summary>
        internal override Task DoPreTraversalAsync(BasicObjectConversionContext context)
        {
            NationalInstruments.VI.SourceModel.FlatSequence flatSequence = context.VirtualInstrument.CreateNode<NationalInstruments.VI.SourceModel.FlatSequence>();
            // Registered before any tunnels are created, so the converted structure is already
            // known to the context.
            SetConvertedStructure(context, flatSequence);

            // ----- Add diagrams to flat sequence structure -----
            for (int i = 0; i < this.DiagramCount; ++i)
            {
                flatSequence.AddFrame(new FlatSequenceDiagram());
            }

            // ----- Convert sequence locals -----
            foreach (var seqLocal in SequenceLocals)
            {
                // A local defined in any frame but the last becomes an inner tunnel from its frame
                // to the next. For example, with 3 frames a local defined in frame 1 passes (2 <
                // 3), while one defined in frame 2 fails (3 < 3) and goes to the else branch.
                if (seqLocal.DefinedInDiagram + 1 < this.DiagramCount)
                {
                    // DefinedInDiagram must index an existing frame, or ElementAt throws.
                    SourceModelDiagram definedInDiagram = flatSequence.NestedDiagrams.ElementAt(seqLocal.DefinedInDiagram);
                    SourceModelDiagram enclosedInDiagram = flatSequence.NestedDiagrams.ElementAt(seqLocal.DefinedInDiagram + 1);
                    NationalInstruments.VI.SourceModel.FlatSequenceTunnel innerTun = ClassicConversionHelpers.CreateInnerTunnel<NationalInstruments.VI.SourceModel.FlatSequenceTunnel>(flatSequence, definedInDiagram, enclosedInDiagram);
                    // Each frame's terminal of the local is mapped. The defining frame maps to the
                    // tunnel's terminal 0 and every other frame maps to terminal 1. For example,
                    // with 3 frames and the local defined in frame 0, terminals 1 and 2 both map
                    // to terminal 1.
                    for (int i = 0; i < this.DiagramCount; i++)
                    {
                        // seqnce local is either input or output
                        SourceModelTerminal t = innerTun.Terminals.ElementAt(i == seqLocal.DefinedInDiagram ? 0 : 1);
                        context.TerminalMapping.CreateTerminalMapping(seqLocal.Terminals[i], t);
                    }
                }
                else
                {
                    // A local in the last frame has no later frame to feed, so it becomes a border
                    // tunnel to the VI's current diagram, and only its defining frame's terminal
                    // is mapped.
                    SourceModelDiagram startDiagram = flatSequence.NestedDiagrams.ElementAt(seqLocal.DefinedInDiagram);
                    SourceModelDiagram borderDiagram = context.VirtualInstrument.CurrentDiagram;
                    NationalInstruments.VI.SourceModel.FlatSequenceTunnel innerTun = ClassicConversionHelpers.CreateBorderTunnel<NationalInstruments.VI.SourceModel.FlatSequenceTunnel>(flatSequence, startDiagram, borderDiagram, true);
                    // Picks the tunnel terminal that lies in the defining frame.
                    SourceModelTerminal t = innerTun.Terminals.FirstOrDefault(i => i.Diagram == startDiagram);
                    context.TerminalMapping.CreateTerminalMapping(seqLocal.Terminals[seqLocal.DefinedInDiagram], t);
                }
            }

            // Adds the structure with the classic bounds and label. The warning below is logged
            // for every converted stacked sequence.
            context.VirtualInstrument.AddStructure(flatSequence, this.Bounds, this.Label);

            // Just logs a warning in this case
            context.ErrorLog.LogMessage(Reporting.ConversionMessageFactory.StackedSequenceReplacedByFlatSequence());

            // label handled by context.VirtualInstrument.AddStructure

            if (!this.IsSequenceStructureValid(context))
            {
                // Invalid structures are still converted and only flagged for later handling.
                context.VirtualInstrument.RegisterUnsupportedSequenceStructure(flatSequence);
            }

            // ----- Convert sequence tunnels -----
            SequenceTunnelConverter sequenceTunnelConverter = new SequenceTunnelConverter();
            foreach (var tunnel in Tunnels)
            {
                // indicator-only tunnels only connect to the last diagram of the structure
                // exterior tunnels connect to left wall of first diagram and subsequent diagram respectively
                // we're using this 'exterior tunnel' semantics to model tunnels as a representation
                // of data communication between diagrams, and not just data transfer from inside a diagram
                // to 'somewhere else'
                if (tunnel.IndicatorOnly)
                {
                    // Indicator-only tunnels get one border tunnel on the last frame, and the
                    // inner terminal of every frame maps to that tunnel's single first inner
                    // terminal.
                    SourceModelDiagram enclosedInDiagram = flatSequence.NestedDiagrams.Last();
                    NationalInstruments.VI.SourceModel.FlatSequenceTunnel innerTun = ClassicConversionHelpers.CreateBorderTunnel<NationalInstruments.VI.SourceModel.FlatSequenceTunnel>(flatSequence, enclosedInDiagram, flatSequence.OwningDiagram, tunnel.IndicatorOnly);
                    for (int i = 0; i < DiagramCount; i++)
                    {
                        Terminal t = tunnel.GetInnerTerminal(i);
                        context.TerminalMapping.CreateTerminalMapping(t, innerTun.InnerTerminals.First());
                    }
                    context.TerminalMapping.CreateTerminalMapping(tunnel.OuterTerminal, innerTun.OuterTerminal);
                    sequenceTunnelConverter.ConvertTunnel(tunnel, innerTun);
                    // Skips the frame chaining below, which applies only to tunnels that are not
                    // indicator-only.
                    continue;
                }
                // Holds the tunnel created for the previous frame, so each new frame can be wired
                // to it. It is null only while frame 0 is handled.
                NationalInstruments.VI.SourceModel.FlatSequenceTunnel lastNode = null;
                for (int i = 0; i < DiagramCount; ++i)
                {
                    SourceModelDiagram enclosedInDiagram = flatSequence.NestedDiagrams.ElementAt(i);
                    Terminal innerTerminal = tunnel.GetInnerTerminal(i);

                    NationalInstruments.VI.SourceModel.FlatSequenceTunnel innerTun;
                    // Frame 0 gets the border tunnel that carries the outer terminal, and later
                    // frames get inner tunnels from frame i-1 to frame i. For example, 3 frames
                    // give one border tunnel and two inner tunnels joined by two wires.
                    if (lastNode == null)
                    {
                        // first border node
                        innerTun = ClassicConversionHelpers.CreateBorderTunnel<NationalInstruments.VI.SourceModel.FlatSequenceTunnel>(flatSequence, enclosedInDiagram, flatSequence.OwningDiagram, false);
                        context.TerminalMapping.CreateTerminalMapping(innerTerminal, innerTun.InnerTerminals.First());
                        context.TerminalMapping.CreateTerminalMapping(tunnel.OuterTerminal, innerTun.OuterTerminal);
                    }
                    else
                    {
                        innerTun = ClassicConversionHelpers.CreateInnerTunnel<NationalInstruments.VI.SourceModel.FlatSequenceTunnel>(flatSequence, flatSequence.NestedDiagrams.ElementAt(i - 1), enclosedInDiagram);
                        // The classic inner terminal of frame i maps to the new tunnel's last
                        // sibling terminal.
                        context.TerminalMapping.CreateTerminalMapping(innerTerminal, innerTun.SiblingTerminals.Last());

                        // Wires from the previous tunnel's last sibling terminal if it is a
                        // primary sibling, or else from its last inner terminal, into the new
                        // tunnel's first sibling terminal, inside the source terminal's diagram.
                        var lastWire = lastNode.Relationship == BorderNodeRelationship.PrimarySibling ? lastNode.SiblingTerminals.Last() : lastNode.InnerTerminals.Last();
                        lastWire.Diagram.WireWithin(lastWire, innerTun.SiblingTerminals.First());
                    }

                    // Runs for every tunnel in the chain, so a classic tunnel is converted once
                    // per frame.
                    sequenceTunnelConverter.ConvertTunnel(tunnel, innerTun);

                    // Must follow the wiring so the next frame connects to this tunnel.
                    lastNode = innerTun;
                }
            }

            // Sanity check
            if (this.Diagrams.Count() != flatSequence.NestedDiagrams.Count())
            {
                // Compares the classic Diagrams count with the created frames, which were counted
                // by DiagramCount. Any mismatch stops conversion.
                throw new InvalidStateException("Classic and NextGen versions of the same structure have different number of nested diagrams");
            }

            return Core.AsyncHelpers.CompletedTask;
        }
    }

    /// <summary>
    /// Heap class for sequence frames
    /// </summary>
    [ClassID(ClassID.SeqFrame)]
    public class SequenceFrame : Sequence
    {
        /// <inheritdoc/>
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // Traversal hooks are no-ops, so a frame never builds a second flat sequence or
            // repeats its owner's work.
            return Core.AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc/>
        internal override Task DoPreTraversalAsync(BasicObjectConversionContext context)
        {
            return Core.AsyncHelpers.CompletedTask;
        }

        internal override void PreChildTraversed(BasicObjectConversionContext context, BasicObject child)
        {
            return;
        }

        internal override void PostChildTraversed(BasicObjectConversionContext context, BasicObject child)
        {
            return;
        }

        /// <summary>
        /// Traversal visits only the first diagram. First throws if the frame has no diagrams, and
        /// since this is an iterator, that happens only when Children is enumerated.
        /// </summary>
        internal override IEnumerable<BasicObject> Children
        {
            get
            {
                yield return Diagrams.First();
            }
        }
    }

    /// <summary>
    /// Sequence Local Heap Object
    /// </summary>
    [ClassID(ClassID.SequenceLocal)]
    public class SequenceLocal : BlockDiagramController
    {
        /// <summary>
        /// Define the LabVIEW way number that sequence locals are relative
        /// to. For example, if the local is defined in frame 0, it'll have
        /// a value of 0 irrespective of there being N frames in the structure.
        /// </summary>
        [HeapTagName(HeapTagName.DiagDefined)]
        [TagDataType(TagDataType.Int16)]
        public short DefinedInDiagram { get; set; }
    }
}
