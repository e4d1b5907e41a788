namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A binding written as a markup extension (<c>{Binding ...}</c>) rather than as a value: its current value is the
    /// expression itself, which the XAML generation writes as markup. The panel controls' bindings (to a data item, to
    /// a cluster field) derive from it.
    /// </summary>
    public abstract class MarkupExtensionExpression : BindingExpression
    {
        /// <inheritdoc />
        public override object CurrentValue => this;

        /// <summary>
        /// Gets the data type that the binding gives the bound property of a model; unset when the binding gives none.
        /// </summary>
        /// <param name="model">The bound model.</param>
        /// <returns>The type.</returns>
        public virtual NationalInstruments.DataTypes.ValriTor GetValriTorFromBinding(UIModel model)
        {
            return NationalInstruments.DataTypes.ValriTor.Unset;
        }
    }
}
