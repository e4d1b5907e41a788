using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.Windows;
using System.Runtime.CompilerServices;

using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// ConfigurableFlatCaseStructure ViewModel
    /// </summary>
    public class ConfigurableFlatCaseStructure : ConfigurableCaseStructure, ISlaveSequenceTerminals
    {
        /// <summary>
        /// ctor 
        /// </summary>
        public ConfigurableFlatCaseStructure()
        {
            // Starting size equals the minimum, so a new structure is never smaller than it may be
            // resized to.
            this.MinimumSize = new Size(120, 200);
            this.Width = this.MinimumSize.Width;
            this.Height = this.MinimumSize.Height;
            // Side borders are thicker than top and bottom; EnforceDocking and CheckView both add
            // these thicknesses into the outer size.
            this.OuterBorderThickness = new Thickness(10.0, 4.0, 10.0, 4.0);
        }

        /// <summary>
        /// Gets a flattened view of this diagram.
        /// </summary>
        public override NestedDiagramLayout NestedDiagramLayout
        {
            get
            {
                return NestedDiagramLayout.FlattenedView;
            }
        }


        /// <summary>
        /// Gets a collection of diagrams that are currently visible.
        /// </summary>
        public override IEnumerable<NestedDiagram> VisibleNestedDiagrams
        {
            get
            {
                // In flat view every case is drawn at once, so all nested diagrams count as
                // visible rather than just the selected one.
                return base.NestedDiagrams;
            }
        }

        /// <summary>
        /// Gets the first nested diagram of this structure. Returns null if nothing exists.
        /// </summary>
        public override NestedDiagram PrimaryNestedDiagram
        {
            get
            {
                // FirstOrDefault gives null rather than throwing when the structure has no frames
                // yet.
                return base.NestedDiagrams.FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets or sets the selected case of the configurable structure.
        /// Will always return null because we are in flat view
        /// </summary>
        public override CaseDiagram SelectedCase
        {
            get
            {
                // No single case is selected when all frames are shown together, so callers must
                // handle null here.
                return null;
            }

            set
            {
                // Do nothing because of flat view
                return;
            }
        }

        /// <summary>
        /// Makes sure the selected case matches the highlighted case. Not applicable for flat case structure
        /// </summary>
        internal override void ValidateSelectedCase()
        {
            // Left empty because flat view has no selected case that could drift from the
            // highlighted one.
            return;
        }

        /// <summary>
        /// Checks that the dimensions of this structure match its diagrams, then calls the base check.
        /// </summary>
        /// <param name="context">Validation context to assert against</param>
        /// <returns>Result of the base check</returns>
        public override bool CheckView( ValidationContext context )
        {
            // Skipped while the structure is being validated as an old parent, since its frames
            // may be mid-move and the sizes not yet consistent.
            if ( base.NestedDiagrams.Count > 0 && context.State != ValidationState.OldParent )
            {
                // Height must equal the stacked frames plus one inner border between each pair and
                // the outer top and bottom; e.g. frames 80 and 100 with inner border 4 and outer
                // 4/4 give 4+80+4+100+4 = 192.
                context.Assert( this.Height == this.OuterBorderThickness.Bottom + this.OuterBorderThickness.Top + this.InnerBorderThickness * ( this.NestedDiagrams.Count - 1 ) + ( base.NestedDiagrams.Sum( d => d.Height ) ), "invalid height" );
                // Sorting by width lets one compare of first and last prove that every frame has
                // the same width.
                var widthSorted = base.NestedDiagrams.OrderBy( d => d.Width );
                context.Assert( widthSorted.First().Width == widthSorted.Last().Width, "inconsistent diagram widths" );
                // Width is the shared frame width plus left and right outer borders; with the
                // default 10/10 a 100-wide frame needs a 120-wide structure.
                context.Assert( this.Width == this.OuterBorderThickness.Left + this.OuterBorderThickness.Right + this.NestedDiagrams[ 0 ].Width, "invalid width" );
            }
            return base.CheckView( context );
        }

        /// <summary>
        /// Ensures dimensions of this structure based on its diagrams
        /// </summary>
        public override void EnsureView()
        {
            // Base layout runs first so the width used below is already final before frames are
            // stretched to it.
            this.CoreEnsureView();
            var yOffset = this.OuterBorderThickness.Top;
            foreach ( Diagram diagram in this.NestedDiagrams )
            {
                diagram.Top = yOffset;
                diagram.Left = this.OuterBorderThickness.Left;
                // Every frame is stretched to the inner width, which keeps the equal-width rule
                // that CheckView asserts.
                diagram.Width = this.Width - ( this.OuterBorderThickness.Left + this.OuterBorderThickness.Right );
                yOffset += diagram.Height + this.InnerBorderThickness;
            }
            // The loop adds an inner border after every frame, so the last one is taken back
            // before the bottom border is added; with no frames this leaves top minus inner plus
            // bottom.
            yOffset = yOffset - this.InnerBorderThickness + this.OuterBorderThickness.Bottom;
            this.Height = yOffset;
        }

        /// <summary>
        /// Calls <see cref="ConfigurableCaseDiagram.SnapSequenceNodesToCenter"/> for all case diagrams.
        /// </summary>
        public void SnapSequenceNodesToCenter()
        {
            foreach ( ConfigurableCaseDiagram confCaseDiagram in this.NestedDiagrams )
            {
                confCaseDiagram.SnapSequenceNodesToCenter();
            }
        }

        /// <summary>
        /// Does slaving of the structures sequence wire as well as the elements inside
        /// the structure
        /// </summary>
        public override void KeepSequenceTerminalsInLine()
        {
            // The wire between frames is placed before the base pass so the base aligns the inner
            // terminals against the new paired call position.
            this.SlaveSequenceLineBetweenFrames();
            base.KeepSequenceTerminalsInLine();
        }

        /// <summary>
        /// Slaves the main sequence line between the top and second structures in the structure
        /// </summary>
        public void SlaveSequenceLineBetweenFrames()
        {
            // Needs at least two frames; with fewer the index into the second frame throws.
            var bottomOfFirstFrame = this.NestedDiagrams[ 0 ].Bounds.Bottom;
            var topOfSecondFrame = this.NestedDiagrams[ 1 ].Bounds.Top;
            // The sum is rounded to an integer before halving, so the midpoint snaps to whole
            // units; e.g. bottom 100.4 and top 104.4 give 204 / 2 = 102.
            var midPoint = Convert.ToInt32( bottomOfFirstFrame + topOfSecondFrame ) / 2;
            // The midpoint is in this structure's coordinates and must be moved into the owning
            // diagram's coordinates before comparing with the paired call.
            var transformedMidPointPair = this.TransformPoint( new Point( 0.0, midPoint ), this.Diagram );
            var newY = transformedMidPointPair.Y;
            // Shifts the paired call so its sequence-in hotspot lands on the midpoint, by the gap
            // between the hotspot and the target Y.
            this.SetPairedTopKeepingAwayFromTopAndBottom( this.PairedConfigurableMethodCall, this.PairedConfigurableMethodCall.Top + newY - this.PairedConfigurableMethodCall.SequenceInTerminal.HotspotDiagramPoint.Point.Y );
        }

        /// <summary>
        /// Accepts a visitor for this element
        /// </summary>
        /// <param name="visitor">Visitor to accept</param>
        public override void AcceptVisitor(NationalInstruments.SourceModel.Modeling.IElementVisitor visitor)
        {
            var visitorAsVI = visitor as NationalInstruments.LabVIEW.VI.SourceModel.IVirtualInstrumentVisitor;
            if (visitorAsVI != null)
            {
                // Visitors choose whether the base visit runs before or after the type-specific
                // one; with neither setting it is not run for them at all.
                if (visitorAsVI.BaseCalling == NationalInstruments.SourceModel.Modeling.ElementVisitorBaseCalling.BeforeVisitTypeSpecific)
                {
                    base.AcceptVisitor(visitor);
                }
                visitorAsVI.VisitConfigurableFlatCaseStructure(this);
                if (visitorAsVI.BaseCalling == NationalInstruments.SourceModel.Modeling.ElementVisitorBaseCalling.AfterVisitTypeSpecific)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                // Visitors that are not VI visitors only get the base handling.
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Gets the sequence terminal that is the "Master" for the specified node. In the case of
        /// a single structure view, the Master is the terminal in the structure, even if the relocation node is
        /// in another case structure in the VI.
        /// </summary>
        /// <param name="n">The node to get the sequence terminal for.</param>
        /// <returns>The master sequence terminal.</returns>
        public override NodeTerminal GetMasterSequenceTerminal(Node n)
        {
            if(n is SequenceNode)
            {
                // Assumes every sequence node here sits directly in a case diagram of this kind;
                // any other diagram type makes the cast throw.
                var parentCaseDiagram = (ConfigurableCaseDiagram)n.Diagram;
                // Null when the frame has no left sequence node, so callers must handle a missing
                // master.
                return parentCaseDiagram.LeftSequenceNode == null ? null : parentCaseDiagram.LeftSequenceNode.SequenceTerminal;
            }

            return base.GetMasterSequenceTerminal(n);
        }
    }
}
