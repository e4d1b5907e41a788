using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The change of a property of a panel model (<see cref="UIModel"/>) from one expression to another; its old and
    /// new values are the expressions' current values (null where the property was not set).
    /// </summary>
    public class PropertyExpressionTransactionItem : UIModelTransactionItem
    {
        private readonly PropertySetter<PropertyExpression> _setter;

        /// <summary>
        /// Creates the item.
        /// </summary>
        /// <param name="targetModel">The model.</param>
        /// <param name="property">The property.</param>
        /// <param name="oldExpression">The old expression, or null.</param>
        /// <param name="newExpression">The new expression, or null.</param>
        /// <param name="setter">Puts an expression back on undo and redo.</param>
        /// <param name="hints">The hints of the change.</param>
        public PropertyExpressionTransactionItem(UIModel targetModel, PropertySymbol property, PropertyExpression oldExpression, PropertyExpression newExpression, PropertySetter<PropertyExpression> setter, TransactionHints hints)
            : base(targetModel, property.Name, hints)
        {
            Property = property;
            OldExpression = oldExpression;
            NewExpression = newExpression;
            _setter = setter;
        }

        /// <summary>Gets the property.</summary>
        public PropertySymbol Property { get; }

        /// <summary>Gets the old expression, or null.</summary>
        public PropertyExpression OldExpression { get; }

        /// <summary>Gets the new expression, or null.</summary>
        public PropertyExpression NewExpression { get; }

        /// <inheritdoc />
        public override object OldValue => OldExpression?.CurrentValue;

        /// <inheritdoc />
        public override object NewValue => NewExpression?.CurrentValue;

        /// <inheritdoc />
        protected internal override void Rollback(TransactionItemCallbackReason reason)
        {
            _setter(OldExpression, reason);
        }

        /// <inheritdoc />
        protected internal override void Recommit()
        {
            _setter(NewExpression, TransactionItemCallbackReason.Redo);
        }
    }

    /// <summary>
    /// The net change of a property of a panel model over several <see cref="PropertyExpressionTransactionItem"/>s: the
    /// old value before the first and the new value after the last.
    /// </summary>
    public class CollapsedPropertyExpressionTransactionItem
    {
        /// <summary>
        /// Creates the item from the changes of one property of one model, in order.
        /// </summary>
        /// <param name="items">The changes.</param>
        public CollapsedPropertyExpressionTransactionItem(IReadOnlyList<PropertyExpressionTransactionItem> items)
        {
            Items = items;
        }

        /// <summary>Gets the changes collapsed, in order.</summary>
        public IReadOnlyList<PropertyExpressionTransactionItem> Items { get; }

        /// <summary>Gets the model.</summary>
        public UIModel TargetModel => Items[0].TargetModel;

        /// <summary>Gets the model, as the element that changed.</summary>
        public Element TargetElement => TargetModel;

        /// <summary>Gets the property.</summary>
        public PropertySymbol Property => Items[0].Property;

        /// <summary>Gets the property's name.</summary>
        public string PropertyName => Items[0].PropertyName;

        /// <summary>Gets the expression before the first change, or null.</summary>
        public PropertyExpression OldExpression => Items[0].OldExpression;

        /// <summary>Gets the expression after the last change, or null.</summary>
        public PropertyExpression NewExpression => Items[Items.Count - 1].NewExpression;

        /// <summary>Gets the value before the first change.</summary>
        public object OldValue => Items[0].OldValue;

        /// <summary>Gets the value after the last change.</summary>
        public object NewValue => Items[Items.Count - 1].NewValue;

        /// <summary>Gets the rule whose run made the last change, or null when no rule made it.</summary>
        public ModelBatchRule InitiatingRule => Items[Items.Count - 1].InitiatingRule;

        /// <summary>
        /// Collapses the property expression changes among transaction items: one item a model and property, in the
        /// order of their first change.
        /// </summary>
        /// <param name="items">The transaction items.</param>
        /// <returns>The collapsed changes.</returns>
        public static IEnumerable<CollapsedPropertyExpressionTransactionItem> Collapse(IEnumerable<TransactionItem> items)
        {
            return items.OfType<PropertyExpressionTransactionItem>()
                .GroupBy(item => new KeyValuePair<UIModel, PropertySymbol>(item.TargetModel, item.Property))
                .Select(group => new CollapsedPropertyExpressionTransactionItem(group.ToList()))
                .ToList();
        }
    }
}
