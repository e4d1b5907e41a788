using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Base class for source model representation of structures such as <see cref="SequenceStructure"/>.
    /// </summary>
    public abstract class SequenceStructure : Structure
    {
        /// <summary>
        /// Property symbol for the Autogrow property
        /// </summary>
        public static readonly PropertySymbol AutoGrowPropertySymbol = ExposeAutoGrowProperty<SequenceStructure>(true);

        /// <summary>
        /// Runs once as a post-parse fixup, because tunnels are persisted without their border
        /// nodes. It assigns each two-terminal tunnel its terminal roles and alias targets from the
        /// identifiers stored on the terminals. Requires at least one nested diagram, since Last()
        /// throws on an empty sequence.
        /// </summary>
        private static void SetupSequenceStructureTunnels(SequenceStructure sequenceStructure)
        {
            // we're serializing tunnels without BorderNodes, so make sure they're created
            sequenceStructure.EnsureView(EnsureViewHints.GenerateNested);
            // find the wires contained in each nested diagram and create a BorderNode for each
            var frameNestedDiagrams = new List<float>(sequenceStructure.NestedDiagrams.Count() + 1);
            // The list collects one x per frame boundary: the middle of the left outer border, the
            // middle of each inner border, and finally the middle of the right outer border. For
            // example, a frame at X=10 after a 5-wide inner border yields 7.5.
            bool first = true;
            foreach (var diagram in sequenceStructure.NestedDiagrams)
            {
                // Only the first frame is preceded by the outer left border; every later frame is
                // preceded by an inner border between frames.
                var borderThickness = first ? sequenceStructure.OuterBorderThickness.Left : sequenceStructure.InnerBorderThickness;
                first = false;
                borderThickness /= 2.0f; // we want the middle of left/right borders for nested diagrams
                frameNestedDiagrams.Add(diagram.Bounds.X - borderThickness);
            }

            {
                // The closing boundary sits halfway into the right outer border after the last
                // frame, which gives N frames N+1 boundaries.
                var diagram = sequenceStructure.NestedDiagrams.Last();
                frameNestedDiagrams.Add(diagram.Bounds.X + diagram.Bounds.Width + sequenceStructure.OuterBorderThickness.Right / 2.0f);
            }

            // check for the presence of a tunnel by looking for borderNodes
            foreach (var borderNode in sequenceStructure.BorderNodes)
            {
                // Border nodes whose terminal identifiers do not match their alias parent are left
                // unwired. An expression-docked one still gets its first terminal marked as a
                // placeholder so it has a defined role.
                if (!borderNode.TerminalIdentifiersMatchAliasParent)
                {
                    if (borderNode.Docking == BorderNodeDocking.Expression)
                    {
                        borderNode.BorderNodeTerminals.First().Role = BorderNodeTerminalRole.Placeholder;
                    }

                    continue;
                }

                // both primary terminals should exist
                if (!borderNode.Terminals.HasExactly(2))
                {
                    // A tunnel whose stored terminal count is not exactly two cannot be mapped to
                    // a left and right side, so the load fails instead of producing a half-wired
                    // tunnel.
                    throw new InvalidParseException(
                        "Attempting to setup tunnels on SequenceStructure " +
                        "ID=" + sequenceStructure.Identifier.ToParsableString() +
                        " at post-parse fixup, SequenceStructure has malformed tunnel without enough terminals.");
                }

                // Terminal order is taken as stored. Which side acts as the source is decided
                // below from the identifiers, not from this order.
                var leftTerm = borderNode.BorderNodeTerminals.ElementAt(0);
                var rightTerm = borderNode.BorderNodeTerminals.ElementAt(1);
                leftTerm.Primary = true;
                rightTerm.Primary = true;
                // Each terminal identifier names either the sequence structure itself or one of
                // its frames.
                var leftTermId = ContentId.Parse(leftTerm.TerminalIdentifier);
                var rightTermId = ContentId.Parse(rightTerm.TerminalIdentifier);

                // some tunnels can have terminals that are backwards, just fix
                // the terminals up according to where they are in the sequence structure
                var isLeftTermonSequence = leftTermId == sequenceStructure.Identifier;
                var isRightTermonSequence = rightTermId == sequenceStructure.Identifier;

                // When both terminals point at frames, the tunnel is a frame-to-frame passage.
                // Each placeholder is aliased to the frame its identifier names. First() throws if
                // no frame has that identifier.
                if (!isLeftTermonSequence && !isRightTermonSequence)
                {
                    // neither terminals are on the sequence, so set their roles to indicate a wire tunnel
                    leftTerm.Role = rightTerm.Role = BorderNodeTerminalRole.Placeholder;

                    // set up alias targets. placeholders can only have aliases pointing at nested diagrams.
                    sequenceStructure.NestedDiagrams.First(diagram => diagram.Identifier == leftTermId)
                        .AddTerminalAlias(leftTerm);
                    sequenceStructure.NestedDiagrams.First(diagram => diagram.Identifier == rightTermId)
                        .AddTerminalAlias(rightTerm);
                }
                else if (isLeftTermonSequence)
                {
                    // The terminal that names the structure is the outside source. The other
                    // terminal becomes a sink aliased into the frame it names.
                    leftTerm.Role = BorderNodeTerminalRole.Source;
                    sequenceStructure.AddTerminalAlias(leftTerm);

                    // set up alias targets. right sinks can only have aliases pointing at nested diagrams.
                    rightTerm.Role = BorderNodeTerminalRole.Sink;
                    sequenceStructure.NestedDiagrams.First(diagram => diagram.Identifier == rightTermId)
                        .AddTerminalAlias(rightTerm);
                }
                else
                {
                    // This is the mirror case: the right terminal names the structure, so the left
                    // terminal is the sink inside a frame.
                    rightTerm.Role = BorderNodeTerminalRole.Source;
                    sequenceStructure.AddTerminalAlias(rightTerm);

                    // set up alias targets. left sinks can only have aliases pointing at nested diagrams.
                    leftTerm.Role = BorderNodeTerminalRole.Sink;
                    sequenceStructure.NestedDiagrams.First(diagram => diagram.Identifier == leftTermId)
                        .AddTerminalAlias(leftTerm);
                }

                // The border node's view is generated only after its terminals have roles and
                // aliases.
                borderNode.EnsureView(EnsureViewHints.GenerateNested);
            }
        }

        /// <inheritdoc/>
        protected override void Initialize(IElementCreateInfo info)
        {
            // Tunnel setup is deferred to a post-parse fixup because the frames and border nodes
            // must all exist before the terminal identifiers can be resolved.
            base.Initialize(info);

            // For sequence structure, tunnels are set up after parsing.
            if (info.ForParse)
            {
                info.FixupRegistrar.RegisterPostParseFixup(
                    this,
                    (element, services) =>
                    SetupSequenceStructureTunnels(this));
            }
        }

        /// <summary>Gets inner border thickness of the sequence structure.</summary>
        /// <seealso cref="Structure.InnerBorderThickness"/>
        public override float InnerBorderThickness
        {
            // These fixed thicknesses feed both the relayout arithmetic and the width and height
            // checks in CheckView. Changing one changes the expected structure size.
            get { return 5.0f; }
        }

        /// <summary>Gets outer border thickness of the sequence structure.</summary>
        /// <seealso cref="Structure.OuterBorderThickness"/>
        public override SMThickness OuterBorderThickness
        {
            // Left and right are 5, top and bottom are 10, so the frame height equals the
            // structure height minus 20.
            get { return (SMThickness)new Thickness(5.0, 10.0, 5.0, 10.0); }
        }

        /// <inheritdoc/>
        public override NestedDiagramLayout NestedDiagramLayout
        {
            get { return NestedDiagramLayout.Horizontal; }
        }

        /// <summary>
        /// Resolve a subpart identity to an element.
        /// </summary>
        /// <param name="subpartId">The id of a subpart.</param>
        /// <returns>The element the subpart id refers to.</returns>
        /// <seealso cref="Element.ResolveSubpartIdentity"/>
        public override Element ResolveSubpartIdentity(string subpartId)
        {
            return this;
        }

        /// <inheritdoc/>
        public override IEnumerable<NestedDiagram> VisibleNestedDiagrams
        {
            get { return NestedDiagrams; }
        }

        /// <summary>
        /// Get these a guide describing the valid region of this border node
        /// </summary>
        /// <param name="borderNode">The border node used to look up the guide.</param>
        /// <returns>A guide.</returns>
        /// <seealso cref="Element.GetGuide"/>
        public override IBorderNodeGuide GetGuide(BorderNode borderNode)
        {
            // Every guide returned here docks to the bottom and excludes the bounds of all other
            // border nodes, so nodes cannot overlap.
            SMPoint maxXY = GetMaxXYForBorderNode(this, borderNode);
            // find the longest diagram and use that for determining max y of border nodes, excluding borderNodes
            float yMax = maxXY.Y + borderNode.Height + OuterBorderThickness.Bottom;

            // find the widest diagram and use that for determining max x of border nodes, excluding borderNodes
            float xMax = maxXY.X + borderNode.Width + OuterBorderThickness.Right;

            // A single tunnel into one frame is confined to that frame's span. The outer edges
            // stay open only where the frame touches the structure's outer border.
            if (borderNode.Relationship == BorderNodeRelationship.CrossNestedDiagram &&
                borderNode.Multiplicity == BorderNodeMultiplicity.One)
            {
                NestedDiagram primaryTargetDiagram = borderNode.PrimaryInnerTerminals.First().Diagram as NestedDiagram;
                var thickness = OuterBorderThickness;

                // A single frame is both first and last, so the whole structure is available, just
                // as in the default case but with overflow allowed.
                if (IsFirstNestedDiagram(primaryTargetDiagram) && IsLastNestedDiagram(primaryTargetDiagram))
                {
                    // special case for the only diagram (rugrats/DiscardExternalBufferNode.vi)
                    return new RectangleBorderNodeGuide(
                        new SMRect(0, 0, xMax, yMax),
                        RectangleSides.Left |
                            RectangleSides.Top |
                            RectangleSides.Right |
                            RectangleSides.Bottom,
                        BorderNodeDocking.Bottom,
                        thickness,
                        BorderNodes.Where(node => node != borderNode).Select(node => node.Bounds))
                    { EdgeOverflow = 4 };
                }
                
                if (IsFirstNestedDiagram(primaryTargetDiagram))
                {
                    // A first frame shares its right edge with an inner border, so that side has
                    // no outer thickness and is not a valid side.
                    thickness.Right = 0;

                    return new RectangleBorderNodeGuide(
                        new SMRect(0, 0, primaryTargetDiagram.Bounds.Right, yMax),
                        RectangleSides.Left | RectangleSides.Top | RectangleSides.Bottom,
                        BorderNodeDocking.Bottom,
                        thickness,
                        BorderNodes.Where(node => node != borderNode).Select(node => node.Bounds))
                    { EdgeOverflow = 4 };
                }
                
                if (IsLastNestedDiagram(primaryTargetDiagram))
                {
                    // A last frame is open on the right. Its width is extended by the right outer
                    // thickness so the guide reaches the outer edge.
                    thickness.Left = 0;

                    return new RectangleBorderNodeGuide(
                        new SMRect(
                            primaryTargetDiagram.Bounds.Left,
                            0,
                            primaryTargetDiagram.Bounds.Width + thickness.Right,
                            yMax),
                        RectangleSides.Top | RectangleSides.Right | RectangleSides.Bottom,
                        BorderNodeDocking.Bottom,
                        thickness,
                        BorderNodes.Where(node => node != borderNode).Select(node => node.Bounds))
                    { EdgeOverflow = 4 };
                }
                
                // A middle frame has inner borders on both sides, so only the top and bottom
                // remain valid.
                thickness.Left = 0;
                thickness.Right = 0;
                var bounds = primaryTargetDiagram.Bounds;
                return new RectangleBorderNodeGuide(
                    new SMRect(
                        bounds.Left,
                        0,
                        bounds.Width,
                        yMax),
                    RectangleSides.Top | RectangleSides.Bottom,
                    BorderNodeDocking.Bottom,
                    thickness,
                    BorderNodes.Where(node => node != borderNode).Select(node => node.Bounds))
                { EdgeOverflow = 4 };
            }
            else if (borderNode.Relationship == BorderNodeRelationship.CrossSiblingDiagram &&
                borderNode.Multiplicity == BorderNodeMultiplicity.One)
            {
                // A passage between sibling frames must join exactly two distinct frames. They are
                // ordered by x so the node can be centred in the gap between them.
                IEnumerable<Diagram> siblingDiagrams = borderNode.PrimarySiblingTerminals.Select(t => t.Diagram).Distinct();
                Log.Assert(1453026168, siblingDiagrams.Count() == 2, "SequenceStructure assertion failure");
                var orderedSiblings = siblingDiagrams.OrderBy(d => d.Left).GetEnumerator();
                orderedSiblings.MoveNext();
                var leftDiagram = orderedSiblings.Current;
                orderedSiblings.MoveNext();
                var rightDiagram = orderedSiblings.Current;
                // This keeps the same bottom margin that yMax had relative to the structure
                // height, now measured against the left frame's height.
                yMax = leftDiagram.Bounds.Height - (Height - yMax);

                return new RectangleBorderNodeGuide(
                        new SMRect(
                            leftDiagram.Bounds.Right + (rightDiagram.Bounds.Left - leftDiagram.Bounds.Right) / 2 - borderNode.Width / 2,
                            leftDiagram.Bounds.Top,
                            borderNode.Width,
                            yMax),
                        RectangleSides.Left | RectangleSides.Top | RectangleSides.Right,
                        BorderNodeDocking.Bottom,
                        new SMThickness(),
                        BorderNodes.Where(node => node != borderNode).Select(node => node.Bounds));
            }
            else
            {
                return new RectangleBorderNodeGuide(
                    new SMRect(0, 0, xMax, yMax),
                    RectangleSides.Left | RectangleSides.Top | RectangleSides.Right | RectangleSides.Bottom,
                    BorderNodeDocking.Bottom,
                    OuterBorderThickness,
                    BorderNodes.Where(node => node != borderNode).Select(node => node.Bounds));
            }
        }

        /// <summary>This method retrieves the desired Width and Height for a borderNode.</summary>
        /// <param name="borderNode">The borderNode for which to Measure.</param>
        /// <returns>The desired width for this border node.</returns>
        public override SMSize GetDesiredBorderNodeSize(BorderNode borderNode)
        {
            // Both top and bottom docking count here, because the name only reflects the bottom
            // case.
            bool isBottomDocking = borderNode.Docking.Equals(BorderNodeDocking.Top) || borderNode.Docking.Equals(BorderNodeDocking.Bottom);

            var measure = base.GetDesiredBorderNodeSize(borderNode);

            if (isBottomDocking)
            {
                // Horizontal-edge nodes get one fixed height. Width keeps the base measurement.
                measure.Height = 18.0f; // Set the height of the bottom border node to be a uniform height
            }

            return measure;
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            base.EnsureView(hints);
            // Frames are relaid out after every view update, so their positions always follow from
            // their widths and the structure height.
            RelayoutSequenceStructureNestedDiagrams();
        }

        /// <summary>
        /// Verifies the geometry information of this element and its child elements.  
        /// For example, one could verify that an element does not exceed its parent bounds, or that transitions are properly aligned with the connection
        /// bar of a state.
        /// </summary>
        /// <param name="context">Context containing the <see cref="ValidationState"/> and the
        /// <see cref="ValidationAssert"/> delegate used to validate this element.</param>
        /// <returns>true if this instance is valid; otherwise, false.</returns>
        /// <seealso cref="IValidatableModel.CheckView"/>
        public override bool CheckView(ValidationContext context)
        {
            // The check is skipped while validation is in progress or when there are no frames.
            // For example, 3 frames of widths 60, 60 and 60 give an expected width of 5+5+5*2+180
            // = 200.
            if (NestedDiagrams.Any() && context.State != ValidationState.InProgress)
            {
                // the width of the structure should be equal to the width of each diagram + the border thicknesses + the various inner border thickness between diagrams
                context.Assert(StockDiagramGeometries.CompareFloatsWithGridTolerance(
                    Width, 
                    OuterBorderThickness.Right + OuterBorderThickness.Left + InnerBorderThickness * (NestedDiagrams.Count() - 1) + NestedDiagrams.Sum(d => d.Width)), "invalid width");

                // All frames must share one height. Comparing the shortest with the tallest covers
                // every pair.
                var sortedNestedDiagrams = NestedDiagrams.OrderBy(d => d.Height);
                context.Assert(StockDiagramGeometries.CompareFloatsWithGridTolerance(sortedNestedDiagrams.First().Height, sortedNestedDiagrams.Last().Height), "inconsistent diagram heights");
                context.Assert(
                    StockDiagramGeometries.CompareFloatsWithGridTolerance(
                        Height,
                        OuterBorderThickness.Top + OuterBorderThickness.Bottom + NestedDiagrams.ElementAt(0).Height), "invalid height");
            }

            return base.CheckView(context);
        }

        /// <summary>
        /// This is the public entry point. The true flag allows exactly one shrink pass followed by
        /// one recursive relayout.
        /// </summary>
        internal void RelayoutSequenceStructureNestedDiagrams()
        {
            RelayoutSequenceStructureNestedDiagramsCore(true);
        }

        private void RelayoutSequenceStructureNestedDiagramsCore(bool firstCall)
        {
            // Frames are placed left to right, with outer left border, then frame, then inner
            // border, and so on. Each frame's height is clamped at zero when the structure is
            // shorter than its top and bottom borders.
            float left = OuterBorderThickness.Left;
            foreach (var diagram in NestedDiagrams)
            {
                // move the diagram and set its height to match the sequence structure's
                diagram.Left = left;
                diagram.Top = OuterBorderThickness.Top;
                diagram.Height = Math.Max(Height - (OuterBorderThickness.Top + OuterBorderThickness.Bottom), 0.0f);
                left += diagram.Width + InnerBorderThickness;
            }

            // update the width of the structure
            left = left - InnerBorderThickness + OuterBorderThickness.Right;

            // Enlarge the last diagram just enough to be bigger than the minimum size
            if (left < MinimumSize.Width && NestedDiagrams.Any())
            {
                var diagram = NestedDiagrams.Last();
                float dif = MinimumSize.Width - left;
                diagram.Width += dif;
                left = MinimumSize.Width;
            }

            var newWidth = left;

            // An overflow turns AutoGrow off and trims frames from the last one backwards, each by
            // at most its width above its own minimum. Amounts are rounded to 5: the excess rounds
            // up and each frame's slack rounds down. For example, an excess of 12 becomes 15 to
            // trim.
            if (newWidth > MaximumSize.Width)
            {
                Log.Assert(3787104411, firstCall, "Should only be possible to calculate larger than max size on first call");
                AutoGrow = false;
                var totalNestedDiagramsOffsetFromMax = (newWidth - MaximumSize.Width).ToNearestMultiple(5.0f, NearestMultiple.Next);
                for (var i = NestedDiagrams.Count() - 1; i >= 0 && totalNestedDiagramsOffsetFromMax != 0; i--)
                {
                    var diagram = NestedDiagrams.ElementAt(i);
                    if (diagram.Width > diagram.MinimumSize.Width)
                    {
                        var diagramOverflow = (diagram.Width - diagram.MinimumSize.Width).ToNearestMultiple(5.0f, NearestMultiple.Previous);
                        if ((totalNestedDiagramsOffsetFromMax - diagramOverflow) <= 0)
                        {
                            diagram.Width -= totalNestedDiagramsOffsetFromMax;
                            totalNestedDiagramsOffsetFromMax = 0;
                        }
                        else
                        {
                            diagram.Width -= diagramOverflow;
                            totalNestedDiagramsOffsetFromMax -= diagramOverflow;
                        }
                    }
                }
                Log.Assert(1518165370, totalNestedDiagramsOffsetFromMax == 0, "Should no longer have overflow after processing the diagrams");
                // After trimming, layout runs again with firstCall false. The recomputed width
                // then must not exceed the maximum, so Width is set on that pass.
                RelayoutSequenceStructureNestedDiagramsCore(false);
            }
            else
            {
                Width = newWidth;
            }
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // A virtual-instrument visitor gets the sequence-specific callback instead of the base
            // dispatch.
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                virtualInstrumentVisitor.VisitSequenceStructure(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
    }
}
