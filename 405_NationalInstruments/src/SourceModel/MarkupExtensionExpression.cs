using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A binding written as a markup extension (<c>{Binding ...}</c>) rather than as a value: its current value is the
    /// expression itself, which the XAML generation writes as markup. The panel controls' bindings (to a data item, to
    /// a cluster field) derive from it.
    /// </summary>
    public abstract class MarkupExtensionExpression : BindingExpression, IMarkupExtensionExpression
    {
        /// <inheritdoc />
        public override object CurrentValue
        {
            get { return this; }
            set { }
        }

        /// <summary>
        /// Gets the data type that the binding gives the bound property of a model; unset when the binding gives none.
        /// </summary>
        /// <param name="model">The bound model.</param>
        /// <returns>The type.</returns>
        public virtual NationalInstruments.DataTypes.ValriTor GetValriTorFromBinding(UIModel model)
        {
            return NationalInstruments.DataTypes.ValriTor.Unset;
        }

        /// <summary>
        /// Creates the binding the generated XAML gives the bound property; null when the binding can't be made.
        /// </summary>
        /// <param name="propertySymbol">The bound property.</param>
        /// <param name="hints">How the XAML is generated.</param>
        /// <returns>The binding's markup extension, or null.</returns>
        public abstract MarkupExtension CreateBindingExpression(PropertySymbol propertySymbol, XamlGeneratingHints hints);

        /// <inheritdoc />
        public abstract void Initialize(MarkupExtension parsedMarkupExtension, IElementPropertyParser propertyParser);

        /// <inheritdoc />
        public abstract void Register(MarkupExtension parsedMarkupExtension, IElementPropertyParser propertyParser);

        /// <summary>
        /// Removes the binding from the property of the model, at its source (the binding manager that holds it).
        /// </summary>
        /// <param name="forModel">The bound model.</param>
        /// <param name="symbol">The bound property.</param>
        public abstract void RemoveBinding(UIModel forModel, PropertySymbol symbol);
    }
}
