using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.DataTypes;
using System.Xml.Linq;
using NationalInstruments.Restricted;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A flat sequence is a sequence structure where its nested diagrams are laid out side-by-side
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    public class FlatSequence : SequenceStructure
    {
        private const string ElementName = "FlatSequence";

        /// <summary> Gets the XML element node name. </summary>
        /// <returns> Should always be <see cref="XName"/>. </returns>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Creates and initializes a <see cref="FlatSequence"/> element.
        /// </summary>
        /// <param name="elementCreateInfo">Information on how to create and initialize the element object.</param>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static FlatSequence Create(IElementCreateInfo elementCreateInfo)
        {
            FlatSequence sequence = new FlatSequence();
            sequence.Initialize(elementCreateInfo);
            return sequence;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        protected FlatSequence()
        {
            // Wider than a single 100-wide frame so the border can still be extended during
            // configuration restoration.
            Width = 110; // required for minimum border extension during configuration restoration
        }

        /// <summary>
        /// Adds a new nested diagram after the given diagram
        /// </summary>
        public void AddFrameAfter(FlatSequenceDiagram diagram)
        {
            // Determine the indexed position of the given diagram                        
            int insertIndex = NestedDiagrams.IndexOf(diagram);
            // Add a new diagram
            InsertFrame(insertIndex + 1, new FlatSequenceDiagram());
        }

        /// <summary>
        /// Adds a new nested diagram before the given diagram
        /// </summary>
        public void AddFrameBefore(FlatSequenceDiagram diagram)
        {
            // Creates a new diagram before the referenced diagram
            FlatSequenceDiagram flatSequenceDiagram = new FlatSequenceDiagram();

            // Determine the indexed position of the given diagram
            int insertIndex = NestedDiagrams.IndexOf(diagram);

            // Add a new diagram before the referenced diagram
            InsertFrame(insertIndex, flatSequenceDiagram);

            // Growing to the left keeps the existing frames in place: for a 100-wide frame, Left
            // moves back by 100 plus the inner border and Width grows by the same amount.
            Left -= flatSequenceDiagram.Width + InnerBorderThickness;
            Width += flatSequenceDiagram.Width + InnerBorderThickness;
        }

        /// <summary>
        /// Adds a FlatSequenceDiagram to this <see cref="FlatSequence" /> by inserting it at the end of its <see cref="SequenceStructure.NestedDiagrams" /> list.
        /// </summary>
        /// <param name="flatSequenceDiagram">The diagram to add.</param>
        public void AddFrame(FlatSequenceDiagram flatSequenceDiagram)
        {
            // Goes through the component collection, so the diagram is appended last in
            // NestedDiagrams.
            AddComponent(flatSequenceDiagram);
        }

        /// <summary>
        /// Inserts a FlatSequenceDiagram to this <see cref="FlatSequence" /> by inserting it into the <see cref="SequenceStructure.NestedDiagrams" /> list.
        /// </summary>
        /// <param name="index">The index to insert at.</param>
        /// <param name="flatSequenceDiagram">The diagram to add.</param>
        public void InsertFrame(int index, FlatSequenceDiagram flatSequenceDiagram)
        {
            // An index equal to the frame count appends; AddFrameAfter relies on this for the last
            // frame.
            ComponentsForModify.InsertTyped(index, flatSequenceDiagram);
        }

        /// <summary>
        /// Removes the specified frame from this <see cref="FlatSequence"/> structure
        /// </summary>
        /// <param name="frame">Frame to be removed</param>
        public void RemoveFrame(FlatSequenceDiagram frame)
        {
            // Obtains the tunnel infos
            List<TunnelRecreationInfo> tunnelInfos = frame.ProcessTunnelsForDeletion();

            // Delete the frame
            frame.Delete();

            // Relayout frames
            RelayoutSequenceStructureNestedDiagrams();

            // Get the new owning RootDiagram for recreating wires
            RootDiagram rootDiagram = (RootDiagram)OwningDiagram.FindRootDiagram();

            // Recreate tunnels and its wiring
            foreach (var tunnelInfo in tunnelInfos)
            {
                // Make new tunnel
                FlatSequenceTunnel newTunnel = MakeTunnel<FlatSequenceTunnel>(tunnelInfo.Diagram1, tunnelInfo.Diagram2);
                // The old tunnel's bounds are reused so the recreated tunnel keeps its position.
                newTunnel.Bounds = tunnelInfo.TunnelBounds;
                newTunnel.EnsureView();
                // Wires the surviving start joint to the new tunnel's side in the first diagram,
                // which hands the old wiring over.
                rootDiagram.WireBetween(tunnelInfo.StartJoint,
                                        newTunnel.GetTerminalInDiagram(tunnelInfo.Diagram1));
                // EndJoints is null for tunnels gathered only from the right-hand pass, so those
                // get just the start-side wire.
                if (tunnelInfo.EndJoints != null)
                {
                    BorderNodeTerminal rightTerminal = newTunnel.GetTerminalInDiagram(tunnelInfo.Diagram2);
                    // End joints whose wire is gone after the frame deletion are skipped.
                    foreach (var endJoint in tunnelInfo.EndJoints.Where(e => e.Wire != null))
                    {
                        rootDiagram.WireBetween(endJoint,
                                        rightTerminal);
                    }
                }
            }
        }

        /// <summary>
        /// Checks the model of this FlatSequence element.
        /// </summary>
        /// <param name="context">The ValidationContext.</param>
        /// <returns>return true if no validation errors.</returns>
        public override bool CheckModel(ValidationContext context)
        {
            // A flat sequence must always keep at least one frame.
            context.Assert(NestedDiagrams.Any(), "invalid NestedDiagrams.Count; cannot have 0 diagrams in a flat sequence");

            // validate that every border node is a tunnel or not.
            foreach (var borderNode in BorderNodes)
            {
                context.Assert(borderNode is FlatSequenceTunnel, "invalid BorderNode; FlatSequence.BorderNodes must derive from FlatSequenceTunnel");
                context.Assert(borderNode.Terminals.HasExactly(2), "invalid BorderNode, doesn't have two terminals");
                // Terminal placement is checked only when the structure sits directly on a
                // diagram.
                if (Owner is Diagram)
                {
                    // A tunnel either joins the owning diagram to one frame (outer) or joins two
                    // different frames of this sequence (sibling).
                    context.Assert((borderNode.Relationship == BorderNodeRelationship.PrimaryOuter
                        && borderNode.PrimaryOuterTerminal.Diagram == OwningDiagram
                        && NestedDiagrams.Contains(borderNode.PrimaryInnerTerminals.First().Diagram))

                        || (borderNode.Relationship == BorderNodeRelationship.PrimarySibling
                        && NestedDiagrams.Contains(borderNode.PrimarySiblingTerminals.First().Diagram)
                        && NestedDiagrams.Contains(borderNode.PrimarySiblingTerminals.Last().Diagram)
                        && borderNode.PrimarySiblingTerminals.First().Diagram != borderNode.PrimarySiblingTerminals.Last().Diagram),
                        "invalid BorderNode, FlatSequence.BorderNodes[*].Terminals must be in the FlatSequence and a FlatSequenceDiagram or in two different FlatSequenceDiagrams");
                }
            }

            return base.CheckModel(context);
        }

        /// <summary>
        /// Checks the View.
        /// </summary>
        /// <param name="context">Validation context.</param>
        /// <returns>True if valid.</returns>
        public override bool CheckView(global::NationalInstruments.SourceModel.ValidationContext context)
        {
            return base.CheckView(context);
        }

        /// <summary>
        /// Makes the default border node for the given start and end diagram of a given wire.
        /// If the intersection touches a none Diagram terminal (e.g. Frame terminal) and the diagrams
        /// have non overlapping locations or sizes, the default border node is a FlatSequenceTunnel.
        /// Otherwise when at least a Diagram terminal is touched, the intersection is consider to be
        /// in the structure scope and PrimaryOuter is returned.
        /// </summary>
        /// <param name="startDiagram">From terminal diagram.</param>
        /// <param name="endDiagram">To terminal diagram.</param>
        /// <param name="wire">Wire to wire.</param>
        /// <param name="intersection">The model's intersection result.</param>
        /// <returns>The border node to be created.</returns>
        public override BorderNode MakeDefaultBorderNode(Diagram startDiagram, Diagram endDiagram,
            Wire wire, StructureIntersection intersection)
        {
            // Every border node on a flat sequence is a FlatSequenceTunnel, whatever the
            // intersection, which keeps the CheckModel rule true.
            return MakeTunnel<FlatSequenceTunnel>(startDiagram, endDiagram);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors that know this editor's elements get the dedicated visit and skip the base
            // visit.
            IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                virtualInstrumentVisitor.VisitFlatSequence(this);
                return;
            }

            base.AcceptVisitor(visitor);
        }
    }
}
