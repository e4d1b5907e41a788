using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Base class for sequences which contain sequence frames
    /// <para>
    ///  This is for data flow sequences.
    /// </para>
    /// </summary>
    public abstract class SequenceStructure : Structure
    {
        /// <summary>
        /// Exposes the auto grow property, enabled by default.
        /// </summary>
        public static readonly PropertySymbol AutoGrowPropertySymbol = ExposeAutoGrowProperty<SequenceStructure>(true);

        /// <summary>
        /// Runs once as a post-parse fixup, after the layout is forced so frame bounds are final.
        /// It assigns tunnel terminal roles and aliases from the terminal identifiers: a terminal
        /// whose identifier equals the structure's own identifier is the primary one, and the other
        /// is aliased to the frame it names.
        /// </summary>
        private static void SetupSequenceStructureTunnels(SequenceStructure sequenceStructure)
        {
            // Ensure in order to make layouts, because we may assume certain layout behavior below.
            sequenceStructure.EnsureView(EnsureViewHints.Layout | EnsureViewHints.Force);

            // Compute border-node widths when initially set up.
            List<float> borderNodeWidths = new List<float>(sequenceStructure.NestedDiagrams.Count() + 1);
            // Each width is a border position measured from the structure's left edge. There is
            // one entry per frame, plus a closing entry for the right edge.
            bool firstIteration = true;
            foreach (NestedDiagram nestedDiagram in sequenceStructure.NestedDiagrams)
            {
                // The first frame is set off by the outer left border, and every later frame by
                // the inner border between frames.
                float leftMargin = firstIteration ? sequenceStructure.OuterBorderThickness.Left : sequenceStructure.InnerBorderThickness;
                firstIteration = false;

                // Halving the margin puts the position on the middle of the border. For example,
                // with a 5 px inner border and a frame at X=70, the entry is 67.5.
                leftMargin /= 2.0f;
                borderNodeWidths.Add(nestedDiagram.Bounds.X - leftMargin);
            }
            // Last() throws if the structure has no frames, so this fixup assumes that at least
            // one nested diagram was parsed.
            NestedDiagram lastNestedDiagram = sequenceStructure.NestedDiagrams.Last();
            borderNodeWidths.Add(lastNestedDiagram.Bounds.X + lastNestedDiagram.Bounds.Width + (sequenceStructure.OuterBorderThickness.Right / 2.0f));

            foreach (BorderNode brdrNodeElement in sequenceStructure.BorderNodes)
            {
                // Tunnels whose identifiers do not follow the alias-parent scheme only have their
                // right-docked terminal reset to Unassigned, and they get no aliases.
                if (!brdrNodeElement.TerminalIdentifiersMatchAliasParent)
                {
                    // Must be a Always Copy or empty tunnel
                    if (brdrNodeElement.Docking == BorderNodeDocking.Right)
                    {
                        ((BorderNodeTerminal)(brdrNodeElement.Terminals.First())).Role = BorderNodeTerminalRole.Unassigned;
                    }
                    continue;
                }

                // Everything below reads exactly two terminals, so any other count is rejected as
                // a parse error instead of being partly wired.
                if (!brdrNodeElement.Terminals.HasExactly(2))
                {

                    throw new InvalidParseException(LocalizationHelpers.NotLocalized("Attempting to setup tunnels on SequenceStructure ID=") + sequenceStructure.Identifier + LocalizationHelpers.NotLocalized(" at post-parse fixup, SequenceStructure has malformed tunnel without enough terminals."));
                }
                // Terminal 0 is treated as the left side and terminal 1 as the right side.
                BorderNodeTerminal termI = (BorderNodeTerminal) brdrNodeElement.Terminals.ElementAt(0);
                BorderNodeTerminal termII = (BorderNodeTerminal) brdrNodeElement.Terminals.ElementAt(1);
                termI.Primary = true;
                termII.Primary = true;

                // Like we do in the primary diagram, we assum the left tunnel is primary.
                // Check that here.
                ContentId leftTermId = new ContentId(termI.TerminalIdentifier);
                ContentId rightTermId = new ContentId(termII.TerminalIdentifier);

                bool leftIdMatches = leftTermId == sequenceStructure.Identifier;
                bool rightIdMatches = rightTermId == sequenceStructure.Identifier;

                // The tunnel runs between two inner frames. Each terminal is aliased to the frame
                // its identifier names, and First throws if no frame has that identifier.
                if (!leftIdMatches && !rightIdMatches)
                {
                    // Neither of the outer nested diagrams claims ownership of this tunnel.
                    termI.Role = BorderNodeTerminalRole.Unassigned;
                    termII.Role = BorderNodeTerminalRole.Unassigned;

                    // Terminal 0 is aliased to the frame named by the left identifier.
                    sequenceStructure.NestedDiagrams.First(diagram => diagram.Identifier == leftTermId).AddTerminalAlias(termI);
                    sequenceStructure.NestedDiagrams.First(diagram => diagram.Identifier == rightTermId).AddTerminalAlias(termII);
                }
                else if (leftIdMatches)
                {
                    // First nested diagram has primary tunnel.
                    termI.Role = BorderNodeTerminalRole.Primary;
                    // The primary terminal is aliased to the structure itself, and the slave
                    // terminal is aliased to the inner frame it names.
                    sequenceStructure.AddTerminalAlias(termI);

                    termII.Role = BorderNodeTerminalRole.Slave;
                    sequenceStructure.NestedDiagrams.First(diagram => diagram.Identifier == rightTermId).AddTerminalAlias(termII);
                }
                else
                {
                    // Last nested diagram has primary tunnel.
                    termII.Role = BorderNodeTerminalRole.Primary;
                    sequenceStructure.AddTerminalAlias(termII);

                    termI.Role = BorderNodeTerminalRole.Slave;
                    sequenceStructure.NestedDiagrams.First(diagram => diagram.Identifier == leftTermId).AddTerminalAlias(termI);
                }

                // Forcing the layout again places the border node now that its terminal roles have
                // changed.
                brdrNodeElement.EnsureView(EnsureViewHints.Layout | EnsureViewHints.Force);
            }
        }

        /// <summary>
        /// Subclass override
        /// </summary>
        protected override void Init(IElementCreateInfo info)
        {
            // Base initialisation runs first so that the fixup registrar is set up before the
            // tunnel fixup is registered.
            base.Init(info);

            if (info.ForParse)
            {
                // Tunnel setup has to wait until the whole structure, including its frames and
                // border nodes, has been parsed.
                info.FixupRegistrar.RegisterPostParseFixup(this, (Element element, IElementServices services) =>
                {
                    SetupSequenceStructureTunnels(this);
                });
            }
        }

        /// <summary>
        /// We want to use Relayout layouts (hence the name).
        /// </summary>
        public override NestedDiagramLayout NestedDiagramLayout
        {
            get
            {
                return NestedDiagramLayout.Relayout;
            }
        }

        /// <summary>
        /// Five pixel inner thickness between the nested diagrams.
        /// </summary>
        public override float InnerBorderThickness
        {
            get
            {
                return 5;
            }
        }

        /// <summary>
        /// Outer border is sensitive to position of border nodes.
        /// </summary>
        public override SMThickness OuterBorderThickness
        {
            get
            {
                // Use WPF Thickness here.
                return (SMThickness)new Thickness(5, 10, 5, 10);
            }
        }

        /// <summary>
        /// Resolve the sub-part identifier
        /// </summary>
        /// <param name="subpartId">the subpart identifier to resolve</param>
        /// <returns>the element the subpart identifier matches</returns>
        public override Element ResolveSubpartIdentity(string subpartId)
        {
            return this;
        }

        /// <summary>
        /// Nested diagrams provide the visible nested diagrams
        /// </summary>
        public override IEnumerable<NestedDiagram> VisibleNestedDiagrams
        {
            get { return NestedDiagrams; }
        }

        /// <summary>
        /// Creates a guide for a given border node. Sequence structure
        /// must invert the guides for top and bottom border nodes.
        /// </summary>
        /// <param name="borderNode">a border node on this structure</param>
        /// <returns>the border node's guide</returns>
        public override IBorderNodeGuide GetGuide(BorderNode borderNode)
        {
            // The guide spans from the origin to the border node's furthest allowed position, plus
            // its own size and the outer border.
            SMPoint location = GetMaxXYForBorderNode(this, borderNode);
            float height = location.Y + borderNode.Height + this.OuterBorderThickness.Bottom;
            float width = location.X + borderNode.Width + this.OuterBorderThickness.Right;

            // A mirrored border node gets a guide limited to the frame of its primary inner
            // terminal. Outer borders shared with other frames are zeroed and those sides are
            // dropped, so the node stays on its own frame.
            if (borderNode.Relationship == BorderNodeRelationship.Mirrored
                && borderNode.Multiplicity == BorderNodeMultiplicity.Many)
            {
                // Exclude ourselves from any possibly obstructing border node bounds.
                NestedDiagram diagram = ((Terminal)borderNode.PrimaryInnerTerminals.First()).Diagram as NestedDiagram;
                SMThickness overflow = this.OuterBorderThickness;
                // With only one frame, the whole structure is usable on all four sides.
                if (this.IsFirstNestedDiagram(diagram) && this.IsLastNestedDiagram(diagram))
                {
                    return new RectangleBorderNodeGuide(
                        new SMRect(0, 0, width, height),
                        RectangleSides.Bottom | RectangleSides.Left | RectangleSides.Right | RectangleSides.Top,
                        BorderNodeDocking.Bottom,
                        overflow,
                        this.BorderNodes.Where(node => (node != borderNode)).Select(node => node.Bounds))
                        {
                            EdgeOverflow = 4.0f
                        };
                }
                else if (this.IsFirstNestedDiagram(diagram))
                {
                    // The first frame may not overflow to the right into the next frame.
                    overflow.Right = 0;
                    return new RectangleBorderNodeGuide(
                        new SMRect(0, 0, diagram.Bounds.Right, height),
                        RectangleSides.Bottom | RectangleSides.Left | RectangleSides.Top,
                        BorderNodeDocking.Bottom,
                        overflow,
                        this.BorderNodes.Where(node => (node != borderNode)).Select(node => node.Bounds))
                        {
                            EdgeOverflow = 4.0f
                        };
                }
                else if (this.IsLastNestedDiagram(diagram))
                {
                    // The last frame may not overflow to the left into the previous frame.
                    overflow.Left = 0;
                    return new RectangleBorderNodeGuide(
                        new SMRect(diagram.Bounds.Left, 0, diagram.Bounds.Width + overflow.Right, height),
                        RectangleSides.Bottom | RectangleSides.Right | RectangleSides.Top,
                        BorderNodeDocking.Bottom,
                        overflow,
                        this.BorderNodes.Where(node => (node != borderNode)).Select(node => node.Bounds))
                        {
                            EdgeOverflow = 4.0f
                        };
                }
                else
                {
                    // A middle frame only allows the top and bottom edges within its own width.
                    overflow.Left = 0;
                    overflow.Right = 0;
                    SMRect bounds = diagram.Bounds;
                    return new RectangleBorderNodeGuide(
                        new SMRect(bounds.Left, 0, bounds.Width, height),
                        RectangleSides.Bottom | RectangleSides.Top,
                        BorderNodeDocking.Bottom,
                        overflow,
                        this.BorderNodes.Where(node => (node != borderNode)).Select(node => node.Bounds))
                        {
                            EdgeOverflow = 4.0f
                        };
                }
            }

            // A sibling node is a tunnel between two adjacent frames. The code expects exactly two
            // distinct frames and centres the guide on the gap between them.
            if (borderNode.Relationship == BorderNodeRelationship.Sibling
                && borderNode.Multiplicity == BorderNodeMultiplicity.Many)
            {
                IEnumerable<Diagram> siblingBorderNodeDiagrams = borderNode.PrimarySiblingTerminals
                    .Select(t => t.Diagram)
                    .Distinct();
                Log.Assert(1453026168,
                    siblingBorderNodeDiagrams.Count() == 2,
                    "SequenceStructure assertion failure");

                // Sorting by Left makes the first element the left frame and the second the right
                // frame.
                var tuple = siblingBorderNodeDiagrams.OrderBy(d => d.Left).GetEnumerator();
                tuple.MoveNext();
                Diagram leftDiagram = tuple.Current;
                tuple.MoveNext();
                Diagram rightDiagram = tuple.Current;
                // The height is the frame height less the part of the structure height that is not
                // covered by the guide height computed above.
                height = leftDiagram.Bounds.Height - (this.Height - height);
                // we need to pad the negative factor by the size of the border in left/right so we can have individual borderNodes in both the
                // horizontal and vertical direction
                return new RectangleBorderNodeGuide(
                    new SMRect(leftDiagram.Bounds.Right + ((rightDiagram.Bounds.Left - leftDiagram.Bounds.Right) / 2) - (borderNode.Width / 2), leftDiagram.Bounds.Top, borderNode.Width, height),
                    RectangleSides.Top | RectangleSides.Bottom | RectangleSides.Left | RectangleSides.Right,
                    BorderNodeDocking.Right,
                    new SMThickness(),
                    this.BorderNodes.Where(node => (node != borderNode)).Select(node => node.Bounds));
            }

            // All other border nodes get a guide covering the whole structure, with the full outer
            // border.
            return new RectangleBorderNodeGuide(
                        new SMRect(0, 0, width, height),
                        RectangleSides.Bottom | RectangleSides.Left | RectangleSides.Right | RectangleSides.Top,
                        BorderNodeDocking.Bottom,
                        this.OuterBorderThickness,
                        this.BorderNodes.Where(node => (node != borderNode)).Select(node => node.Bounds));
        }

        /// <summary>
        /// Sequence frames are 18 pixels high
        /// </summary>
        /// <param name="borderNode">the border node under consideration</param>
        /// <returns>the desired size of the border node</returns>
        public override SMSize GetDesiredBorderNodeSize(BorderNode borderNode)
        {
            // Only top-docked nodes get the fixed 18 px height, and the other sizes come from the
            // base class.
            bool top = borderNode.Docking == BorderNodeDocking.Top || borderNode.Docking == BorderNodeDocking.TopLeft;
            SMSize size = base.GetDesiredBorderNodeSize(borderNode);
            if (top)
            {
                size.Height = 18;
            }

            return size;
        }

        /// <summary>
        /// Ensures the view
        /// </summary>
        /// <param name="hints">hints</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // The base layout runs first so that autogrow has already set this structure's height
            // before the frames are laid out against it.
            base.EnsureView(hints);

            this.RelayoutSequenceStructureNestedDiagrams();
        }

        /// <summary>
        /// Checks the view
        /// </summary>
        /// <param name="context">validation context</param>
        /// <returns>whether the constraint holds</returns>
        public override bool CheckView(ValidationContext context)
        {
            // Only perform the check when the structure has nested diagrams.  Since AutoGrowthWithContents
            // is on by default (and sequence structures need this to be on), it is possible that at design time a
            // sequence structure is temporarily without nested diagrams.  This will cause an assertion to be raised by
            // StockDiagramGeometries so should be avoided when possible.
            if (this.NestedDiagrams.Any() && context.State != ValidationState.New)
            {
                // The invariant is that width equals both outer borders, plus one inner border per
                // gap, plus the sum of the frame widths. For example, with 3 frames of 60 px each
                // the width is 5+5+2*5+180 = 200.
                context.Assert(
                    StockDiagramGeometries.CompareFloats(
                        this.Width,
                        this.OuterBorderThickness.Right + this.OuterBorderThickness.Left + this.InnerBorderThickness * (this.NestedDiagrams.Count() - 1) + NestedDiagrams.Sum(d => d.Width),
                        0.01f),
                    "invalid width");
                // All frames must share one height, so comparing the smallest with the largest is
                // enough.
                var heights = NestedDiagrams.OrderBy(d => d.Height);
                context.Assert(
                    StockDiagramGeometries.CompareFloats(
                        heights.First().Height,
                        heights.Last().Height,
                        0.01f),
                    "inconsistent diagram heights");
                // Height is one frame height plus the top and bottom outer borders, for example
                // 50+10+10 = 70.
                context.Assert(
                    StockDiagramGeometries.CompareFloats(
                        this.Height,
                        this.OuterBorderThickness.Top + this.OuterBorderThickness.Bottom + this.NestedDiagrams.ElementAt(0).Height,
                        0.01f),
                    "invalid height");
            }
            return base.CheckView(context);
        }

        internal void RelayoutSequenceStructureNestedDiagrams()
        {
            RelayoutSequenceStructureNestedDiagramsCore(true);
        }

        /// <summary>
        /// Frames are laid out left to right with one inner border between them. Then the width is
        /// clamped between the minimum and maximum sizes, and the method recurses at most once if
        /// the result was too wide.
        /// </summary>
        private void RelayoutSequenceStructureNestedDiagramsCore(bool firstCall)
        {
            // Don't need to worry about autogrow here, since we'll know what
            // our height is and the sequence structure's EnsureView method's
            // call to the base class... will react to that setting.

            // Do our framewise layout code here, instead of the nested diagram layout
            // because we can't implement this with defaults and custom style props
            // alone because we have different geometric behaviors for first, last,
            // and middle frames.

            float x = OuterBorderThickness.Left;
            foreach (Diagram diagram in this.NestedDiagrams)
            {
                diagram.Left = x;
                diagram.Top = this.OuterBorderThickness.Top;
                // Set height first because this can affect width due to the (above) autogrow.
                diagram.Height = Math.Max(this.Height - (this.OuterBorderThickness.Top + this.OuterBorderThickness.Bottom), 0);
                x += diagram.Width + InnerBorderThickness;
            }

            // The loop added an inner border after the last frame as well, so that one is replaced
            // here by the right outer border.
            x = x - InnerBorderThickness + OuterBorderThickness.Right; // We overflow by an extra Inner.

            // Expand smallest frame to ensure minimum size
            if (x < this.MinimumSize.Width && this.NestedDiagrams.Count() > 0)
            {
                // Any shortfall below the minimum width goes entirely to the last frame.
                Diagram last = (Diagram)(this.NestedDiagrams.Last());
                float overflowSize = this.MinimumSize.Width - x;
                last.Width += overflowSize;
                x = this.MinimumSize.Width;
            }

            // Check if we are less than the max size
            float scaledWidthToSet = x;
            // The second call must never get here, because the frames have already been shrunk to
            // fit.
            if (scaledWidthToSet > this.MaximumSize.Width)
            {
                // This part of this method should only happen on the first call.
                Log.Assert(3787104411, firstCall, "Should only be possible to calculate larger than max size on first call");

                // store stying for what will be changed
                this.AutoGrow = false;
                // The overflow is rounded up to a multiple of 5, so the whole excess is reclaimed.
                // For example, 13 px over becomes 15.
                float overflow = (scaledWidthToSet - this.MaximumSize.Width).ToNearestMultiple(5, NearestMultiple.Ceiling);

                // Use recursion to make the necessary adjustments to handle when our width gets to large after calculating our nested diagram widths
                // The order starting at the end and shrinking the nested diagrams until it fits is most likely the ones the user is working on
                for (int i = this.NestedDiagrams.Count() - 1; i >= 0 && overflow != 0; i--)
                {
                    // Frames are shrunk from the last one backwards, and frames already at minimum
                    // width are skipped.
                    var diagram = this.NestedDiagrams.ElementAt(i);
                    if (diagram.Width <= diagram.MinimumSize.Width)
                    {
                        continue;
                    }

                    // The shrinkable room is rounded down to a multiple of 5, so a frame never ends
                    // up below its minimum size.
                    float overflowAmount = (diagram.Width - diagram.MinimumSize.Width).ToNearestMultiple(5, NearestMultiple.Floor);

                    // If we don't see a larger value continue on
                    if ((overflow - overflowAmount) <= 0)
                    {
                        // We will fit now otherwise we would see a larger overflow value
                        diagram.Width -= overflow;
                        overflow = 0;
                    }
                    else
                    {
                        // Shrink the diagram to its smallest size and continue loop
                        diagram.Width -= overflowAmount;
                        overflow -= overflowAmount;
                    }
                }

                // Then recurse
                Log.Assert(1518165370, overflow == 0, "Should no longer have overflow after processing the diagrams");
                // The second pass recomputes positions and the width from the shrunk frames.
                this.RelayoutSequenceStructureNestedDiagramsCore(false);
                return;
            }

            this.Width = scaledWidthToSet;
        }

        /// <summary>
        /// Accept IVirtualInstrumentVisitor into visitor pattern
        /// </summary>
        /// <param name="visitor">Visitor to accept</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor vi = visitor as IVirtualInstrumentVisitor;
            if (vi != null)
            {
                // With a VI visitor, the base visit happens before or after the sequence visit, as
                // BaseCalling requests. Any other visitor gets only the base visit.
                if (vi.BaseCalling == ElementVisitorBaseCalling.BaseThenDerived)
                {
                    base.AcceptVisitor(visitor);
                }

                vi.VisitSequenceStructure(this);

                if (vi.BaseCalling == ElementVisitorBaseCalling.DerivedThenBase)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
    }
}
