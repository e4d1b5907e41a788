using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel.Modeling;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using System.Windows;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.SourceModel.PropertyEditing;
using System.ComponentModel.Composition;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Base class for loops.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Loop", Justification = "This is an acceptable name")]
    public abstract class Loop : SimpleStructure
    {
        #region Construction / Cloning

        /// <summary>
        /// Construct a Loop using a predefined iteration.
        /// </summary>
        protected Loop()
            : this(true)
        {
        }

        /// <summary>
        /// Construct a Loop using a predefined iteration.
        /// </summary>
        /// <param name="createIteration">Whether to create the iteration built-in.</param>
        protected Loop(bool createIteration)
        {
            if (createIteration)
            {
                Iteration = new LoopIteration();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Represents the "Replace loop" tag
        /// </summary>
        public static string ReplaceTag
        {
            get { return "replace loop"; }
        }

        /// <summary>   
        /// The "iteration" builtin. Each iteration will contain one complete copy of the loop structure's diagram.
        /// </summary>
        public LoopIteration Iteration
        {
            get
            {
                // Returns the first LoopIteration in the nested diagram, or null when there is
                // none.
                return NestedDiagram.Nodes.FirstOrDefault(t => t is LoopIteration) as LoopIteration;
            }

            internal set
            {
                // The existing iteration is removed first, so the setter leaves at most one
                // iteration. Assigning null simply removes it.
                if (Iteration != null)
                {
                    Iteration.Remove();
                }

                if (value != null)
                {
                    NestedDiagram.Nodes.Add(value);
                }
            }
        }

        /// <summary>
        /// The "condition" builtin.
        /// </summary>
        public LoopCondition Condition
        {
            get
            {
                return NestedDiagram.Nodes.FirstOrDefault(t => t is LoopCondition) as LoopCondition;
            }

            internal set
            {
                // The existing condition is removed first, so the setter leaves at most one
                // condition. Assigning null simply removes it.
                if (Condition != null)
                {
                    Condition.Remove();
                }

                if (value != null)
                {
                    NestedDiagram.Nodes.Add(value);
                }
            }
        }

        /// <summary>
        /// Makes the default tunnel for a Loop.
        /// </summary>
        public override Tunnel MakeDefaultTunnel(Diagram startDiagram, Diagram endDiagram, Wire wire)
        {
            return MakeDefaultTunnelCore<LoopTunnel>(startDiagram, endDiagram, wire);
        }

        /// <summary>
        /// Makes the default tunnel for a Loop.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "No")]
        protected Tunnel MakeDefaultTunnelCore<T>(Diagram startDiagram, Diagram endDiagram, Wire wire) where T : LoopTunnel, new()
        {
            return MakeSimpleTunnel<T>();
        }

        /// <summary>
        /// Gets a guide for the specified border node.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public override IBorderNodeGuide GetGuide(BorderNode borderNode)
        {
            // A right shift register is laid out with its own left partner left out of the
            // obstacles, so the pair's own bounds do not push the port out of its place.
            if (borderNode is RightShiftRegister)
            {
                // Add in the left shift register so that the port shows up in the right place during port rearrangement.
                List<BorderNode> alreadyAccountedFor = new List<BorderNode>();
                alreadyAccountedFor.Add((borderNode as RightShiftRegister).LeftShiftRegister);
                alreadyAccountedFor.Add(borderNode as RightShiftRegister);

                var borderBounds = new Rect(0, 0, this.Width, this.Height);
                var existingChildrenBounds = from BorderNode node in this.BorderNodes.Except(alreadyAccountedFor) select node.Bounds;
                return new RightShiftRegisterGuide(borderBounds, borderNode as RightShiftRegister, this.OuterBorderThickness, existingChildrenBounds);
            }

            // Returning null means left shift registers get no guide of their own.
            if (borderNode is LeftShiftRegister)
            {
                // Don't do anything for left shift registers
                return null;
            }
            
            return base.GetGuide(borderNode);
        }

        /// <summary>
        /// Accept the given visitor.
        /// </summary>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                // BaseCalling decides whether the base visit runs before or after VisitLoop.
                // Visitors that are not virtual-instrument visitors get only the base visit.
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeVisitMethod)
                    base.AcceptVisitor(visitor);

                virtualInstrumentVisitor.VisitLoop(this);

                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.AfterVisitMethod)
                    base.AcceptVisitor(visitor);
            }
            else
                base.AcceptVisitor(visitor);
        }

        /// <summary>
        /// Transfers the tunnels and shift registers to the destination loop.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        protected override List<Mapping<WireableTerminal>> TransferBorderNodes(SimpleStructure destination, IList<BorderNode> sourceBorderNodes)
        {
            List<Mapping<WireableTerminal>> paths = new List<Mapping<WireableTerminal>>();
            Loop loopDestination = (Loop)destination;

            // Each tunnel yields two mappings, outer to outer and inner to inner. Single() throws
            // unless each tunnel has exactly one inner terminal.
            foreach (LoopTunnel sourceBorderNode in sourceBorderNodes.OfType<LoopTunnel>())
            {
                LoopTunnel destinationTunnel = loopDestination.MakeSimpleTunnel<LoopTunnel>();
                destinationTunnel.Bounds = sourceBorderNode.Bounds;
                destinationTunnel.EnsureView();

                paths.Add(new Mapping<WireableTerminal>(sourceBorderNode.PrimaryOuterTerminal, destinationTunnel.PrimaryOuterTerminal));

                paths.Add(new Mapping<WireableTerminal>(sourceBorderNode.PrimaryInnerTerminals.Single(), destinationTunnel.PrimaryInnerTerminals.Single()));
            }

            // Shift registers are walked from the right side only. Each left partner is reached
            // through its link, so a pair is transferred once.
            foreach (RightShiftRegister sourceBorderNode in sourceBorderNodes.OfType<RightShiftRegister>())
            {
                LeftShiftRegister sourceLeftNode = sourceBorderNode.LeftShiftRegister;

                RightShiftRegister destinationRightNode = loopDestination.MakeShiftRegisters();
                LeftShiftRegister destinationLeftNode = destinationRightNode.LeftShiftRegister;

                TransferRightShiftRegisterProperties(sourceBorderNode, destinationRightNode);
                var sourcesToDieDestinations = TransferLeftShiftRegisterProperties(sourceLeftNode, destinationLeftNode);

                paths.AddRange(sourcesToDieDestinations);

                paths.Add(new Mapping<WireableTerminal>(sourceBorderNode.PrimaryOuterTerminal, destinationRightNode.PrimaryOuterTerminal));

                paths.Add(new Mapping<WireableTerminal>(sourceBorderNode.PrimaryInnerTerminals.Single(), destinationRightNode.PrimaryInnerTerminals.Single()));
            }

            return paths;
        }

        /// <summary>
        /// Copies the left register's bounds and history terminals onto the destination. The first
        /// source history maps onto the destination's existing first history, and each later one
        /// gets a new history via AddHistory. This keeps the histories in the same order and count,
        /// for example three histories become the existing one plus two added ones.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private List<Mapping<WireableTerminal>> TransferLeftShiftRegisterProperties(LeftShiftRegister leftShiftRegister, LeftShiftRegister destinationLeftShiftRegister)
        {
            var mappings = new List<Mapping<WireableTerminal>>();
            destinationLeftShiftRegister.Bounds = leftShiftRegister.Bounds;

            foreach (var history in leftShiftRegister.HistoryTerminals)
            {
                TerminalPair destHist;
                if (history == leftShiftRegister.HistoryTerminals.First())
                    destHist = destinationLeftShiftRegister.HistoryTerminals.First();
                else
                    destHist = destinationLeftShiftRegister.AddHistory();

                mappings.Add(new Mapping<WireableTerminal>(history.Inner, destHist.Inner));
                mappings.Add(new Mapping<WireableTerminal>(history.Outer, destHist.Outer));
            }

            destinationLeftShiftRegister.EnsureView();
            return mappings;
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void TransferRightShiftRegisterProperties(RightShiftRegister rightShiftRegister, RightShiftRegister destinationRightShiftRegister)
        {
            // Copy the bounds from rightShiftRegister to destinationRightShiftRegister.
            destinationRightShiftRegister.Bounds = rightShiftRegister.Bounds;

            destinationRightShiftRegister.EnsureView();
        }

        /// <summary>
        /// Makes a linked pair of shift registers and returns the right one.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "MakeShift", Justification = "TODO")]
        public RightShiftRegister MakeShiftRegisters()
        {
            var rightShift = MakeSimpleTunnel<RightShiftRegister>();
            LeftShiftRegister leftShift = new LeftShiftRegister();
            // The two registers are linked both ways before the left one is added to BorderNodes.
            leftShift.RightShiftRegister = rightShift;
            rightShift.LeftShiftRegister = leftShift;

            BorderNodes.Add(leftShift);
            return rightShift;
        }
        #endregion
    }

    /// <summary>
    /// Represents a While Loop in VI.  Loop ends based on the stop terminal at a specific
    /// place inside the loop, not on a user-created subdiagram like Case Structures.
    /// You will always have a Loop Iteration and a Loop Condition builtin.
    /// </summary>
    public class WhileLoop : Loop
    {
        /// <summary>
        /// Constructs a While Loop.
        /// </summary>
        public WhileLoop()
            : this(true)
        {
        }

        /// <summary>
        /// Construct a While Loop using a predefined iteration.
        /// </summary>
        /// <param name="createBuiltIns">Creates the Iteration and Condition built ins.</param>
        protected internal WhileLoop(bool createBuiltIns)
            : base(createBuiltIns)
        {
            // Iteration comes from the base constructor and Condition from here, so passing false
            // leaves the loop without either built-in.
            if (createBuiltIns)
            {
                Condition = new LoopCondition();
            }
        }

        /// <summary>
        /// Accept the given visitor.
        /// </summary>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;

            if (virtualInstrumentVisitor != null)
            {
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeVisitMethod)
                    base.AcceptVisitor(visitor);

                virtualInstrumentVisitor.VisitWhileLoop(this);

                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.AfterVisitMethod)
                    base.AcceptVisitor(visitor);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc />
        protected override bool TryTransferToSiblingStructure(SimpleStructure destination)
        {
            // Only a ForLoop is accepted as a sibling destination. The cast in TransferBuiltIn
            // relies on this.
            if (destination is ForLoop)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Transfers a built-in to the destination For Loop.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        protected override List<Mapping<WireableTerminal>> TransferBuiltIn(SimpleStructure destination, StructureBuiltIn sourceBuiltin)
        {
            var loopDestination = (ForLoop)destination;

            if (sourceBuiltin is LoopIteration)
            {
                // The iteration's bounds and its first terminal carry over, so wires on the index
                // are kept.
                loopDestination.Iteration.Bounds = ((LoopIteration)sourceBuiltin).Bounds;
                return new List<Mapping<WireableTerminal>>
                {
                    new Mapping<WireableTerminal>(sourceBuiltin.NodeTerminals[0], loopDestination.Iteration.NodeTerminals[0])
                };
            }
            else if (sourceBuiltin is LoopCondition)
            {
                // The condition yields no mappings, so wires on the stop terminal are not carried
                // over.
                return new List<Mapping<WireableTerminal>>();
            }
            else
            {
                return new List<Mapping<WireableTerminal>>();
            }
        }

        /// <summary>
        /// Replaces this Loop with a ForLoop, transferring any child diagram items.
        /// </summary>
        /// <returns>
        /// The replacement <see cref="ForLoop"/>.
        /// </returns>
        public ForLoop ReplaceWithForLoop()
        {
            ForLoop replacement = new ForLoop();
            // The replacement is added to the same diagram before the transfer and this loop is
            // deleted only afterwards. That way both structures exist while the terminals are
            // mapped.
            Diagram.Nodes.Add(replacement);
            TransferToSiblingStructure(replacement);
            Delete();

            return replacement;
        }
    }

    /// <summary>
    /// A While Loop with configurable built-ins in place of the iteration and condition built-ins.
    /// </summary>
    public class ConfigurableWhileLoop : WhileLoop, ISlaveSequenceTerminals
    {
        /// <summary>
        /// The distance between the top of a built in and either the top of the loop, or the top of a built in.
        /// </summary>
        private const double BuiltInBufferFromTop = 41;
        /// <summary>
        /// The distance between the bottom of a built in and either the bottom of the loop, or the bottom of a built in.
        /// </summary>
        private const double BuiltInBufferFromBottom = 15;

        private BuiltInConfigurableMethodCall _builtInMethodStopCondition;
        private BuiltInConfigurableMethodCall _builtInMethodLoopIndex;

        private NationalInstruments.SourceModel.Modeling.NodeTerminal _sequenceInTerminal;
        private NationalInstruments.SourceModel.Modeling.NodeTerminal _sequenceOutTerminal;

        /// <summary>
        /// The name of the interrupt associated with this Configurable While Loop. This property
        /// does not actually do anything, it is for code generation only.
        /// </summary>
        private string _interruptName;

        /// <summary>
        /// The built-in stop condition.
        /// </summary>
        public BuiltInConfigurableMethodCall BuiltInMethodStopCondition
        {
            get { return _builtInMethodStopCondition; }
            internal set
            {
                // Reassigning the same built-in is a no-op. Otherwise the old one is removed from
                // the diagram before the new one is added.
                if (value != _builtInMethodStopCondition)
                {
                    if (_builtInMethodStopCondition != null)
                    {
                        _builtInMethodStopCondition.Remove();
                    }

                    _builtInMethodStopCondition = value;

                    if (_builtInMethodStopCondition != null)
                    {
                        NestedDiagram.Nodes.Add(value);
                    }
                }
            }
        }

        /// <summary>
        /// The built-in index.
        /// </summary>
        public BuiltInConfigurableMethodCall BuiltInMethodLoopIndex
        {
            get { return _builtInMethodLoopIndex; }
            internal set
            {
                // Reassigning the same built-in is a no-op. Otherwise the old one is removed from
                // the diagram before the new one is added.
                if (value != _builtInMethodLoopIndex)
                {
                    if (_builtInMethodLoopIndex != null)
                    {
                        _builtInMethodLoopIndex.Remove();
                    }

                    _builtInMethodLoopIndex = value;

                    if (_builtInMethodLoopIndex != null)
                    {
                        NestedDiagram.Nodes.Add(value);
                    }
                }
            }
        }

        /// <summary>
        /// Constructs a configurable while loop with no built ins
        /// </summary>
        public ConfigurableWhileLoop()
            : base(false)
        {
            // Set a bigger minimum size, so that we depict most of the block diagram.
            MinimumSize = new Size(182, 175);

            // Set the thickness of the outer border.
            // The border has to be at least 10 pixels wide to handle the resizing of the border, even though
            // we "don't support" resizing of the diagram.
            OuterBorderThickness = new Thickness(16, 10, 18, 3);
        }

        /// <summary>
        /// Makes the default tunnel for a Loop.
        /// </summary>
        public override Tunnel MakeDefaultTunnel(Diagram startDiagram, Diagram endDiagram, Wire wire)
        {
            return MakeDefaultTunnelCore<ConfigurableLoopTunnel>(startDiagram, endDiagram, wire);
        }

        /// <inheritdoc/>
        public override IBorderNodeGuide GetGuide(BorderNode borderNode)
        {
            // Every border node gets the same guide, built from the loop's full bounds and border
            // thickness.
            return
                new ConfigurableStructureGuide(new Rect(0, 0, Width, Height), OuterBorderThickness);
        }

        /// <summary>
        /// Width of the diagram based on the loop width and border thickness. This is used to calulate the
        /// snapping of the built ins, because their Left property is relative to the diagram.
        /// </summary>
        public double DiagramWidthBasedOnLoopWidth
        {
            // With Width 182 and left and right borders of 16 and 18, the diagram width is 148.
            // Built-in Left values are measured within that width.
            get { return Width - OuterBorderThickness.Left - OuterBorderThickness.Right; }
        }

        /// <summary>
        /// Automatically adjusts the built-ins in the diagram horizontally so they line up
        /// on the edges of the loop.
        /// </summary>
        public void SnapBuiltInsToSides()
        {
            if (BuiltInMethodStopCondition != null)
            {
                // Places the stop condition so that its right edge touches the diagram's right
                // side.
                BuiltInMethodStopCondition.Left = DiagramWidthBasedOnLoopWidth - BuiltInMethodStopCondition.Width;
                KeepAwayFromTopAndBottom(BuiltInMethodStopCondition);
            }

            if (BuiltInMethodLoopIndex != null)
            {
                // The loop index sits against the diagram's left side.
                BuiltInMethodLoopIndex.Left = 0;
                KeepAwayFromTopAndBottom(BuiltInMethodLoopIndex);
            }
        }

        /// <summary>
        /// There should be a invisible buffer between the bounds of the built-ins and the top and bottom wall
        /// of the structure.
        /// </summary>
        private void SetTopKeepingAwayFromTopAndBottom(BuiltInConfigurableMethodCall builtIn, double desiredTop)
        {
            double tempDesiredTop = Math.Max(desiredTop, BuiltInBufferFromTop);

            // new = min(prevDesiredValue, (height - builtBindHeight) - BuiltInBufferFromBottom)
            tempDesiredTop = Math.Min(tempDesiredTop, NestedDiagram.Height - builtIn.Height - BuiltInBufferFromBottom);

            // The top is rounded to a whole unit, so repeated snapping does not build up
            // fractional offsets.
            builtIn.Top = Math.Round(tempDesiredTop);
        }

        /// <summary>
        /// Applies the top and bottom buffer to the top of a built in.
        /// </summary>
        private void KeepAwayFromTopAndBottom(BuiltInConfigurableMethodCall builtIn)
        {
            SetTopKeepingAwayFromTopAndBottom(builtIn, builtIn.Top);
        }

        /// <summary>
        /// Automatically adjusts the dimensions of the Configurable While Loop structure and diagram so they
        /// fit snuggly around the built-ins.
        /// </summary>
        public void SnapSidesToBuiltIns()
        {
            // Both built-ins are dereferenced without a null check, so this must only run when the
            // loop index and the stop condition both exist.
            var leftMost = BuiltInMethodLoopIndex.Left;
            var rightSpread =  BuiltInMethodStopCondition.Bounds.Right - DiagramWidthBasedOnLoopWidth;

            // Moving Left by the loop index's left offset moves the loop edge onto that built-in.
            // SnapBuiltInsToSides then puts the built-ins back against the new edges.
            Left += leftMost;
            // Shrinks the width by the left offset minus the right spread, but never below
            // MinimumSize.Width. With Width 300, minimum 182, leftMost 20 and rightSpread -10, the
            // width drops by min(30, 118) = 30, to 270.
            Width -= Math.Min(leftMost - rightSpread, Width - MinimumSize.Width);

            SnapBuiltInsToSides();
        }

        /// <summary>
        /// Aligns the tunnel and the tops of the built ins with the sequence terminals
        /// </summary>
        public void SlaveSequenceTerminalsToBuiltIns()
        {
            NodeTerminal master = GetMasterSequenceTerminal(this);
            if (master != null)
            {
                // The master hotspot is taken in two frames. The Y in the nested diagram positions
                // the built-ins, whose Top is relative to that diagram. The point in the outer
                // Diagram positions the sequence terminals.
                var masterYDiag = master.Node.TransformPoint(master.ActualHotspot, NestedDiagram).Y;
                var masterDDiag = master.Node.TransformPoint(master.ActualHotspot, Diagram);
                var masterYStruct = masterDDiag.Y;

                if (SequenceInTerminal != null)
                {
                    // Shifts the terminal by the gap between its current hotspot and the master's,
                    // so the two hotspots end up level.
                    SequenceInTerminal.Top += masterYStruct -
                                              SequenceInTerminal.HotspotDiagramPoint.Point.Y;
                }

                if (SequenceOutTerminal != null)
                {
                    SequenceOutTerminal.Top += masterYStruct -
                                               SequenceOutTerminal.HotspotDiagramPoint.Point.Y;
                    // Pins the out terminal flush against the loop's right edge.
                    SequenceOutTerminal.Left = Width - SequenceOutTerminal.Width;
                }

                // These offset the built ins so that they are higher than the tunnel, so that the connector pane will
                // line up with the border of the subvi.
                if (BuiltInMethodStopCondition != null)
                {
                    // By adding masterYDiag before subtracting masterY, we calculate the tunnel's current position as if "0" were at the top
                    // of the loop, as opposed to the top of the diagram. This allows us to calculate an offset from the top of the loop, which we
                    // can then apply to the built-in(s) in question, keeping the connector pane in alignment with the border.
                    double desiredDiagY = BuiltInMethodStopCondition.Top + masterYDiag -
                                          BuiltInMethodStopCondition.SequenceInTerminal.HotspotDiagramPoint.Point.Y;
                    // The result is still clamped by the top and bottom buffers, so exact
                    // alignment is lost when the desired top falls outside them.
                    SetTopKeepingAwayFromTopAndBottom(BuiltInMethodStopCondition, desiredDiagY);
                }
             }
        }

        /// <summary>
        /// Validates the model.
        /// </summary>
        public override bool CheckModel(ValidationContext context)
        {
            // Sequence terminal placement is validated before the base checks run.
            ConfigurableMethodCall.ValidateSequenceTerminalPositioning(context, this, SequenceInTerminal, SequenceOutTerminal);

            return base.CheckModel(context);
        }

        /// <summary>
        /// Enables you to get the SequenceInTerminal property of a ConfigurableWhileLoop
        /// Also allows you to set the SequenceInTerminal property and moves the built ins accordingly
        /// </summary>
        public NationalInstruments.SourceModel.Modeling.NodeTerminal SequenceInTerminal
        {
            get
            {
                return _sequenceInTerminal;
            }

            set
            {
                // Realigns only when the reference changes, so assigning the same terminal again
                // does not move anything.
                if (value != _sequenceInTerminal)
                {
                    _sequenceInTerminal = value;
                    SlaveSequenceTerminalsToBuiltIns();
                }
            }
        }

        /// <summary>
        /// Enables you to get the SequenceOutTerminal property of a ConfigurableWhileLoop
        /// Also allows you to set the SequenceOutTerminal property and moves the built ins accordingly
        /// </summary>
        public NationalInstruments.SourceModel.Modeling.NodeTerminal SequenceOutTerminal
        {
            get
            {
                return _sequenceOutTerminal;
            }

            set
            {
                // Realigns only when the reference changes, so assigning the same terminal again
                // does not move anything.
                if (value != _sequenceOutTerminal)
                {
                    _sequenceOutTerminal = value;
                    SlaveSequenceTerminalsToBuiltIns();
                }
            }
        }

        /// <summary>
        /// The name of the interrupt associated with this Configurable While Loop. This property
        /// does not actually do anything, it is for code generation only.
        /// </summary>
        public string InterruptName
        {
            get
            {
                return _interruptName;
            }

            set
            {
                if (_interruptName != value)
                {
                    var old = _interruptName;
                    _interruptName = value;

                        // Enlists the change with the transaction so it can be undone. The undo
                        // callback writes the field directly, which avoids enlisting a second
                        // time.
                        this.TransactionRecruiter
                            .EnlistPropertyItem(
                           this,
                          "InterruptName",
                           old,
                           _interruptName,
                           (t, reason) => { _interruptName = t; });
                }
            }
        }

        /// <summary>
        /// Accept the given visitor.
        /// </summary>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;

            if (virtualInstrumentVisitor != null)
            {
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeVisitMethod)
                    base.AcceptVisitor(visitor);

                virtualInstrumentVisitor.VisitConfigurableWhileLoop(this);

                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.AfterVisitMethod)
                    base.AcceptVisitor(visitor);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }        
        }

        /// <summary>
        /// Gets the terminal that is leading on into the alternative method's input in the While Loop
        /// </summary>
        /// <param name="n">The receiver node</param>
        /// <returns>The NodeTerminal representing the last thing that was called by the Loop Index</returns>
        public NationalInstruments.SourceModel.Modeling.NodeTerminal GetMasterSequenceTerminal(NationalInstruments.SourceModel.Modeling.Node n)
        {
            // The node argument is not used; the master terminal always comes from the loop index
            // built-in, or is null when there is none.
            if (BuiltInMethodLoopIndex != null)
            {
                return BuiltInMethodLoopIndex.SequenceOutTerminal;
            }
            return null;
        }
    }
}
