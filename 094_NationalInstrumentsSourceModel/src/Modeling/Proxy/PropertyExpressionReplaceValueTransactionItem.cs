using System.Linq;
#region Using Directives

#endregion

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// A TransactionItem for changes to a XamlModelElement
    /// </summary>
    public class PropertyExpressionReplaceValueTransactionItem : PropertyExpressionTransactionItem
    {
        private object _oldValue;
        private object _newValue;

        /// <summary>
        /// Constructs a new instance of a PropertyExpressionReplaceValueTransactionItem, which represents
        /// a transactional replacement of a property value on a model element.
        /// </summary>
        /// <param name="targetElement">The XamlModelElement that is to be changed.</param>
        /// <param name="property"></param>
        /// <param name="oldValue">The previous value of the element.</param>
        /// <param name="newValue">The new value of the element.</param>
        public PropertyExpressionReplaceValueTransactionItem(XamlElement targetElement, PropertyIdentifier property, object oldValue, object newValue)
            : base(targetElement, property)
        {
            _oldValue = oldValue;
            _newValue = newValue;
        }

        /// <summary>
        /// Allows tests to see if two TransactionItems are comparable to determine if they can be merged together.
        /// </summary>
        /// <param name="olderTransaction"></param>
        /// <returns></returns>
        public override bool CanMerge(TransactionItem olderTransaction)
        {
            var propertyExpressionOlder = olderTransaction as PropertyExpressionReplaceValueTransactionItem;
            // Only replace-value items for the same property merge, whatever their values.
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
            // Keeping the older item's starting value means undo after a merged run returns to the
            // value before the first change.
            _oldValue = (olderTransaction as PropertyExpressionReplaceValueTransactionItem).OldValue;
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
            TargetXamlElement.SetValueProperty(Property, _newValue, false);
        }

        /// <summary>
        /// Undoes this transaction (Undo)
        /// </summary>
        /// <param name="reportEvents"></param>
        /// <param name="reason"></param>
        public override void Rollback(bool reportEvents, TransactionItemCallbackReason reason)
        {
            TargetXamlElement.SetValueProperty(Property, _oldValue, false);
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
                return _oldValue;
            }
        }

        /// <summary>
        /// Gets the value to set for this <see cref="PropertyExpressionTransactionItem"/>
        /// </summary>
        public override object NewValue
        {
            get
            {
                return _newValue;
            }
        }
    }
}
