using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

// Written new: the place a diagram takes in its owner, as the comparison's diagram wrappers read it and its bounds
// visitors move it.
namespace NationalInstruments.SourceModel
{
    public abstract partial class Diagram
    {
        /// <summary>The bounds of the diagram as a property (written as its "Bounds" attribute; a root diagram's stay empty).</summary>
        public static readonly PropertySymbol BoundsPropertySymbol = ExposeStaticProperty<Diagram>(
            nameof(Bounds), diagram => diagram.Bounds, (diagram, value) => diagram.Bounds = (SMRect)value, Persistence.PropertySerializers.BoundsSerializer, default(SMRect));

        private SMRect _bounds;

        // Set while the bounds are read or written through the diagram's view, so that a view element whose Bounds is
        // this property keeps them in _bounds rather than asking itself again.
        private bool _inViewBounds;

        /// <summary>
        /// Gets or sets the bounds of the diagram in its owner: a diagram that is a view element (a nested diagram in its
        /// structure) keeps them as its view's; any other keeps its own (empty until they are set).
        /// </summary>
        public SMRect Bounds
        {
            get
            {
                var view = _inViewBounds ? null : this as IViewElement;
                if (view == null)
                {
                    return _bounds;
                }
                _inViewBounds = true;
                try
                {
                    return view.Bounds;
                }
                finally
                {
                    _inViewBounds = false;
                }
            }

            set
            {
                var view = _inViewBounds ? null : this as IViewElement;
                if (view != null)
                {
                    _inViewBounds = true;
                    try
                    {
                        view.Bounds = value;
                    }
                    finally
                    {
                        _inViewBounds = false;
                    }
                }
                else if (_bounds != value)
                {
                    var oldValue = _bounds;
                    _bounds = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Bounds), oldValue, value, (v, _) => _bounds = v);
                }
            }
        }

        /// <summary>Gets or sets the left of the diagram in its owner (its bounds; moved up from NestedDiagram: 351's structure rules set a case's place through a Diagram).</summary>
        public float Left
        {
            get { return Bounds.X; }
            set { var b = Bounds; Bounds = new SMRect(value, b.Y, b.Width, b.Height); }
        }

        /// <summary>Gets or sets the top of the diagram in its owner.</summary>
        public float Top
        {
            get { return Bounds.Y; }
            set { var b = Bounds; Bounds = new SMRect(b.X, value, b.Width, b.Height); }
        }

        /// <summary>Gets or sets the width of the diagram.</summary>
        public float Width
        {
            get { return Bounds.Width; }
            set { var b = Bounds; Bounds = new SMRect(b.X, b.Y, value, b.Height); }
        }

        /// <summary>Gets or sets the height of the diagram.</summary>
        public float Height
        {
            get { return Bounds.Height; }
            set { var b = Bounds; Bounds = new SMRect(b.X, b.Y, b.Width, value); }
        }
    }
}
