/*
 * RightShiftRegister is the right-hand half of a loop shift register: it outputs through its outer
 * terminal, takes input on its inner terminal and holds a reference to its paired
 * LeftShiftRegister. Both layout entry points run through EnsureViewWork, which docks the node
 * right, lets the base class lay it out, moves the left partner to the same Top and then reapplies
 * terminal directions and hotspots. When a transaction leaves the node without an owner, the
 * paired left node is deleted too. ConvertToTunnels replaces both halves with default loop
 * tunnels, moves their wires over and then deletes this node.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.SourceModel;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using Action = System.Action;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// The right boundary of a shift register as it appears on the block diagram of a VI.
    /// </summary>
    public class RightShiftRegister : SimpleTunnel
    {
        /// <summary>
        /// The XML element name of this RightShiftRegister.
        /// </summary>
        private const string ElementName = "RightShiftRegister";

        /// <summary>
        /// Paired left half; changes go through the LeftShiftRegister setter so that undo and redo
        /// can restore them.
        /// </summary>
        private LeftShiftRegister _leftShiftRegister;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Creates instances of this class on XML load.
        /// </summary>
        /// <param name="elementCreateInfo">Information needed to create the object.</param>
        /// <returns>Created object</returns>
        /// <exception cref="System.ArgumentException">When the value of <i>elementCreateInfo</i> is <c>null</c></exception>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static RightShiftRegister Create(IElementCreateInfo elementCreateInfo)
        {
            var retVal = new RightShiftRegister();
            retVal.Initialize(elementCreateInfo);
            return retVal;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="RightShiftRegister"/> class.
        /// </summary>
        public RightShiftRegister()
        {
            Docking = BorderNodeDocking.Right;
            OuterTerminal.Direction = Direction.Output;
            InnerTerminal.Direction = Direction.Input;
        }

        /// <summary>
        /// The left shell
        /// </summary>
        public LeftShiftRegister LeftShiftRegister
        {
            get => _leftShiftRegister;

            set
            {
                // Setting the same reference again returns early, so no empty transaction item is
                // recorded.
                if (_leftShiftRegister == value)
                    return;

                // Records the old and new values with a callback that writes the field directly,
                // so undo and redo can restore the pairing without re-entering this setter.
                TransactionRecruiter.EnlistPropertyItem(this, nameof(LeftShiftRegister), _leftShiftRegister, value,
                    (val, _) => _leftShiftRegister = val, TransactionHints.Semantic);
                _leftShiftRegister = value;
            }
        }

        /// <inheritdoc />
        public override bool CanTrimCompositeWireJoint => false;

        /// <inheritdoc />
        public override bool RemoveOnDisconnected => false;

        /// <summary>
        /// Converts the shift register to its tunnels.
        /// </summary>
        /// <exception cref="InvalidOperationException">When there is more than two terminals.</exception>
        public void ConvertToTunnels()
        {
            // Each extra terminal beyond the plain inner and outer pair is a history element that
            // a single tunnel cannot hold. For example, a left node with 2 terminals converts,
            // while one with 3 throws.
            if (LeftShiftRegister.Terminals.Count() > 2)
            {
                throw new InvalidOperationException("Cannot convert shift registers to tunnels when they have history.");
            }

            // Both halves are converted while this node still exists, because ConvertToTunnel
            // reads each register's Structure, position and connections.
            ConvertToTunnel(this);
            ConvertToTunnel(LeftShiftRegister);
            Delete();
        }

        /// <summary>
        /// Converts the specified register to its tunnels.
        /// </summary>
        /// <param name="register">The register to convert to its tunnels.</param>
        protected static void ConvertToTunnel(BorderNode register)
        {
            // A register with no connected terminal gets no tunnel, so it simply disappears with
            // the delete.
            if (register.Terminals.Any(t => t.Connected))
            {
                // The cast requires the owning structure to be a Loop; the new tunnel takes the
                // register's Left and Top position.
                var tunnel = ((Loop)register.Structure).MakeDefaultTunnel();
                tunnel.Left = register.Left;
                tunnel.Top = register.Top;
                foreach (var t in register.Terminals)
                {
                    if (t.Connected)
                    {
                        // Points the far end of each wire at the tunnel's primary terminal on that
                        // wire's own diagram, so wires inside and outside the loop both land on
                        // the tunnel.
                        t.ConnectedTerminal.ConnectedTerminal = tunnel.GetPrimaryTerminal(t.Diagram);
                    }
                }
            }
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A zero RectDifference reports that the bounds did not change.
            EnsureViewWork(hints, new RectDifference(0, 0, 0, 0));
        }

        /// <inheritdoc />
        public override void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            EnsureViewWork(hints, oldBoundsMinusNewBounds);
        }

        private void EnsureViewWork(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            // With no owning structure there is nothing to dock against, so layout is skipped.
            if (Structure == null)
                return;
            Docking = BorderNodeDocking.Right;
            base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);
            // Keeps the left and right halves at the same height after the base layout may have
            // moved this one.
            LeftShiftRegister.Top = Top;
            // Reapplied last so that the base layout cannot leave the wrong directions or
            // hotspots.
            EnsureTerminals();
        }

        /// <inheritdoc />
        protected override void OnOwnerChangedFromNewTransaction(Element oldOwner)
        {
            base.OnOwnerChangedFromNewTransaction(oldOwner);
            if (Owner == null)
            {
                // A null owner after the transaction means this node was removed, so the left half
                // goes with it and does not stay alone.
                OnDeleted();
            }
        }

        private void OnDeleted()
        {
            if (LeftShiftRegister != null)
                LeftShiftRegister.Delete();
        }
        
        /// <inheritdoc />
        protected override void OnComponentInserted(Element component)
        {
            base.OnComponentInserted(component);
            var index = Components.IndexOf(component);
            if (component is BorderNodeTerminal terminal)
            {
                // Terminals alternate by index: even indices are storage inputs and odd indices
                // are storage outputs. Only index 0 and index 1 are primary; for example, index 2
                // is a non-primary input and index 3 is a non-primary output.
                if (index % 2 == 0)
                {
                    terminal.Direction = Direction.Input;
                    terminal.Role = BorderNodeTerminalRole.StorageInput;
                    terminal.Primary = index == 0;
                }
                else
                {
                    terminal.Direction = Direction.Output;
                    terminal.Role = BorderNodeTerminalRole.StorageOutput;
                    terminal.Primary = index == 1;
                }
            }
        }

        /// <inheritdoc />
        public override BorderNodeTerminal SwitchWireableTerminalIfNecessary(DiagramPath path,
            BorderNodeTerminal currentStartTerminal)
        {
            // The helper may switch the start terminal only when wiring begins on the diagram that
            // owns the loop; wiring from inside the loop keeps the current terminal.
            if (currentStartTerminal.Diagram == Structure.OwningDiagram)
                return NationalInstruments.Design.WiringHelpers.SwitchWireableTerminal(path, currentStartTerminal, this);
            return currentStartTerminal;
        }

        /// <summary>
        /// Ensures the terminals are in the correct configuration.
        /// </summary>
        public void EnsureTerminals()
        {
            OuterTerminal.Direction = Direction.Output;
            // The outer hotspot sits on the right edge (x = Width) and the inner hotspot on the
            // left edge (x = 0), both at the same small vertical offset.
            OuterTerminal.Hotspot = new SMPoint(Width, TerminalHotspots.SmallTerminalHotspotOffset);
            var terminal = InnerTerminal;
            terminal.Direction = Direction.Input;
            terminal.Hotspot = new SMPoint(0, TerminalHotspots.SmallTerminalHotspotOffset);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor viVisitor)
                viVisitor.VisitRightShiftRegister(this);
            else
                base.AcceptVisitor(visitor);
        }

        /// <inheritdoc />
        public override string SpecificKind
        {
            get
            {
                if (Structure != null)
                {
                    // Inside a structure the kind becomes the structure's kind followed by
                    // ".RightShiftRegister", which tells shift registers on different structure
                    // kinds apart.
                    return $"{Structure.SpecificKind}.{XmlElementName.LocalName}";
                }
                else
                {
                    return base.SpecificKind;
                }
            }
        }
    }
}
