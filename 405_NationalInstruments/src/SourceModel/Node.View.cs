using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

// Written new: a node's place and size on its diagram, its terminals and the wires connected to them (the hierarchy
// viewer's nodes and 309's nodes read them).
namespace NationalInstruments.SourceModel
{
    public abstract partial class Node : IViewElement
    {
        private SMRect _bounds;

        /// <inheritdoc />
        public Element LogicalModel => this;

        /// <inheritdoc />
        public SMRect Bounds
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

        /// <summary>Gets or sets the top left corner of the node on its diagram (setting it moves the node, its size kept).</summary>
        public SMPoint TopLeft
        {
            get { return new SMPoint(_bounds.Left, _bounds.Top); }
            set { Bounds = new SMRect((float)value.X, (float)value.Y, _bounds.Width, _bounds.Height); }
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

        /// <summary>Gets the smallest size the node may have (none by default).</summary>
        public virtual SMSize MinimumSize => SMSize.Empty;

        /// <summary>Gets the node's label, or null when it has none.</summary>
        public DiagramLabel Label => Components.OfType<DiagramLabel>().FirstOrDefault();

        /// <summary>Adds a terminal to the node.</summary>
        /// <param name="terminal">The terminal.</param>
        public void AddTerminal(NodeTerminal terminal)
        {
            AddComponent(terminal);
        }

        /// <summary>Gets the wires connected to the node's terminals, each once (<see cref="GetConnectedWires"/>).</summary>
        public IEnumerable<Wire> AdjacentWires => GetConnectedWires();

        /// <summary>Gets the wires connected to the node's terminals, each once.</summary>
        public IEnumerable<Wire> GetConnectedWires()
        {
            return Terminals.OfType<WireableTerminal>().Select(t => t.ConnectedWire).Where(w => w != null).Distinct();
        }
    }
}
