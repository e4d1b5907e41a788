using System.Linq;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Loop specific implementation of tunnel
    /// </summary>
    public class LoopTunnel : SimpleTunnel
    {
        #region Fields
        /// <summary>
        /// The value is changed directly and then recorded with the transaction so that undo can
        /// restore it through the lambda.
        /// </summary>
        private bool _autoIndex;
        #endregion
        #region ModelProperties

        /// <summary>
        /// Gets the structure to which this node belongs.  Required for auto-hilite to
        /// get the path.  Returns null if the tunnel does not belong to a loop.
        /// </summary>
        public Loop Loop
        {
            get { return this.Structure as Loop; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the AutoIndex should be toggled.
        /// </summary>
        public bool AutoIndex
        {
            get { return _autoIndex; }
            set
            {
                // An unchanged value creates no transaction entry.
                if (_autoIndex != value)
                {
                    var oldState = _autoIndex;
                    _autoIndex = value;

                    // The property-changed notification is skipped here.
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "AutoIndex",
                        oldState,
                        _autoIndex,
                        (y, _) => _autoIndex = y,
                        TransactionHints.SkipNotifyPropertyValueChanged);
                }
            }
        }

        /// <summary>
        /// Gets whether the AutoIndexing property is settable.
        /// </summary>
        public bool CanSetAutoIndex
        {
            get
            {
                // Only indexing tunnels are allowed to autoindex.  Those are left
                // tunnels that are arrays or right tunnels.
                return PrimaryOuterTerminal.DataType.IsArray || PrimaryOuterTerminal.Direction == Direction.Output;
            }
        }

        #endregion
        #region Visitor

        /// <summary>
        /// Allows hierarchical operations on the Model.
        /// </summary>
        /// <param name="visitor">An IElementVisitor, typically an instance of
        /// IVirtualInstrumentVisitor.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var vivisitor = visitor as IVirtualInstrumentVisitor;

            if (vivisitor != null)
            {
                if (vivisitor.BaseCalling == ElementVisitorBaseCalling.VisitBefore)
                {
                    base.AcceptVisitor(vivisitor);
                }

                vivisitor.VisitLoopTunnel(this);

                if (vivisitor.BaseCalling == ElementVisitorBaseCalling.VisitAfter)
                {
                    base.AcceptVisitor(vivisitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        #endregion
        /// <summary>
        /// Replaces the inner node terminals and tunnel with a shift register pair and a wire.
        /// </summary>
        public void ConvertToShiftRegister()
        {
            Loop loop = this.Structure as Loop;

            // This assumes the tunnel sits on a Loop; otherwise loop is null and this throws.
            var sr = loop.MakeShiftRegisters();                             // add shift register pair for the tunnel terminal

            // Output tunnels connect to the left register; the check below switches to sr itself
            // for input tunnels.
            BorderNode connectedSR = sr.LeftShiftRegister;

            // Move at the top of boudingrectangle.
            sr.Top = Top;

            // forces docking of shift registers
            sr.EnsureDocking();

            // source shift register is on the left side of the diagram
            if (this.PrimaryOuterTerminal.Direction == Direction.Input)
            {
                // rewire connected wires to the left border node terminal
                connectedSR = sr;
            }

            // Wire the inner terminal of the border node pair to the wires connected to the inner terminal of the tunnel.
            var ancestorDiagram = this.AncestorDiagram.RootDiagram;
            
            // Each connected inner terminal's wire is detached and the wire joint reconnected to
            // the register pair under the same diagram.
            foreach (var innerTerminal in this.BorderNodeTerminals.Where(t => t.Connected))
            {
                var deadWire = innerTerminal.ConnectedWireTerminal;

                innerTerminal.ConnectedWireTerminal = null;

                // wire border node pair under right diagram too
                var newPrimaryTerminal = connectedSR.GetPrimaryTerminal(innerTerminal.Diagram);

                ancestorDiagram.WireBetween(deadWire.Joint, newPrimaryTerminal);
            }

            // delete the tunnel - this needs to happen after we create the new wires, because otherwise we risk switching directions
            this.Delete();
        }
    }
}
