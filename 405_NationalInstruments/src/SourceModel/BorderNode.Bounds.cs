using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

// Written new: the place a border node takes on its structure's border, as the comparison's border node wrappers read it.
namespace NationalInstruments.SourceModel
{
    public abstract partial class BorderNode
    {
        /// <summary>The bounds of the border node as a property (written as its "Bounds" attribute).</summary>
        public static readonly PropertySymbol BoundsPropertySymbol = ExposeStaticProperty<BorderNode>(
            nameof(Bounds), borderNode => borderNode.Bounds, (borderNode, value) => borderNode.Bounds = (SMRect)value, Persistence.PropertySerializers.BoundsSerializer, default(SMRect));

        /// <summary>Gets or sets the bounds of the border node in its structure's diagram where it is a view element (empty,
        /// and not set, otherwise; 341's document regenerator places border nodes so).</summary>
        public SMRect Bounds
        {
            get => (this as IViewElement)?.Bounds ?? default(SMRect);
            set
            {
                if (this is IViewElement viewElement)
                {
                    viewElement.Bounds = value;
                }
            }
        }

        /// <summary>Gets or sets the left side of the border node's bounds (setting it moves the border node, its size kept; 351's
        /// structures place border nodes so).</summary>
        public float Left
        {
            get => Bounds.Left;
            set => Bounds = new SMRect(value, Bounds.Top, Bounds.Width, Bounds.Height);
        }

        /// <summary>Gets the top left corner of the border node's bounds (351's flat sequence finds the nearest tunnel by it).</summary>
        public SMPoint TopLeft => new SMPoint(Bounds.Left, Bounds.Top);

        /// <summary>Gets or sets the top side of the border node's bounds (setting it moves the border node, its size kept).</summary>
        public float Top
        {
            get => Bounds.Top;
            set => Bounds = new SMRect(Bounds.Left, value, Bounds.Width, Bounds.Height);
        }
    }
}
