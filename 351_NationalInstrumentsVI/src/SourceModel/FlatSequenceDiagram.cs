using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using System.Xml.Linq;
using NationalInstruments.Dfir;
using BorderNode = NationalInstruments.SourceModel.BorderNode;
using Diagram = NationalInstruments.SourceModel.Diagram;
using Tunnel = NationalInstruments.SourceModel.Tunnel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A frame in a flat sequence.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    public class FlatSequenceDiagram : SequenceStructureDiagram, ISequentialMultipleFrameStructure
    {
        private const string ElementName = "FlatSequence.Frame";

        /// <summary> Gets the XML element node name. </summary>
        /// <returns> Should always be <see cref="XName"/>. </returns>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Creates and initializes a <see cref="FlatSequenceDiagram"/> element.
        /// </summary>
        /// <param name="elementCreateInfo">Information on how to create and initialize the element object.</param>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static FlatSequenceDiagram Create(IElementCreateInfo elementCreateInfo)
        {
            FlatSequenceDiagram frame = new FlatSequenceDiagram();
            frame.Initialize(elementCreateInfo);
            return frame;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public FlatSequenceDiagram()
        {
            // Default frame size; AddFrameBefore shifts the sequence by this width plus the inner
            // border.
            Width = 100;
            Height = 50;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                virtualInstrumentVisitor.VisitFlatSequenceDiagram(this);
                return;
            }

            base.AcceptVisitor(visitor);
        }

        /// <summary>
        /// Gets the flat sequence that owns this <see cref="FlatSequenceDiagram"/>.
        /// </summary>
        /// <value>The flat sequence.</value>
        public FlatSequence FlatSequence
        {
            get { return Owner as FlatSequence; }
        }

        /// <summary>
        /// Processes the tunnels for frame deletion, deleting desired tunnels and returning
        /// information for recreating necessary tunnels
        /// </summary>
        internal List<TunnelRecreationInfo> ProcessTunnelsForDeletion()
        {
            // Recreate tunnels can only span one empty frame
            List<TunnelRecreationInfo> tunnelInfos = new List<TunnelRecreationInfo>();

            // Get the previous, next diagram
            List<Diagram> nestedDiagrams = GetDiagramPathForFrameDeletion();

            var diagramToDelete = this;
            // The path always has three entries; previous or next is the owning diagram when this
            // frame is at an end of the sequence.
            var nextDiagram = nestedDiagrams[2];
            var previousDiagram = nestedDiagrams[0];
            // Process the tunnels from the left
            foreach (var bn in Structure.BorderNodes.Where(bn => bn.IsBetweenDiagram(diagramToDelete, nextDiagram)))
            {
                var rightTerminal = bn.GetTerminalInDiagram(nextDiagram);
                // Only tunnels whose right side is wired need recreating; unwired ones disappear
                // with the frame.
                if (rightTerminal != null && rightTerminal.Connected)
                {
                    var endJoint = rightTerminal.ConnectedWireTerminal.Joint;
                    var startJointTerminal = bn.GetTerminalInDiagram(diagramToDelete).ConnectedWireTerminal;
                    WireJoint startJoint = null;
                    startJoint = startJointTerminal != null ? startJointTerminal.Joint : null;

                    if (startJoint != null)
                    {
                        // Get the possibly "left" tunnel nodes only
                        // The tunnels are likely to be modified
                        var possibleConnectedTunnels = startJoint.Wire.Terminals.Where(ot => ot.Connected &&
                            ot.ConnectedTerminal is BorderNodeTerminal).Select(t => (t.ConnectedTerminal as BorderNodeTerminal).BorderNode);

                        // Keeps only those tunnels on the same wire that enter this frame from the
                        // left, so the wire can bypass the deleted frame.
                        var tunnels = possibleConnectedTunnels.Where(bn1 => bn1.IsBetweenDiagram(previousDiagram, diagramToDelete));

                        // A single candidate is taken directly; with several, the one whose
                        // top-left corner is nearest this tunnel's is chosen.
                        BorderNode tunnel = tunnels.Count() == 1 ? tunnels.First() : null;

                        // Get the tunnel's left corner that is closest to the left corner of the tunnel being deleted
                        if (tunnel == null)
                        {
                            tunnel = tunnels.Select(d => new BorderNodeDistance<BorderNode, float>(d, ModelGeometryHelpers.Distance(d.TopLeft, bn.TopLeft)))
                                            .OrderBy(b => b.EuclideanDistance).Select(d => d.BordeNode).FirstOrDefault();
                        }

                        if (tunnel != null)
                        {
                            TunnelRecreationInfo tunnelInfo = null;

                            // Check that the left terminal is connected
                            BorderNodeTerminal leftTerminal = tunnel.GetTerminalInDiagram(previousDiagram);
                            // Without a wire on the left side there is no start joint to
                            // reconnect, so nothing is recreated.
                            if (leftTerminal.Connected)
                            {
                                // Find the left wire joint. The left wire joint will typically be a WireTunnel
                                // which we don't want to recreate (automatically created when the tunnel is created)
                                // however, since it might have more than 1 wire branch, for example a tunnel
                                // with more than one wire passing through (that will be deleted), then we have to make sure
                                // to recreate tunnel with the same ReferencingJointForNamingScheme so that when we make new
                                // wires to the other wire branches, the will reference the same tunnel
                                WireJoint startWireJoint = (leftTerminal.ConnectedTerminal as WireTerminal).Joint;

                                // If a tunnel has already been recreate for the same wire branch we want to reference that tunnel
                                tunnelInfo = tunnelInfos.Where(i => i.StartJoint == startWireJoint).FirstOrDefault();
                                // Several wire branches leaving one start joint share a single
                                // recreated tunnel and collect their end joints here.
                                if (tunnelInfo == null)
                                {
                                    tunnelInfo = new TunnelRecreationInfo(tunnel as Tunnel, previousDiagram, nextDiagram, startWireJoint, tunnel.Bounds, endJoint);

                                    // Add it to our our list which will we use to eventually recreate
                                    tunnelInfos.Add(tunnelInfo);
                                }
                                else
                                {
                                    // Else simple add the endjoints
                                    tunnelInfo.EndJoints.Add(endJoint);
                                }
                            }
                        }
                    }
                }
            }

            // Now process the tunnels from the right that we can't process from the left when we don't
            // have a FlatSequenceDiagram to the left of us
            foreach (var bn in Structure.BorderNodes.Where(bn => bn.IsBetweenDiagram(previousDiagram, diagramToDelete)))
            {
                var leftTerminal = bn.GetTerminalInDiagram(previousDiagram);
                // If there is a frame to the left of this FlatSequenceDiagram than it should have
                // already been processed
                if (leftTerminal.Connected && !tunnelInfos.Any(t => t.Tunnel == bn))
                {
                    WireJoint startJoint = leftTerminal.ConnectedWireTerminal.Joint;

                    // If there is not a framework to the left, no need recreate because
                    // the end wire points will be deleted already when it should be
                    var tunnelInfo = new TunnelRecreationInfo(bn as Tunnel,
                        previousDiagram, nextDiagram, startJoint, bn.Bounds, null);
                    // A null end joint leaves EndJoints null, so RemoveFrame only wires the start
                    // side for this tunnel.
                    tunnelInfos.Add(tunnelInfo);
                }
            }

            return tunnelInfos;
        }

        /// <summary>
        /// Returns previous, this frame and next, with the owning diagram standing in for whichever
        /// neighbour does not exist.
        /// </summary>
        private List<NationalInstruments.SourceModel.Diagram> GetDiagramPathForFrameDeletion()
        {
            var nestedDiagrams = new List<Diagram>(3);
            // If at beginning of structure
            if (IsFirstNestedDiagram)
            {
                nestedDiagrams.Add(Structure.OwningDiagram);
                nestedDiagrams.Add(this);
                // A lone frame is both first and last, so both of its neighbours are the owning
                // diagram.
                nestedDiagrams.Add(Structure.NestedDiagrams.Count() > 1 ? Structure.NestedDiagrams.ElementAt(Index + 1) : Structure.OwningDiagram);
            }
            else if (IsLastNestedDiagram)
            {
                nestedDiagrams.Add(Structure.NestedDiagrams.Count() > 1 ? Structure.NestedDiagrams.ElementAt(Index - 1) : Structure.OwningDiagram);
                nestedDiagrams.Add(this);
                nestedDiagrams.Add((Structure.OwningDiagram));
            }
            else
            {
                nestedDiagrams.Add(Structure.NestedDiagrams.ElementAt(Index - 1));
                nestedDiagrams.Add(this);
                nestedDiagrams.Add(Structure.NestedDiagrams.ElementAt(Index + 1));
            }
            return nestedDiagrams;
        }
    }

    // Just an obscure class which contains information for recreating tunnels during delete operations
    internal class TunnelRecreationInfo
    {
        internal TunnelRecreationInfo(NationalInstruments.SourceModel.Tunnel tunnel, NationalInstruments.SourceModel.Diagram diagram1, NationalInstruments.SourceModel.Diagram diagram2, WireJoint startJoint, SMRect tunnelBounds, WireJoint endJoint)
        {
            Tunnel = tunnel;
            Diagram1 = diagram1;
            Diagram2 = diagram2;
            StartJoint = startJoint;
            TunnelBounds = tunnelBounds;
            // EndJoints is created only when an end joint is given; callers must check for null
            // before use.
            if (endJoint != null)
            {
                EndJoints = new List<WireJoint>();
                EndJoints.Add(endJoint);
            }
        }

        internal NationalInstruments.SourceModel.Diagram Diagram1 { get; private set; }
        internal NationalInstruments.SourceModel.Diagram Diagram2 { get; private set; }
        internal WireJoint StartJoint { get; private set; }
        internal SMRect TunnelBounds { get; private set; }
        internal List<WireJoint> EndJoints;
        internal NationalInstruments.SourceModel.Tunnel Tunnel { get; set; }
    }
}
