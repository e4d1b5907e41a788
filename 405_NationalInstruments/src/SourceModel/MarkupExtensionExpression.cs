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
    }
}
