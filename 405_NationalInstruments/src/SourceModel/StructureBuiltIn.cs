using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A node that a structure builds into its nested diagrams (a loop's count and iteration terminals, say): it lies
    /// in a nested diagram but belongs to the structure. It is a view element of its diagram.
    /// </summary>
    public abstract class StructureBuiltIn : Node, IViewElement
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
    }
}
