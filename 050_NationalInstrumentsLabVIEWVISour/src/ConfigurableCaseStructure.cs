using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using NationalInstruments;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Structure with multiple cases, only one of which is visible at a time.
    /// </summary>
    public class ConfigurableCaseStructure : CaseStructure, IMergeSource, ISlaveSequenceTerminals
    {
        /// <summary>
        /// Buffer size from top of wires to top of paired node, as well as from paired node to top of guides.
        /// </summary>
        public const double PairedNodeBufferFromTop = 35d;

        /// <summary>
        /// Buffer size from bottom of wires to bottom of paired node, as well as from paired node to bottom of guides.
        /// </summary>
        public const double PairedNodeBufferFromBottom = 35d;
        /// <summary>
        /// Gets or sets the identifier of the paired method call for serialization.
        /// </summary>
        public string PairedConfigurableMethodCallIdentifierForParse { get; set; }

        /// <summary>
        /// Stores the dimensions for the navigation sequence nodes
        /// </summary>
        private Point _sequenceInDimensions;
        /// <summary>
        /// Input and output sequence nodes keep separate shared sizes. A zero component means no
        /// size has been recorded yet.
        /// </summary>
        private Point _sequenceOutDimensions;

        /// <summary>
        /// Creates a configurable case structure.
        /// </summary>
        public ConfigurableCaseStructure() : base(false)
        {
            // This variant creates no CaseSelector, so the selector type is kept in a field rather
            // than on a selector terminal.
            _selectorType = BuiltinDataType.Void;

            // The minimum size is also the starting size. SnapSidesToBuiltIns never shrinks the
            // width below this minimum.
            MinimumSize = new Size(128, 169);
            Width = MinimumSize.Width;
            Height = MinimumSize.Height;
            OuterBorderThickness = new Thickness(10, 4, 10, 3);
        }

        /// <summary>
        /// The method call driving the conditional.
        /// </summary>
        public PairedConfigurableMethodCall PairedConfigurableMethodCall { get; set; }

        /// <summary>
        /// A node containing a short wire that state data propagates from the last case to.
        /// </summary>
        public NodeTerminal SequenceOutTerminal { get; set; }
 
        /// <summary>
        /// Creates a default tunnel.
        /// </summary>
        /// <param name="startDiagram">The nested diagram to split the tunnel from.</param>
        /// <param name="endDiagram">The nested diagram to join the tunnel to.</param>
        /// <param name="wire">The first wire in the split.</param>
        /// <returns>A conditional tunnel.</returns>
        public override Tunnel MakeDefaultTunnel(Diagram startDiagram, Diagram endDiagram, Wire wire)
        {
            return MakeDefaultTunnelCore<ConfigurableCaseTunnel>(startDiagram, endDiagram, wire);
        }

        /// <summary>
        /// Gets the docking guide built for the structure.
        /// </summary>
        /// <param name="borderNode">The border node using the guide.</param>
        /// <returns>
        /// The docking guide for given bordernode.
        /// </returns>
        public override IBorderNodeGuide GetGuide(BorderNode borderNode)
        {
            // Every border node gets the same guide, so the base class's top-only docking rule for
            // the selector does not apply here.
            return new ConfigurableStructureGuide(new Rect(0, 0, Width, Height), OuterBorderThickness);
        }

        /// <summary>
        /// Whether the default case is included in the pattern as its range. For case structures, true. For conditional disable structures, false.
        /// </summary>
        public override bool PutDefaultInPattern { get { return false; } }

        /// <summary>
        /// Gets the dimensions to use for the given sequence node.  Some sequence nodes sync up their dimensions with
        /// other sequence nodes.
        /// </summary>
        /// <param name="direction">The direction of the sequence node to get the dimensions for</param>
        /// <returns>Dimensions to use for the given node</returns>
        private Point GetSequenceDimensions(Direction direction)
        {
            if (direction == Direction.Input)
            {
                return _sequenceInDimensions;
            }
            else
            {
                return _sequenceOutDimensions;
            }
        }

        /// <summary>
        /// Sets the dimensions to use for the given node
        /// </summary>
        /// <param name="dimensions">The dimensions to use</param>
        /// <param name="direction">The direction of the sequence node to set the dimensions for</param>
        private void SetSequenceDimensions(Point dimensions, Direction direction)
        {
            if (direction == Direction.Input)
            {
                _sequenceInDimensions = dimensions;
            }
            else
            {
                _sequenceOutDimensions = dimensions;
            }
        }

        /// <summary>
        /// Returns whether the changing node needs to take its dimensions from aprtner
        /// </summary>
        /// <param name="changingNode">Node that may be changing</param>
        /// <param name="dimensions">Dimensions that were just calculated</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private bool ChangingNodeNeedsUpdate(SequenceNode changingNode, Point dimensions)
        {
            // Uses exact floating-point comparison, so any difference at all counts as a needed
            // update.
            return (changingNode.Width != dimensions.X) || (changingNode.Height != dimensions.Y);
        }

        /// <summary>
        /// Updates the changing node in this case to the same dimensions as the current stored dimensions.  The dimensions
        /// will be the dimensions used by all shared nodes in this structure
        /// </summary>
        /// <param name="changingNode">Node that is being updated</param>
        public void ApplySequenceDimensions(SequenceNode changingNode)
        {
            UpdateSequenceDimensions(GetSequenceDimensions(changingNode.Direction), changingNode);
        }

        /// <summary>
        /// Update the changing node with the given dimensions
        /// </summary>
        /// <param name="dimensions">Dimensions that were just calculated</param>
        public void UpdateSequenceDimensions(Point dimensions, SequenceNode changingNode)
        {
            // A zero width or height means the size has not been measured yet. Storing it would
            // shrink the matching nodes in every case.
            if (dimensions.X == 0 || dimensions.Y == 0)
            {
                return;
            }
            Point oldDimensions = GetSequenceDimensions(changingNode.Direction);
            SetSequenceDimensions(dimensions, changingNode.Direction);
            // A new shared size is pushed to the matching sequence node in every case. If the
            // shared size is unchanged, only the node that differs from it is corrected.
            if (dimensions != oldDimensions || ChangingNodeNeedsUpdate(changingNode, dimensions))
            {
                using (IActiveTransaction transaction = TransactionManager.ShouldBeginTransaction() == BeginTransactionState.Needed ? TransactionManager.BeginTransaction("SizeAndPlaceTerminals", TransactionPurpose.UserAction) : null)                
                {
                    if (dimensions != oldDimensions)
                    {
                        // Update each diagram to match the terminal dimensions
                        foreach (ConfigurableCaseDiagram configurableDiagram in NestedDiagrams)
                        {
                            configurableDiagram.GetSequenceNode(changingNode.Direction).UpdateDimensions(dimensions);
                        }
                    }
                    else
                    {
                        changingNode.UpdateDimensions(dimensions);
                    }
                    if (transaction != null)
                        transaction.Commit();
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "Compelling reason")]
        protected void SetPairedTopKeepingAwayFromTopAndBottom(PairedConfigurableMethodCall paired, double desiredTop)
        {
            // Clamps the top so the paired node keeps 35 units of space above and below it inside
            // the structure's span. For example, with Top 100, Height 169 and a paired node height
            // 40, the top ends up between 135 and 194. If the structure is too short, the bottom
            // limit wins. The result is rounded to a whole unit.
            double newTop = Math.Max(desiredTop, Top + PairedNodeBufferFromTop);
            newTop = Math.Min(newTop, Top + Height - paired.Height - PairedNodeBufferFromBottom);
            paired.Top = Math.Round(newTop);
        }

        /// <summary>
        /// Aligns the paired configuration node with the configurable diagram configurable node.
        /// </summary>
        public void SnapPairedNodeToSide()
        {
            if (PairedConfigurableMethodCall != null)
            {
                // Places the paired node flush against the structure's left edge, touching it from
                // outside.
                PairedConfigurableMethodCall.Left = Left - PairedConfigurableMethodCall.Width;
                SetPairedTopKeepingAwayFromTopAndBottom(PairedConfigurableMethodCall, PairedConfigurableMethodCall.Top);
            }
        }

        /// <summary>
        /// Aligns the right side of the paired configuration node with the left size of the diagram.
        /// </summary>
        public void SnapSideToPairedNode()
        {
            if (PairedConfigurableMethodCall != null)
            {
                Left = PairedConfigurableMethodCall.Bounds.Right;
            }
        }

        /// <summary>
        /// Aligns the sequence terminals making sure that they are inline with the leftmost node.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "InLine",
        Justification = "two words here!")]
        public virtual void KeepSequenceTerminalsInLine()
        {
            KeepSequenceTerminalsInLineCore();
        }

        /// <summary>
        /// Aligns the sequence terminals making sure that they are inline with the leftmost node.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "InLine",
        Justification = "two words here!")]
        public void KeepSequenceTerminalsInLineCore()
        {
            // Only the paired method call provides the reference point. Without one, the outer
            // output terminal is left where it is, but each case is still aligned.
            NodeTerminal leftMostTerminal = GetMasterSequenceTerminal(this);
            if (leftMostTerminal != null)
            {
                // The hotspot is converted into the coordinate space of the enclosing diagram, so
                // its Y value can be compared with the output terminal's hotspot there.
                Point outPointInDiagramSpace = leftMostTerminal.Node.TransformPoint(leftMostTerminal.ActualHotspot, Diagram);
                double outY = outPointInDiagramSpace.Y;
                if (SequenceOutTerminal != null)
                {
                    // Shifts the output terminal by the vertical difference between hotspots so
                    // the two sequence wires line up. Its left edge is then set so it sits against
                    // the structure's right side.
                    SequenceOutTerminal.Top += outY - SequenceOutTerminal.HotspotDiagramPoint.Point.Y;
                    SequenceOutTerminal.Left = Width - SequenceOutTerminal.Width;
                }
            }

            foreach (ConfigurableCaseDiagram diagram in NestedDiagrams)
            {
                diagram.KeepSequenceTerminalsInLine();
            }
        }

        /// <summary>
        /// Snaps built ins to side.
        /// </summary>
        public void SnapBuiltInsToSides()
        {
            foreach (ConfigurableCaseDiagram diagram in NestedDiagrams)
            {
                diagram.SnapBuiltInsToSides();
            }
        }

        /// <summary>
        /// Snaps the side of the node to the diagrams built ins.
        /// </summary>
        /// <param name="configurableCaseDiagram">Diagram to snap nodes on.</param>
        public void SnapSidesToBuiltIns(ConfigurableCaseDiagram configurableCaseDiagram)
        {
            double sideLeft = configurableCaseDiagram.LeftSequenceNode.Left;
            // This is the right edge the structure should have, measured in the case diagram's own
            // coordinates.
            double desiredSideRight = configurableCaseDiagram.RightSequenceNode.Bounds.Right + configurableCaseDiagram.RightPadding - configurableCaseDiagram.DiagramWidthBasedOnLoopWidth;

            // Moves the structure's left edge onto the left sequence node.
            Left += sideLeft;
            // Shrinks the width by the computed amount, but never below MinimumSize.Width.
            Width -= Math.Min(sideLeft - desiredSideRight, Width - MinimumSize.Width);
            
            SnapBuiltInsToSides();
        }

        /// <summary>
        /// Checks the model correctness, and optionally marks incorrectness.
        /// </summary>
        /// <param name="context">The validation context to validate.</param>
        /// <returns>True if the model is wellformed.</returns>
        public override bool CheckModel(ValidationContext context)
        {
            ConfigurableMethodCall.ValidateSequenceTerminalPositioning(context, this, null, SequenceOutTerminal);

            return base.CheckModel(context);
        }

        /// <summary>
        /// Stores the selector type.
        /// </summary>
        private IDataType _selectorType;

        public override IDataType SelectorType
        {
            get { return _selectorType; }
            set
            {
                // The new value is recorded as a non-operational transaction item, and undo writes
                // the field directly.
                if (_selectorType != value)
                {
                    IDataType oldValue = _selectorType;
                    _selectorType = value;
                    TransactionRecruiter.EnlistPropertyItem(this, "SelectorType", oldValue, _selectorType, (t, _) => _selectorType = t, TransactionHints.NonOperationalChange);
                }
            }
        }

       /// <summary>
        /// Accepts a visit from an element visitor
        /// </summary>
        /// <param name="visitor">The element visitor</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor l_viVisitor)
            {
                if (l_viVisitor.BaseCalling == ElementVisitorBaseCalling.BaseBefore)
                    base.AcceptVisitor(visitor);
                l_viVisitor.VisitConfigurableCaseStructure(this);
                if (l_viVisitor.BaseCalling == ElementVisitorBaseCalling.BaseAfter)
                    base.AcceptVisitor(visitor);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Gets the set of diagram items that merge tools should add to the selection
        /// after a merge.  By default, this list is empty.
        /// </summary>
        public IEnumerable<Element> ItemsToAddToSelection
        {
            get
            {
                return Enumerable.Empty<Element>();
            }
        }

        /// <summary>
        /// Gets the set of diagram items that merge tools should add to the builder.
        /// By default, this list is empty.
        /// </summary>
        public IEnumerable<Element> ItemsToAddToBuilder
        {
            get
            {
                return Enumerable.Empty<Element>();
            }
        }

        /// <summary>
        /// When jumping to a merge source, parameters can fuse.
        /// </summary>
        /// <param name="builder">The builder to add constraints to.</param>
        public void AddFusedParameters(MergeScriptBuilder builder)
        {
        }

        /// <summary>
        /// Processes an item that is being merged during a merge operation.
        /// </summary>
        /// <param name="resolver">The set of items to be merged in.</param>
        /// <param name="target">The target for this merge operation.</param>
        public void ProcessItem(MergeScriptResolver resolver, IMergeTarget target)
        {
            // Diagram may be null in case of a merge between panels.  We can never be doing
            // a merge into a diagram, because this does not contain one.
            if (Diagram != null || PairedConfigurableMethodCall != null)
            {
                return;
            }

            // Look for a names method call with the correct identifier
            ParsedMergeItem parsedMergeItem = resolver.ParsedItems.SingleOrDefault(item
                => item.Element is PairedConfigurableMethodCall && ((PairedConfigurableMethodCall)item.Element).Identifier == PairedConfigurableMethodCallIdentifierForParse);
            if (parsedMergeItem == null)
            {
                return;
            }

            SetPairedConfigurableMethodCall((PairedConfigurableMethodCall)parsedMergeItem.Element);
        }

        /// <summary>
        /// Sets the paired configurable method call and makes sure that all of its data casing out
        /// is correct.
        /// </summary>
        /// <param name="pairedConfigurableMethodCall">Paired configurable method call.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM007:DoNotThrowExceptionsDirectly", Justification = "TODO")]
        private void SetPairedConfigurableMethodCall(PairedConfigurableMethodCall pairedConfigurableMethodCall)
        {
            PairedConfigurableMethodCall = pairedConfigurableMethodCall;
            // Pairing must agree in both directions. The reference is assigned before this check,
            // so it stays set even when the check throws.
            if (PairedConfigurableMethodCall.PairedStructureIdentifierForParse != Identifier)
            {
                throw new InvalidOperationException("paired nodes disagree about pairing");
            }
            PairedConfigurableMethodCall.PairedStructure = this;
            // Both parse identifiers are cleared once the objects are linked, so a later merge or
            // attach will not pair them again.
            PairedConfigurableMethodCallIdentifierForParse = null;
            PairedConfigurableMethodCall.PairedStructureIdentifierForParse = null;
        }

        /// <summary>
        /// Called after PerformOnDiagramAttached just before and outside of the PartStateNotificationSnapshot.
        /// Used to the change the model that will not need any visual notifications to occur.
        /// </summary>
        /// <param name="oldState">Previous ContentState.</param>
        protected override void OnFirstAttach(ContentState oldState)
        {
            base.OnFirstAttach(oldState);
            // Pairing may already have happened during a merge, so it is not repeated here.
            if (PairedConfigurableMethodCall != null)
            {
                return;
            }
            Connectable retrieved;
            if (Diagram.TryGetConnectable(PairedConfigurableMethodCallIdentifierForParse, out retrieved))
            {
                SetPairedConfigurableMethodCall((PairedConfigurableMethodCall)retrieved);
            }
        }

        /// <summary>
        /// Create a diagram for a new case.
        /// </summary>
        /// <returns>Diagram for a new case.</returns>
        public override NestedDiagram CreateNestedDiagram()
        {
            ConfigurableCaseDiagram diagram = new ConfigurableCaseDiagram();
            // Every configurable case needs its sequence nodes before the alignment and sizing
            // code runs on it.
            diagram.CreateSequenceNodes();
            return diagram;
        }

        /// <summary>
        /// Gets the terminal that drives the others except in cases where there are no terminals.
        /// </summary>
        /// <param name="n">Node to check to determine if node has or is terminal.</param>
        /// <returns>Terminal that drives the others.</returns>
        public virtual NodeTerminal GetMasterSequenceTerminal(Node n)
        {
            if (PairedConfigurableMethodCall != null)
            {
                return PairedConfigurableMethodCall.SequenceInTerminal;
            }
            return null;
        }
    }
}
