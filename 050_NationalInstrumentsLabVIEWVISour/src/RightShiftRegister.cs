using System;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Represents right function's shift register.
    /// </summary>
    public class RightShiftRegister : SimpleTunnel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RightShiftRegister"/> class.
        /// </summary>
        public RightShiftRegister()
        {
            Docking = BorderNodeDocking.Right;

            PrimaryOuterTerminal.Direction = Direction.Input;

            // Terminal directions are reset in EnsureTerminals after parsing and on every view
            // update, so this only sets the initial state.
            PrimaryInnerTerminals.First().Direction = Direction.Output;
        }

        /// <summary>
        /// Gets or sets the loop's left shift register.
        /// </summary>
        public LeftShiftRegister LeftShiftRegister { get; set; }

        /// <inheritdoc/>
        public override bool CanTrimCompositeWireJoint
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Converts this node and its left-side partner into real tunnels.
        /// </summary>
        public void ConvertToTunnels()
        {
            // A pair with more than two terminals on the left register carries history and has no
            // tunnel equivalent, so the conversion is refused before anything changes.
            if (LeftShiftRegister.Terminals.Count() > 2)
            {
                throw new InvalidOperationException("Cannot convert shift registers to tunnels when they have history.");
            }

            // Both sides must be converted before Delete, because deleting also deletes
            // LeftShiftRegister and its connections would then be lost.
            ConvertToTunnel(this);
            ConvertToTunnel(LeftShiftRegister);

            Delete();
        }

        /// <summary>
        /// Gets a value indicating whether the element should be removed from the project when the target diagram has been disconnected.
        /// </summary>
        public override bool RemoveOnDisconnected
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Converts the specified shift register into a tunnel.
        /// </summary>
        /// <param name="register">The right shift register.</param>
        protected static void ConvertToTunnel(BorderNode register)
        {
            // Registers with no connected terminals get no replacement tunnel; they disappear when
            // the pair is deleted.
            if (register.Terminals.Any(t => t.Connected))
            {
                // Assumes the register sits on a Loop; any other structure gives a null here and
                // the next line throws.
                var loop = register.Structure as Loop;
                var tunnel = loop.MakeSimpleTunnel<LoopTunnel>();
                tunnel.Left = register.Left;
                tunnel.Top = register.Top;
                foreach (var terminal in register.Terminals)
                {
                    if (terminal.Connected)
                    {
                        // Rewires the far end of each existing wire to the new tunnel's terminal
                        // on the same diagram.
                        terminal.ConnectedTerminal.ConnectedTerminal = tunnel.GetPrimaryTerminal(terminal.Diagram);
                    }
                }
            }
        }

        /// <summary>
        /// Ensures that the view of the element is updated.
        /// </summary>
        public override void EnsureView()
        {
            if (Structure == null)
            {
                return;
            }

            // Pins the register to the structure's right edge, for example Width 200 and register
            // Width 12 gives Left 188.
            Left = Structure.Width - Width;
            Docking = BorderNodeDocking.Right;

            base.EnsureView();

            // Keeps the left partner level with this register, so resizing or moving one always
            // aligns the pair.
            LeftShiftRegister.Top = Top;

            EnsureTerminals();
        }

        /// <summary>
        /// Guards against re-entry, because deleting the left partner can come back here and would
        /// otherwise recurse.
        /// </summary>
        bool _deleting;
        /// <summary>
        /// Called when this instance is deleting.
        /// </summary>
        protected override void OnDeleting()
        {
            if (!_deleting)
            {
                _deleting = true;
                base.OnDeleting();

                LeftShiftRegister.Delete();

                _deleting = false;
            }
        }

        /// <inheritdoc/>
        /// <remarks>
        /// This is a sequence pair, so if i is odd, terminal i is a sequence role input on the tunnel, and if i is even, terminal i is a sequence role output.
        /// DO NOT CHANGE THIS WITHOUT CHECKING THE OTHER INSTANCES OF SEQUENCE PAIR!
        /// </remarks>
        protected override void OnChildInserted(Element child)
        {
            base.OnChildInserted(child);

            int index = this.Children.IndexOf(child);
            var tunnelTerminal = child as BorderNodeTerminal;
            if (tunnelTerminal != null)
            {
                // Even child indices become sequence outputs and odd ones become sequence-context
                // inputs; the other sequence-pair types must use the same parity.
                if (index % 2 == 0)
                {
                    tunnelTerminal.Direction = Direction.Output;
                    tunnelTerminal.Role = BorderNodeTerminalRole.Sequence;
                }
                else
                {
                    tunnelTerminal.Direction = Direction.Input;
                    tunnelTerminal.Role = BorderNodeTerminalRole.SequenceContext;
                }
            }
        }

        /// <summary>
        /// Ensures that the expected directions for the terminals are set.
        /// </summary>
        private void EnsureTerminals()
        {
            PrimaryOuterTerminal.Direction = Direction.Input;
            PrimaryInnerTerminals.First().Direction = Direction.Output;
        }

        /// <summary>
        /// Respond to parsing of this node by validating the terminals are set to valid directions.
        /// </summary>
        /// <param name="oldState">The old state.</param>
        protected override void OnParse(ContentState oldState)
        {
            base.OnParse(oldState);
            EnsureTerminals();
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor viVisitor = visitor as IVirtualInstrumentVisitor;

            if (viVisitor != null)
            {
                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(visitor);
                }

                // The base visit runs before or after this call, as the visitor asks; visitors of
                // other kinds only get the base visit.
                viVisitor.VisitRightShiftRegister(this);

                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.After)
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
