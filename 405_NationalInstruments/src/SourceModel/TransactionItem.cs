namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// One change recorded by a transaction, which can be undone and redone.
    /// </summary>
    public abstract partial class TransactionItem
    {
        /// <summary>
        /// Creates an item of a change of an element.
        /// </summary>
        /// <param name="targetElement">The changed element.</param>
        /// <param name="hints">What kind of change it is.</param>
        protected TransactionItem(Element targetElement, TransactionHints hints)
        {
            TargetElement = targetElement;
            Hints = hints;
        }

        /// <summary>Gets the changed element.</summary>
        public Element TargetElement { get; }

        /// <summary>Gets the name of the changed property, or null when the item is no property change.</summary>
        public virtual string PropertyName => null;

        /// <summary>Gets what kind of change the item records.</summary>
        public TransactionHints Hints { get; }

        /// <summary>Gets whether the item only notifies of a change and has nothing to undo.</summary>
        public virtual bool IsNotificationOnly => false;

        /// <summary>Gets the state of the item: pending, committed, rolled back or forward.</summary>
        public TransactionState State { get; internal set; }

        /// <summary>
        /// Gets the rule whose run made the change, or null when it was not made by a rule.
        /// </summary>
        public ModelBatchRule InitiatingRule { get; internal set; }

        /// <summary>
        /// Gets the transaction the change was recorded in (its tags tell how the change was made), or null.
        /// </summary>
        public Restricted.SourceModel.ITaggedTransactionInfo ParentTransaction { get; internal set; }

        /// <summary>
        /// Undoes the change.
        /// </summary>
        /// <param name="reason">Why.</param>
        protected internal abstract void Rollback(TransactionItemCallbackReason reason);

        /// <summary>
        /// Redoes the change.
        /// </summary>
        protected internal abstract void Recommit();

        /// <summary>
        /// Tells the element's observers, and the element itself, of the change, once its transaction has ended.
        /// </summary>
        protected internal virtual void Notify()
        {
            if (PropertyName != null)
            {
                TargetElement?.RaisePropertyChanged(PropertyName);
                TargetElement?.OnPropertyTransacted(this);
            }
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return GetType().Name + ": " + TargetElement?.GetType().Name + (PropertyName != null ? "." + PropertyName : string.Empty);
        }
    }
}
