using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

// Written new: the place a border node takes on its structure's border, as the comparison's border node wrappers read it.
namespace NationalInstruments.SourceModel
{
    public abstract partial class BorderNode
    {
        /// <summary>The bounds of the border node as a property (not written: they follow from its view).</summary>
        public static readonly PropertySymbol BoundsPropertySymbol = ExposeStaticProperty<BorderNode>(
            nameof(Bounds), borderNode => borderNode.Bounds, null, null, default(SMRect), PropertySymbolAttributes.DoNotPersist);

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
    }
}
