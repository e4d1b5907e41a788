using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The change of a panel model's property in which an expression is set or cleared (a binding set, a property cleared
    /// back to its default): the old and the new expression. Written new in this generation (094 holds the older one; 309's
    /// type definition controls, 219's and 351's HTML views tell the two kinds of property change apart).
    /// </summary>
    public class PropertyExpressionSetTransactionItem : PropertyExpressionTransactionItem
    {
        /// <summary>Initializes a new instance of the <see cref="PropertyExpressionSetTransactionItem"/> class.</summary>
        /// <param name="targetModel">The model.</param>
        /// <param name="property">The property.</param>
        /// <param name="oldExpression">The expression before, or null.</param>
        /// <param name="newExpression">The expression after, or null.</param>
        /// <param name="setter">Stores an expression (on undo and redo).</param>
        /// <param name="hints">The hints of the change.</param>
        public PropertyExpressionSetTransactionItem(UIModel targetModel, PropertySymbol property, PropertyExpression oldExpression, PropertyExpression newExpression, PropertySetter<PropertyExpression> setter, TransactionHints hints)
            : base(targetModel, property, oldExpression, newExpression, setter, hints)
        {
        }
    }

    /// <summary>
    /// The change of a panel model's property in which a value replaces a value (the property held a plain value or none,
    /// and gets a plain value): 341's arrows read their moves from these. Written new in this generation (094 holds the
    /// older one).
    /// </summary>
    public class PropertyExpressionReplaceValueTransactionItem : PropertyExpressionTransactionItem
    {
        /// <summary>Initializes a new instance of the <see cref="PropertyExpressionReplaceValueTransactionItem"/> class.</summary>
        /// <param name="targetModel">The model.</param>
        /// <param name="property">The property.</param>
        /// <param name="oldExpression">The value expression before, or null.</param>
        /// <param name="newExpression">The value expression after.</param>
        /// <param name="setter">Stores an expression (on undo and redo).</param>
        /// <param name="hints">The hints of the change.</param>
        public PropertyExpressionReplaceValueTransactionItem(UIModel targetModel, PropertySymbol property, PropertyExpression oldExpression, PropertyExpression newExpression, PropertySetter<PropertyExpression> setter, TransactionHints hints)
            : base(targetModel, property, oldExpression, newExpression, setter, hints)
        {
        }

        /// <summary>
        /// Makes the item of a property change: a value replacing a value (or no value) is a
        /// <see cref="PropertyExpressionReplaceValueTransactionItem"/>, any other change a <see cref="PropertyExpressionSetTransactionItem"/>.
        /// </summary>
        /// <param name="targetModel">The model.</param>
        /// <param name="property">The property.</param>
        /// <param name="oldExpression">The expression before, or null.</param>
        /// <param name="newExpression">The expression after, or null.</param>
        /// <param name="setter">Stores an expression (on undo and redo).</param>
        /// <param name="hints">The hints of the change.</param>
        /// <returns>The item.</returns>
        public static PropertyExpressionTransactionItem Create(UIModel targetModel, PropertySymbol property, PropertyExpression oldExpression, PropertyExpression newExpression, PropertySetter<PropertyExpression> setter, TransactionHints hints)
        {
            return newExpression is ValueExpression && (oldExpression == null || oldExpression is ValueExpression)
                ? new PropertyExpressionReplaceValueTransactionItem(targetModel, property, oldExpression, newExpression, setter, hints)
                : (PropertyExpressionTransactionItem)new PropertyExpressionSetTransactionItem(targetModel, property, oldExpression, newExpression, setter, hints);
        }
    }
}
