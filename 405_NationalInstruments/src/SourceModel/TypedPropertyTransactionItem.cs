namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The change of a property of type <typeparamref name="T"/>; undo and redo set the value through the property's
    /// setter.
    /// </summary>
    /// <typeparam name="T">The value type.</typeparam>
    public class TypedPropertyTransactionItem<T> : PropertyTransactionItem
    {
        private readonly PropertySetter<T> _setter;

        /// <summary>
        /// Creates the item.
        /// </summary>
        /// <param name="targetElement">The changed element.</param>
        /// <param name="propertyName">The property.</param>
        /// <param name="oldValue">The value before.</param>
        /// <param name="newValue">The value after.</param>
        /// <param name="setter">Sets the value on undo and redo; null when the item only notifies.</param>
        /// <param name="hints">What kind of change it is.</param>
        public TypedPropertyTransactionItem(Element targetElement, string propertyName, T oldValue, T newValue, PropertySetter<T> setter, TransactionHints hints)
            : base(targetElement, propertyName, hints)
        {
            OldValueAsType = oldValue;
            NewValueAsType = newValue;
            _setter = setter;
        }

        /// <summary>Gets the value before the change.</summary>
        public T OldValueAsType { get; }

        /// <summary>Gets the value after the change.</summary>
        public T NewValueAsType { get; }

        /// <inheritdoc />
        public override object OldValue => OldValueAsType;

        /// <inheritdoc />
        public override object NewValue => NewValueAsType;

        /// <inheritdoc />
        protected internal override void Rollback(TransactionItemCallbackReason reason)
        {
            _setter?.Invoke(OldValueAsType, reason);
        }

        /// <inheritdoc />
        protected internal override void Recommit()
        {
            _setter?.Invoke(NewValueAsType, TransactionItemCallbackReason.Redo);
        }

        /// <summary>Tells as every item does, then tells the element that a property it enlisted itself was transacted
        /// (<see cref="Element.OnNestedPropertyTransacted"/>).</summary>
        protected internal override void Notify()
        {
            base.Notify();
            if (PropertyName != null)
            {
                TargetElement?.OnNestedPropertyTransacted(this);
            }
        }
    }

    /// <summary>
    /// A notification that a property changed, with nothing to undo (the change is recorded by other items, or it is
    /// computed from them).
    /// </summary>
    public sealed class PropertyChangedTransactionItem : TransactionItem
    {
        private readonly string _propertyName;

        /// <summary>
        /// Creates the item.
        /// </summary>
        /// <param name="targetElement">The element.</param>
        /// <param name="propertyName">The property.</param>
        public PropertyChangedTransactionItem(Element targetElement, string propertyName)
            : base(targetElement, TransactionHints.None)
        {
            _propertyName = propertyName;
        }

        /// <inheritdoc />
        public override string PropertyName => _propertyName;

        /// <inheritdoc />
        public override bool IsNotificationOnly => true;

        /// <inheritdoc />
        protected internal override void Rollback(TransactionItemCallbackReason reason)
        {
        }

        /// <inheritdoc />
        protected internal override void Recommit()
        {
        }
    }
}
