namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A property expression that binds a panel control's property to a source (a data item, a cluster field) instead
    /// of holding a value; the bound property's value comes from the source.
    /// </summary>
    public abstract class BindingExpression : PropertyExpression
    {
    }
}
