// Written new: whether a border node's terminal is inside or outside its structure's border, whether it is one of the
// node's primary terminals and its role on the node (the VI model's tunnels make and check them, 351 and 381).
namespace NationalInstruments.SourceModel
{
    public partial class BorderNodeTerminal
    {
        private bool _primary;
        private bool _isInner;
        private BorderNodeTerminalRole _role;

        /// <summary>Gets or sets the terminal's role on its border node (<see cref="BorderNodeTerminalRole.Unassigned"/> until set).</summary>
        public BorderNodeTerminalRole Role
        {
            get
            {
                return _role;
            }

            set
            {
                if (_role != value)
                {
                    var oldValue = _role;
                    _role = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Role), oldValue, value, (v, _) => _role = v);
                }
            }
        }

        /// <summary>Gets or sets whether the terminal is one of its border node's primary terminals.</summary>
        public bool Primary
        {
            get
            {
                return _primary;
            }

            set
            {
                if (_primary != value)
                {
                    var oldValue = _primary;
                    _primary = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Primary), oldValue, value, (v, _) => _primary = v);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the terminal is on the inside of the border: it faces its <see cref="AssociatedDiagram"/>,
        /// or the structure's primary nested diagram while none is set; a terminal whose role puts its wire inside
        /// (<see cref="BorderNodeTerminalRole.WireBelongsInner"/>) is inside too.
        /// </summary>
        public bool IsInner
        {
            get
            {
                return _isInner || AssociatedDiagram != null || _role == BorderNodeTerminalRole.WireBelongsInner;
            }

            set
            {
                if (_isInner != value)
                {
                    var oldValue = _isInner;
                    _isInner = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(IsInner), oldValue, value, (v, _) => _isInner = v);
                }
            }
        }
    }
}
