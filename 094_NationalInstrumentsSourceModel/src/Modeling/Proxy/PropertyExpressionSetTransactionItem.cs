using System.Linq;
#region Using Directives

#endregion

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// A TransactionItem for changes to a XamlModelElement
    /// </summary>
    public class PropertyExpressionSetTransactionItem : PropertyExpressionTransactionItem
    {
        private PropertyExpression _oldExpression;
        private PropertyExpression _newExpression;

        /// <summary>
        /// Constructs a new instance of a PropertyExpressionSetTransactionItem, which represents
        /// a transactional change of a property expression on a model element.
        /// </summary>
        /// <param name="targetElement">The XamlModelElement that is to be changed.</param>
        /// <param name="property"></param>
        /// <param name="oldExpression">The previous value of the element.</param>
        /// <param name="newExpression">The new value of the element.</param>
        public PropertyExpressionSetTransactionItem(XamlElement targetElement, PropertyIdentifier property, PropertyExpression oldExpression, PropertyExpression newExpression)
            : base(targetElement, property)
        {
            _oldExpression = oldExpression;
            _newExpression = newExpression;
        }

        /// <summary>
        /// Allows tests to see if two TransactionItems are comparable to determine if they can be merged together.
        /// </summary>
        /// <param name="olderTransaction"></param>
        /// <returns></returns>
        public override bool CanMerge(TransactionItem olderTransaction)
        {
            var propertyExpressionOlder = olderTransaction as PropertyExpressionSetTransactionItem;
            // Only set items for the same property merge; the value itself is not compared.
            return propertyExpressionOlder != null && propertyExpressionOlder.Property == Property;
        }

        /// <summary>
        /// Merges a previous transaction with this one.
        /// </summary>
        /// <param name="olderTransaction"></param>
        /// <returns>
        /// Ignore if previous and current transactions are the same (value changed from A -> B -> A)
        /// Collapse if just collapsing the transactions (value changed from A -> B -> C)
        /// KeepBoth if unable to collapse the transactions (should not happen; this TransactionItem *WILL* merge)
        /// </returns>
        public override CollapseCommand Merge(TransactionItem olderTransaction)
        {
            // Keeps the older item's starting expression and this item's final one, so A to B then
            // B to C collapses into a single A to C step that undoes back to A.
            _oldExpression = (olderTransaction as PropertyExpressionSetTransactionItem)._oldExpression;
            return CollapseCommand.Collapse;
        }

        /// <summary>
        /// Replays this transaction (Redo)
        /// </summary>
        /// <param name="reportEvents"></param>
        /// <param name="reason"></param>
        public override void Recommit(bool reportEvents, TransactionItemCallbackReason reason)
        {
            // False is passed for the third argument whatever reportEvents says.
            TargetXamlElement.SetPropertyFromPropertyExpression(Property, _newExpression, false);
        }

        /// <summary>
        /// Undoes this transaction (Undo)
        /// </summary>
        /// <param name="reportEvents"></param>
        /// <param name="reason"></param>
        public override void Rollback(bool reportEvents, TransactionItemCallbackReason reason)
        {
            // Undo restores the earliest expression kept by merging, not just the one before the
            // last change.
            TargetXamlElement.SetPropertyFromPropertyExpression(Property, _oldExpression, false);
        }

        /// <summary>
        /// Enqueues the events.
        /// </summary>
        /// <param name="eventManager">The event manager.</param>
        /// <param name="order">The order.</param>
        public override void EnqueueEvents(TransactedEventManager eventManager, NotificationOrder order)
        {
        }

        /// <summary>
        /// Gets the value to set for this <see cref="PropertyExpressionTransactionItem"/>
        /// </summary>
        public override object OldValue
        {
            get
            {
                if (_oldExpression == null)
                {
                    return null;
                }
                // Values are given as XAML-writable values from the expressions, with null when
                // the expression is null.
                return _oldExpression.GetXamlWritableValue(XamlGeneratingHints.None);
            }
        }

        /// <summary>
        /// Gets the value to set for this <see cref="PropertyExpressionTransactionItem"/>
        /// </summary>
        public override object NewValue
        {
            get
            {
                if (_newExpression == null)
                {
                    return null;
                }
                return _newExpression.GetXamlWritableValue(XamlGeneratingHints.None);
            }
        }
    }
}
