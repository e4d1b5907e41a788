using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A border node that carries data across its structure's border: it joins a terminal on the diagram that holds the
    /// structure (outside) with terminals on the structure's nested diagrams (inside), and data flows from the one to the
    /// others. It has its own place on the border (in the structure's coordinates).
    /// Written new: declared in no part of this generation; the members are the ones the VI model's tunnels, shift
    /// registers and posers (351, 381) and the comparison's wrappers (212) use.
    /// </summary>
    public abstract class Tunnel : BorderNode, IViewElement
    {
        private SMRect _bounds;

        /// <summary>Gets the primary terminal outside the border, or null.</summary>
        public BorderNodeTerminal OuterTerminal => PrimaryOuterTerminal;

        /// <summary>Gets the type of the data the tunnel carries: its outside terminal's, else its first terminal's.</summary>
        public ValriTor DataType => (OuterTerminal ?? BorderNodeTerminals.FirstOrDefault())?.DataType ?? ValriTor.Unset;

        /// <summary>Gets the tunnel's terminals that are shown (by default all of them; a tunnel of a structure that shows
        /// one nested diagram at a time shows the outer terminal and the shown diagram's).</summary>
        public virtual System.Collections.Generic.IEnumerable<Terminal> VisibleTerminals => BorderNodeTerminals;

        /// <inheritdoc />
        public Element LogicalModel => this;

        /// <summary>Gets or sets the tunnel's bounds in its structure's coordinates.</summary>
        public new SMRect Bounds
        {
            get
            {
                return _bounds;
            }

            set
            {
                if (_bounds != value)
                {
                    var oldValue = _bounds;
                    _bounds = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Bounds), oldValue, value, (v, _) => _bounds = v);
                }
            }
        }

        /// <inheritdoc />
        public float Left
        {
            get { return _bounds.Left; }
            set { Bounds = new SMRect(value, _bounds.Top, _bounds.Width, _bounds.Height); }
        }

        /// <inheritdoc />
        public float Top
        {
            get { return _bounds.Top; }
            set { Bounds = new SMRect(_bounds.Left, value, _bounds.Width, _bounds.Height); }
        }

        /// <inheritdoc />
        public float Width
        {
            get { return _bounds.Width; }
            set { Bounds = new SMRect(_bounds.Left, _bounds.Top, value, _bounds.Height); }
        }

        /// <inheritdoc />
        public float Height
        {
            get { return _bounds.Height; }
            set { Bounds = new SMRect(_bounds.Left, _bounds.Top, _bounds.Width, value); }
        }

        /// <inheritdoc />
        public virtual bool Visible => true;

        /// <summary>A terminal added inside takes the opposite direction of the outside one, and its data type.</summary>
        /// <param name="component">The component added.</param>
        protected internal override void OnComponentInserted(Element component)
        {
            base.OnComponentInserted(component);
            var terminal = component as BorderNodeTerminal;
            var outer = OuterTerminal;
            if (terminal != null && terminal.IsInner && outer != null && outer != terminal && outer.Direction != Direction.Unknown)
            {
                terminal.Direction = Terminal.GetOppositeDirection(outer.Direction);
                terminal.DataType = outer.DataType;
            }
        }
    }
}
