#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;

using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;

#endregion

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Represents a sequence structure in flat layout
    /// </summary>
    public class FlatSequence : Structure
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FlatSequence"/> class.
        /// </summary>
        public FlatSequence()
        {
        }

        /// <summary>
        /// Gets what kind of layout is applied to this structure. Accounts
        /// for stacked, flat or tabbed. This property is used to
        /// determine which of the nested diagrams is visible.
        /// </summary>
        ///
        public override NestedDiagramLayout NestedDiagramLayout
        {
            get { return NestedDiagramLayout.Flat; }
        }

        /// <summary>
        /// Adds a frame at the specified index of the flat sequence
        /// </summary>
        /// <param name="index">The index of the frame to be i.e. the index before was added</param>
        /// <returns>The flat sequence frame was just added</returns>
        public FlatSequenceDiagram AddFrame(int index)
        {
            var newFrame = new FlatSequenceDiagram();
            // AddFrame changes neither Left nor Width; the caller has to lay the frames out again
            // to keep the width rule in CheckView.
            NestedDiagrams.Insert(index, newFrame);
            return newFrame;
        }

        /// <summary>
        /// Adds a frame before the specified index of the flat sequence
        /// </summary>
        /// <param name="index">The index of the frame to be i.e. the index before was added</param>
        /// <returns>The flat sequence frame was just added</returns>
        public FlatSequenceDiagram AddFrameBefore(int index)
        {
            var newFrame = new FlatSequenceDiagram();
            NestedDiagrams.Insert(index, newFrame);
            // Inserting before grows the structure to the left: Left moves back by the new frame
            // plus one inner border and Width grows by the same amount, so the right edge stays
            // put.
            Left -= newFrame.Width + InnerBorderThickness;
            Width += newFrame.Width + InnerBorderThickness;
            return newFrame;
        }

        /// <summary>
        /// Adds a frame after the specified index of the flat sequence
        /// </summary>
        /// <param name="index">The index of the frame to be i.e. the index after was added</param>
        /// <returns>The flat sequence frame was just added</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2233:OperationsShouldNotOverflow", MessageId = "index+1", Justification = "Will never get diagram with that many cases")]
        public FlatSequenceDiagram AddFrameAfter(int index)
        {
            // Inserting at index + 1 puts the new frame right after the frame at index; an index
            // equal to the last frame appends at the end.
            return AddFrame(index + 1);
        }

        /// <summary>
        /// Deletes the specified diagram from structures nested diagram
        /// </summary>
        /// <param name="index">The index of the frame to delete</param>
        public void DeleteFrame(int index)
        {
            // Delete is left to the frame itself, whereas RemoveFrame only takes it out of the
            // list.
            NestedDiagrams[index].Delete();
        }

        /// <summary>
        /// Removes the specified frame from the structure.
        /// </summary>
        /// <param name="index">Index of the frame to remove</param>
        public void RemoveFrame(int index)
        {
            NestedDiagrams.RemoveAt(index);
        }

        /// <summary>
        /// Gets a list of all of diagrams that are currently visible.
        /// </summary>
        public override IEnumerable<NestedDiagram> VisibleNestedDiagrams
        {
            // Every frame of a flat layout is visible at once, so all nested diagrams are
            // returned.
            get { return NestedDiagrams; }
        }

        /// <summary>
        /// Gets the shape of an border node for containment and route along.
        /// </summary>
        /// <param name="borderNode">The border node.</param>
        /// <returns>
        /// The shape.
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        public override IBorderNodeGuide GetGuide(BorderNode borderNode)
        {
            if (borderNode.Relationship == BorderNodeRelationship.Parent)
            {
                if (borderNode.Multiplicity == BorderNodeMultiplicity.Single)
                {
                    // Flat sequence tunnels are always connected to the primarly terminal only.
                    var diagram = borderNode.PrimaryInnerTerminals.First().Diagram as NestedDiagram;

                    var borderThickness = OuterBorderThickness;

                    // A lone frame is both first and last, so the tunnel may use every side of the
                    // whole structure.
                    if (IsFirstNestedDiagram(diagram) && IsLastNestedDiagram(diagram))
                    {
                        return new RectangleGuide(
                            new Rect(0d, 0d, Width, Height),
                            RectangleSides.All,
                            BorderNodeDocking.None,
                            borderThickness,
                            BorderNodes.Where(node => node != borderNode).Select(node => node.Bounds));
                    }
                    else if (IsFirstNestedDiagram(diagram))
                    {
                        // The first frame has no outer border on its right, where it meets the
                        // next frame, so tunnels are kept to its left, top and bottom.
                        borderThickness.Right = 0d;

                        return new RectangleGuide(
                            new Rect(0d, 0d, diagram.Bounds.Right, Height),
                            RectangleSides.Left | RectangleSides.Bottom | RectangleSides.Top,
                            BorderNodeDocking.None,
                            borderThickness,
                            BorderNodes.Where(node => node != borderNode).Select(node => node.Bounds));
                    }
                    else if (IsLastNestedDiagram(diagram))
                    {
                        // The last frame has no outer border on its left, so the guide starts at
                        // the frame's left edge and reaches the right side of the structure.
                        borderThickness.Left = 0d;

                        var bounds = diagram.Bounds;
                        return new RectangleGuide(
                            new Rect(bounds.Left, 0d, Width - diagram.Bounds.Left, Height),
                            RectangleSides.Right | RectangleSides.Top | RectangleSides.Bottom,
                            BorderNodeDocking.None,
                            borderThickness,
                            BorderNodes.Where(node => node != borderNode).Select(node => node.Bounds));
                    }
                    else
                    {
                        // A middle frame touches the outer border only at the top and bottom, so
                        // only those sides are offered.
                        borderThickness.Left = 0d;
                        borderThickness.Right = 0d;

                        var bounds = diagram.Bounds;
                        return new RectangleGuide(
                            new Rect(bounds.Left, 0d, bounds.Width, Height),
                            RectangleSides.Bottom | RectangleSides.Top,
                            BorderNodeDocking.None,
                            borderThickness,
                            BorderNodes.Where(node => node != borderNode).Select(node => node.Bounds));
                    }
                }
            }
            else if (borderNode.Relationship == BorderNodeRelationship.Sibling)
            {
                if (borderNode.Multiplicity == BorderNodeMultiplicity.Single)
                {
                    // Flat Sequence has tunnels sitting in between the cases and on the outside
                    var terminals = borderNode.PrimarySiblingTerminals;
                    var diagrams = terminals.Select(t => t.Diagram);
                    // Ordering by Left makes the result independent of the order the terminals are
                    // stored in, so the first diagram is always the one on the left.
                    var orderedDiagrams = diagrams.OrderBy(d => d.Left);
                    var diagramEnumerator = orderedDiagrams.GetEnumerator();

                    // Only the two leftmost sibling diagrams are read; CheckModel expects a
                    // sibling tunnel to join two different frames, so the first is the left frame
                    // and the second the right one.
                    diagramEnumerator.MoveNext();
                    var firstDiagram = diagramEnumerator.Current;
                    diagramEnumerator.MoveNext();
                    var lastDiagram = diagramEnumerator.Current;

                    var firstBounds = firstDiagram.Bounds;
                    // The tunnel is centred in the gap between the two frames: the midpoint of the
                    // gap minus half the node width. With the first frame ending at 100, the
                    // second starting at 110 and a node 6 wide, x = 100 + 5 - 3 = 102.
                    var x = firstBounds.Right + ((lastDiagram.Bounds.Left - firstDiagram.Bounds.Right) / 2.0) - (borderNode.Width / 2.0);

                    return new RectangleGuide(
                        new Rect(x, firstDiagram.Bounds.Top, borderNode.Width, firstDiagram.Bounds.Height),
                        RectangleSides.All,
                        BorderNodeDocking.Size,
                        new Thickness(),
                        BorderNodes.Where(node => node != borderNode).Select(node => node.Bounds));
                }
            }

            // Any other relationship or multiplicity falls back to the whole outer rectangle.
            return new RectangleGuide(
                    new Rect(0d, 0d, Width, Height),
                    RectangleSides.All,
                    BorderNodeDocking.None,
                    OuterBorderThickness,
                    BorderNodes.Where(node => node != borderNode).Select(node => node.Bounds));
        }

        /// <summary>
        /// Checks that the underlying model is self-consistent.
        /// </summary>
        /// <param name="context">Context that results are reported to.</param>
        /// <returns>
        /// <see langword="true"/> if validation succeeded; <see langword="false"/> otherwise.
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "FlatSequence", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "FlatSequenceDiagrams", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "NestedDiagrams", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "BorderNode", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "BorderNodes", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "FlatSequenceTunnel", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "FlatSequenceDiagram", Justification = "TODO")]
        public override bool CheckModel(ValidationContext context)
        {
            // A flat sequence with no frames is invalid; CheckView and GetGuide rely on at least
            // one frame.
            context.Assert(NestedDiagrams.Count > 0, "invalid NestedDiagrams.Count; cannot have 0 diagrams in a flat sequence");
            foreach (var borderNode in BorderNodes)
            {
                // verify the border nodes are expected
                // FlatSequence.BorderNodes assumes that the border nodes are
                // FlatSequenceTunnels and have two terminals
                context.Assert(borderNode is FlatSequenceTunnel, "invalid BorderNode; FlatSequence.BorderNodes must derive from FlatSequenceTunnel");
                // GetGuide reads two terminals for each tunnel, which this check makes sure of.
                context.Assert(borderNode.Terminals.Count == 2, "invalid BorderNode, doesn't have two terminals");

                // verify the border nodes connect within the structure
                // FlatSequence.BorderNodes[*].Terminals must be in the FlatSequence
                // and a FlatSequenceDiagram or in two different FlatSequenceDiagrams
                if (Parent is Diagram)
                {
                    // A parent tunnel must have its outer terminal on this structure's diagram and
                    // its inner terminal in one of the frames; a sibling tunnel must join two
                    // different frames of this structure. This is checked only when the parent is
                    // a diagram.
                    context.Assert(borderNode.Relationship == BorderNodeRelationship.Parent && borderNode.PrimaryOuterTerminal.Diagram == Diagram && NestedDiagrams.Contains(borderNode.PrimaryInnerTerminals.First().Diagram)
                              || borderNode.Relationship == BorderNodeRelationship.Sibling && NestedDiagrams.Contains(borderNode.PrimarySiblingTerminals.First().Diagram) && NestedDiagrams.Contains(borderNode.PrimarySiblingTerminals.Last().Diagram) && borderNode.PrimarySiblingTerminals.First().Diagram != borderNode.PrimarySiblingTerminals.Last().Diagram,
                              "invalid BorderNode, FlatSequence.BorderNodes[*].Terminals must be in the FlatSequence and a FlatSequenceDiagram or in two different FlatSequenceDiagrams");
                }
            }

            return base.CheckModel(context);
        }

        /// <summary>
        /// Checks that the graphical layout information is self-consistent.
        /// </summary>
        /// <param name="context">Context that results are reported to.</param>
        /// <returns>
        /// <see langword="true"/> if validation succeeded; <see langword="false"/> otherwise.
        /// </returns>
        public override bool CheckView(ValidationContext context)
        {
            // The layout rules are not asserted while fixing, since the layout may be inconsistent
            // until the fix runs; with no frames, First() and NestedDiagrams[0] would throw.
            if (NestedDiagrams.Count > 0 && context.State != ValidationState.Fixing)
            {
                // Width must equal both outer borders plus one inner border between each pair of
                // frames plus every frame width. Three frames 50 wide with outer borders of 4 and
                // an inner border of 2 give 4 + 4 + 2*2 + 150 = 162.
                context.Assert(Width == this.OuterBorderThickness.Right + this.OuterBorderThickness.Left + this.InnerBorderThickness * (this.NestedDiagrams.Count - 1) + this.NestedDiagrams.Sum(d => d.Width), "invalid width");

                var diagramsByHeight = this.NestedDiagrams.OrderBy(d => d.Height);
                // Sorting by height and comparing the smallest with the largest checks that every
                // frame has the same height.
                context.Assert(diagramsByHeight.First().Height == diagramsByHeight.Last().Height, "inconsistent diagram heights");

                // All frames share one height, so frame 0 stands for all of them.
                context.Assert(Height == this.OuterBorderThickness.Top + this.OuterBorderThickness.Bottom + NestedDiagrams[0].Height, "invalid height");
            }

            return base.CheckView(context);
        }

        /// <summary>
        /// Does the necessary work to set up items in the structure. This function
        /// must be called after loading a fresh structure.
        /// </summary>
        public override void EnsureView()
        {
            base.EnsureView();
            // Frame positions are recomputed after the base view setup so that a freshly loaded
            // structure meets the layout rules CheckView asserts.
            RelayoutFlatSequenceNestedDiagrams();
        }

        internal void RelayoutFlatSequenceNestedDiagrams()
        {
            double left = this.OuterBorderThickness.Left;
            foreach (var nestedDiagram in NestedDiagrams)
            {
                nestedDiagram.Left = left;
                nestedDiagram.Top = this.OuterBorderThickness.Top;
                // The height is clamped at zero so that a structure shorter than its top and
                // bottom borders does not give frames a negative height.
                nestedDiagram.Height = Math.Max(this.Height - (this.OuterBorderThickness.Top + this.OuterBorderThickness.Bottom), 0d);
                // Each frame starts after the previous frame and one inner border, so frames sit
                // side by side in list order.
                left += nestedDiagram.Width + this.InnerBorderThickness;
            }

            // The loop adds an inner border after every frame, so the last one is taken back and
            // replaced by the right outer border; the result matches the width rule in CheckView.
            left = left - this.InnerBorderThickness + this.OuterBorderThickness.Right;
            this.Width = left;
        }

        /// <summary>
        /// Makes a new tunnel of the correct type connecting the specified diagrams. The <paramref name="wire"/>
        /// property may be ignored if it is not appropriate for the tunnel that is being created.
        /// </summary>
        /// <param name="startDiagram">The first diagram in the binding.</param>
        /// <param name="endDiagram">The second diagram in the binding.</param>
        /// <param name="wire">The wire that the user is moving when the attempted to make a binding connection,
        /// in case the tunnel wants to allow user options in creating the tunnel.</param>
        /// <returns>A Tunnel, or <see langword="null"/> if there is no appropriate default tunnel for this structure.
        /// </returns>
        public override Tunnel MakeDefaultTunnel(Diagram startDiagram, Diagram endDiagram, Wire wire)
        {
            return MakeTunnel<FlatSequenceTunnel>(startDiagram, endDiagram);
        }

        /// <summary>
        /// Accepts the specified visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                // Call base visitors first for declarative visitors so that the path is in the
                // document before we visit.
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.PrePopulation)
                {
                    base.AcceptVisitor(visitor);
                }

                virtualInstrumentVisitor.VisitFlatSequence(this);

                // Call second so that operational visitors properly flatten
                // their continuous containers in the right order.
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.PostPopulation)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                // Visitors that are not IVirtualInstrumentVisitor get only the base visit.
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Gets a value indicating whether an element is resizable independent of its the minimum size.
        /// </summary>
        /// <value><see langword="true"/> if this instance is resizable; otherwise, <see langword="false"/>.
        /// </value>
        public override bool Resizable { get { return true; } }
    }
}
