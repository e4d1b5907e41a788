using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The form of <see cref="UIModel.SetOrReplaceImmediateValue(PropertySymbol, object)"/> that records the change
    /// with the hints its caller gives (362's boolean control marks its momentary setting as a visual change).
    /// </summary>
    public abstract partial class UIModel
    {
        /// <summary>
        /// Sets the value of a property as a new <see cref="ValueExpression"/>, recorded with the given hints.
        /// Setting the value it already has changes nothing.
        /// </summary>
        /// <param name="symbol">The property.</param>
        /// <param name="hints">The transaction hints of the change.</param>
        /// <param name="value">The value.</param>
        public void SetOrReplaceImmediateValue(PropertySymbol symbol, TransactionHints hints, object value)
        {
            var oldExpression = GetPropertyExpression(symbol);
            if (oldExpression != null && oldExpression.HasImmediateValue && Equals(oldExpression.ImmediateValue, value))
            {
                return;
            }
            var expression = new ValueExpression(value);
            StoreExpression(symbol, expression);
            TransactionRecruiter.EnlistTransactionItem(PropertyExpressionReplaceValueTransactionItem.Create(
                this, symbol, oldExpression, expression, (newValue, reason) => StoreExpression(symbol, newValue), hints));
        }
    }
}
