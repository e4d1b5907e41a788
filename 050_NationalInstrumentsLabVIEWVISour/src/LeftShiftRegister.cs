using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Represents a shift register on the left side of a loop.
    /// </summary>
    public class LeftShiftRegister : Tunnel
    {
        /// <summary>
        /// Guards against reentrant deletion.
        /// </summary>
        private bool _deleting;

        /// <summary>
        /// Constructs a <see cref="LeftShiftRegister"/>.
        /// </summary>
        public LeftShiftRegister()
        {
            Relationship = BorderNodeRelationship.InLoopControl;
            Multiplicity = BorderNodeMultiplicity.Multiple;
            Docking = BorderNodeDocking.Left;
        }

        /// <summary>
        /// Gets/Sets the right shift register this left shift register is paired with.
        /// </summary>
        public RightShiftRegister RightShiftRegister
        {
            get;
            set;
        }

        /// <summary>
        /// Indicates whether the compositewirejoint for this Tunnel type can be trimmed at this time.
        /// </summary>
        public override bool CanTrimCompositeWireJoint
        {
            get
            {
                //Can't delete a left shiftregister when you've got 0 for history depth.
                return false;
            }
        }

        /// <summary>
        /// Gets/Sets whether or not the <see cref="Tunnel"/> should be removed when disconnected from its parent <see cref="Structure"/>.
        /// </summary>
        public override bool RemoveOnDisconnected
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the associated Loop of this LeftShiftRegister
        /// </summary>
        public Loop Loop
        {
            get
            {
                return Structure as Loop;
            }
        }

        /// <summary>
        /// Adds a new history to the shift register and returns a pair of terminals (outer, inner) that are created for this history.
        /// </summary>
        /// <returns>A pair of terminals (outer, inner) that are associated with the new history.</returns>
        public TerminalPair AddHistory()
        {
            var historyDepth = HistoryDepth;
            // Only the first pair added to an empty register is marked primary, so later histories
            // never take that role.
            bool firstAdded = ( Terminals.Count == 0 );
            // Terminals are named by history index, so the second history gets "o1" and "i1"; the
            // depth is read before the new pair is added.
            var outerTerminal = MakeOuterTerminal("o" + historyDepth.ToString(CultureInfo.InvariantCulture), string.Empty, Structure);
            var innerTerminal = MakeInnerTerminal("i" + historyDepth.ToString(CultureInfo.InvariantCulture), string.Empty, Structure.NestedDiagrams.Single());
            if( firstAdded )
            {
                // Reset this node as the Primary border node for the structure.
                outerTerminal.Primary = true;
                innerTerminal.Primary = true;
            }
            // ensure the views for the left and right shift registers
            this.EnsureView();
            RightShiftRegister.EnsureView();

            // The history pairs are computed from the terminals rather than stored, so the change
            // is enlisted by hand to notify and undo it.
            TransactionRecruiterHelpers.EnlistPropertyChanged(TransactionRecruiter, this, "HistoryTerminals");

            return new TerminalPair { Outer = outerTerminal, Inner = innerTerminal };
        }

        /// <summary>
        /// Removes the last history from the shift register.  Throws an exception if hisotry depth is already 1.
        /// </summary>
        public void RemoveHistory()
        {
            // Each history is one outer and one inner terminal, so two terminals means a depth of
            // 1, which must always remain.
            if (Terminals.Count() <= 2)
            {
                throw new InvalidOperationException("Cannot remove history when only have one shift register.");
            }

            // The inner terminal of the last pair is removed first, then its outer one, so the
            // children stay in outer/inner pairs.
            Terminals.Last().Delete();
            Terminals.Last().Delete();

            // ensure the views for the left and right shift registers
            this.EnsureView();
            RightShiftRegister.EnsureView();

            TransactionRecruiterHelpers.EnlistPropertyChanged(TransactionRecruiter, this, "HistoryTerminals");
        }

        /// <summary>
        /// Gets the number of shift registers created on this left shift register instance.
        /// </summary>
        public int HistoryDepth
        {
            // Terminals always come in outer/inner pairs, so 6 terminals give a depth of 3.
            get { return Terminals.Count() / 2; }
        }

        /// <summary>
        /// Gets an enumeration of the history terminals for this SR.
        /// </summary>
        public IEnumerable<TerminalPair> HistoryTerminals
        {
            get
            {
                List<TerminalPair> terminals = new List<TerminalPair>();
                // Even indexes hold outer terminals and odd indexes hold the matching inner ones;
                // this relies on the pairs being complete.
                for( int i = 0; i < BorderNodeTerminals.Count; i += 2)
                {
                    terminals.Add(new TerminalPair
                        {
                            Outer = BorderNodeTerminals[i],
                            Inner = BorderNodeTerminals[i + 1]
                        });
                }

                return terminals;
            }
        }

        /// <summary>
        /// Ensures that the view is up to date with the data
        /// </summary>
        public override void EnsureView()
        {
            // Always ensure that the LeftShiftRegister is on the left side if caller was silly.
            Left = 0;
            // Docking and position are forced here as well as in the constructor, so a register
            // that was moved or parsed still lands on the left edge.
            Docking = BorderNodeDocking.Left;

            // Terminals must be aliased and sized before the base view update uses their bounds.
            EnsureTerminals();

            base.EnsureView();
        }

        /// <summary>
        /// Called when this element is being deleted.
        /// </summary>
        protected override void OnDeleting()
        {
            if (!_deleting)
            {
                // Deleting the paired right register can call back into this deletion; the flag
                // makes that second call do nothing.
                _deleting = true; // Avoid reentrancy issues when you delete a shift register that chains back and deletes itself.
                base.OnDeleting();
                RightShiftRegister.Delete();
                _deleting = false;
            }
        }

        /// <summary>
        /// Called when this element is inserted into a parent element.
        /// </summary>
        /// <param name="child">The child that is inserted into this element.</param>
        protected override void OnChildInserted(Element child)
        {
            base.OnChildInserted(child);

            var terminalIndex = this.Children.IndexOf(child);

            var terminal = child as BorderNodeTerminal;
            if (terminal != null)
            {
                // We can only have pairs of terminals
                if (terminalIndex % 2 == 0)
                {
                    // As the container, we are the source.
                    terminal.Direction = Direction.Input;
                    terminal.Role = BorderNodeTerminalRole.SourceTerminal;
                }
                else
                {
                    terminal.Direction = Direction.Output;
                    terminal.Role = BorderNodeTerminalRole.SinkTerminal;
                }
            }
        }

        /// <summary>
        /// Called when this instance has its parent changed.
        /// </summary>
        /// <param name="oldParent">The parent that this instance belonged to before the change.</param>
        protected override void OnParentChanged(Element oldParent)
        {
            base.OnParentChanged(oldParent);

            // A register placed on a loop with no terminals gets its first history, so a register
            // on a loop always has a depth of at least 1.
            if (Parent is Loop && Terminals.Count == 0)
            {
                AddHistory();
                EnsureView();
            }
        }

        /// <summary>
        /// Called when this element is parsed from persisted state.
        /// </summary>
        /// <param name="oldState">The old persisted content state.</param>
        /// <remarks>
        /// Derived classes can assume that child elements have already been parsed by the time this method is called.
        /// </remarks>
        protected override void OnParse(ContentState oldState)
        {
            base.OnParse(oldState);

            EnsureView();
        }

        private void EnsureTerminals()
        {
            // Input (outer) terminals are outputs from the loop, output (inner) terminals are inputs to the loop
            foreach (var terminal in this.HistoryTerminals)
            {
                terminal.Inner.Direction = Direction.Output;
                terminal.Outer.Direction = Direction.Input;

                // The checks stop the same terminal being aliased twice when the view is refreshed
                // again.
                if(!Loop.Terminals.Contains(terminal.Outer))
                {
                    Loop.Terminals.AddAlias(terminal.Outer);
                }
                if (!Loop.NestedDiagram.Terminals.Contains(terminal.Inner))
                {
                    Loop.NestedDiagram.Terminals.AddAlias(terminal.Inner);
                }
            }

            UpdateTerminalGeometry();
        }

        private void UpdateTerminalGeometry()
        {
            IEnumerable<TerminalPair> pairs = this.HistoryTerminals;
            // primary updates the view of this node
            this.Width = TunnelConstants.WidthOfTunnelBeyondBase;
            // The height grows with the history depth: one tunnel width per pair.
            this.Height = TunnelConstants.WidthOfTunnelBeyondBase * pairs.Count();
            // fix up the bounds of terminals
            double top = 0;
            foreach (var terminal in this.HistoryTerminals)
            {
                // Outer terminals fill the left column and inner ones the column to their right,
                // each pair one row lower than the one before.
                terminal.Outer.Bounds = new Rect(0, top, TunnelConstants.LengthOfTunnelBeyondBase, TunnelConstants.WidthOfTunnelBeyondBase);
                // left side as input
                terminal.Outer.RelativeHotspot = new Point(0, 0.5);

                terminal.Inner.Bounds = new Rect(TunnelConstants.LengthOfTunnelBeyondBase, top, TunnelConstants.LengthOfTunnelBeyondBase, TunnelConstants.WidthOfTunnelBeyondBase);
                terminal.Inner.RelativeHotspot = new Point(1, 0.5);
                top += TunnelConstants.WidthOfTunnelBeyondBase;
            }
        }

        /// <summary>
        /// Accepts a visitor to perform work on this sink node.
        /// </summary>
        /// <param name="visitor">The visitor that will perform work on this sink node.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var vivisitor = visitor as IVirtualInstrumentVisitor;
            if (vivisitor != null)
            {
                // The base visit runs either before or after the local visit, whichever order the
                // visitor asks for.
                if (vivisitor.BaseCalling == ElementVisitorBaseCalling.BeforeLocalVisit)
                {
                    base.AcceptVisitor(visitor);
                }
                
                vivisitor.VisitLeftShiftRegister(this);

                if (vivisitor.BaseCalling == ElementVisitorBaseCalling.AfterLocalVisit)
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
