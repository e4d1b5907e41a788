using System.Diagnostics;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Transaction item which represents a change to a property.
    /// </summary>
    /// <typeparam name="T">The .NET Type of the property.</typeparam>
    [DebuggerDisplay("Property {PropertyName} changed from {OldValue} to {NewValue} on {TargetElement.GetType().Name}")]
    public class TypedPropertyTransactionItem<T> : PropertyTransactionItem
    {
        private readonly PropertySetter<T> _setter;
        private T _oldValue;
        private T _newValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="TypedPropertyTransactionItem{T}"/> class.
        /// </summary>
        /// <param name="targetElement">Element whose property has been changed</param>
        /// <param name="propertyName">Name of the changed property</param>
        /// <param name="oldValue">Old value of the property</param>
        /// <param name="newValue">New value of the property</param>
        /// <param name="setter">Delegate which sets the property</param>
        public TypedPropertyTransactionItem(Element targetElement, string propertyName, T oldValue, T newValue, PropertySetter<T> setter)
            : base(targetElement, propertyName, typeof(T))
        {
            _setter = setter;
            _oldValue = oldValue;
            _newValue = newValue;
        }

        /// <inheritoc/>
        public override object OldValue
        {
            get { return _oldValue; }
        }

        /// <inheritoc/>
        public override object NewValue
        {
            get { return _newValue; }
        }

        /// <inheritoc/>
        public override void Recommit(bool reportEvents, TransactionItemCallbackReason reason)
        {
            // Recommit and Rollback apply the stored values through the setter, so redo and undo
            // repeat the original assignment.
            _setter(_newValue, reason);

            if (State == TransactionState.RolledBack)
            {
                State = TransactionState.Committed;
            }
        }

        /// <inheritoc/>
        public override void Rollback(bool reportEvents, TransactionItemCallbackReason reason)
        {
            // The value is restored first; the state then shows whether a committed change was
            // undone or an active one was cancelled. Other states are left unchanged.
            _setter(_oldValue, reason);

            if (State == TransactionState.Committed)
            {
                State = TransactionState.RolledBack;
            }
            else if (State == TransactionState.Active)
            {
                State = TransactionState.Cancelled;
            }
        }

        /// <inheritoc/>
        public override bool CanMerge(TransactionItem olderTransaction)
        {
            // Only items with the same value type, the same element instance and the same property
            // name can merge, so a run of edits to one property collapses into one undo step.
            var other = olderTransaction as TypedPropertyTransactionItem<T>;

            if (other != null)
            {
                if (other.TargetElement == this.TargetElement &&
                    other.PropertyName.Equals(this.PropertyName))
                {
                    return true;
                }
            }

            return false;
        }

        /// <inheritoc/>
        public override CollapseCommand Merge(TransactionItem olderTransaction)
        {
            var other = olderTransaction as TypedPropertyTransactionItem<T>;
            // This keeps the older item's starting value and this item's newest value, so one undo
            // returns to the state before the whole run. It relies on CanMerge having been true.
            _oldValue = other._oldValue;
            return CollapseCommand.Collapse;
        }
    }
}
