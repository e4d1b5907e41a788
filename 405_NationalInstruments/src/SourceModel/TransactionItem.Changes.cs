namespace NationalInstruments.SourceModel
{
    // Written new: typed views of a transaction item, which 309's batch rules and view models read (an owner change of a
    // component of a type between owners of a type, a property change with its old and new values, a component removed,
    // a terminal's hotspot moved).
    public abstract partial class TransactionItem
    {
        /// <summary>
        /// Reads the item as a change of owner of a <typeparamref name="TComponent"/> between owners of type
        /// <typeparamref name="TOwner"/> (an owner that is not one is read as null).
        /// </summary>
        /// <typeparam name="TComponent">The type of the component.</typeparam>
        /// <typeparam name="TOwner">The type of the owners.</typeparam>
        /// <returns>The change; not valid when the item is no such change.</returns>
        public TransactionOwnerChange<TComponent, TOwner> AsOwnerChange<TComponent, TOwner>()
            where TComponent : Element
            where TOwner : Element
        {
            var item = this as OwnerComponentTransactionItem;
            var component = TargetElement as TComponent;
            var oldOwner = item?.OldOwner as TOwner;
            var newOwner = item?.NewOwner as TOwner;
            var isValid = item != null && component != null && (oldOwner != null || newOwner != null);
            return new TransactionOwnerChange<TComponent, TOwner>(isValid, component, oldOwner, newOwner, isValid ? item.ChangeType : default(OwnerComponentChangeType));
        }

        /// <summary>
        /// Reads the item as a change of the property an expression reads (element =&gt; element.Property) of a
        /// <typeparamref name="TElement"/>.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <typeparam name="TValue">The type of the values.</typeparam>
        /// <param name="property">The expression that reads the property.</param>
        /// <returns>The change; not valid when the item is no such change.</returns>
        public PropertyChange<TElement, TValue> AsPropertyChange<TElement, TValue>(System.Linq.Expressions.Expression<System.Func<TElement, TValue>> property)
            where TElement : Element
        {
            var body = property.Body is System.Linq.Expressions.UnaryExpression conversion ? conversion.Operand : property.Body;
            return AsPropertyChange<TElement, TValue>((body as System.Linq.Expressions.MemberExpression)?.Member.Name);
        }

        /// <summary>
        /// Reads the item as a change of a property of a <typeparamref name="TElement"/> with values of type
        /// <typeparamref name="TValue"/>.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <typeparam name="TValue">The type of the values.</typeparam>
        /// <param name="propertyName">The name of the property.</param>
        /// <returns>The change; not valid when the item is no such change.</returns>
        public PropertyChange<TElement, TValue> AsPropertyChange<TElement, TValue>(string propertyName)
            where TElement : Element
        {
            var item = this as PropertyTransactionItem;
            var element = TargetElement as TElement;
            if (item == null || element == null || item.PropertyName != propertyName)
            {
                return default(PropertyChange<TElement, TValue>);
            }
            return new PropertyChange<TElement, TValue>(
                true,
                element,
                item.OldValue is TValue oldValue ? oldValue : default(TValue),
                item.NewValue is TValue newValue ? newValue : default(TValue));
        }

        /// <summary>Reads the item as the removal of a <typeparamref name="TComponent"/> from an owner of type
        /// <typeparamref name="TOwner"/>.</summary>
        /// <typeparam name="TComponent">The type of the component.</typeparam>
        /// <typeparam name="TOwner">The type of the owner.</typeparam>
        /// <returns>The component removed, or null when the item is no such removal.</returns>
        public TComponent AsComponentRemove<TComponent, TOwner>()
            where TComponent : Element
            where TOwner : Element
        {
            var change = AsOwnerChange<TComponent, TOwner>();
            return change.IsValid && change.OldOwner != null && (this as OwnerComponentTransactionItem).NewOwner == null ? change.Component : null;
        }

        /// <summary>Reads the item as the insertion of a <typeparamref name="TComponent"/> into an owner of type
        /// <typeparamref name="TOwner"/> (a component that had no owner before).</summary>
        /// <typeparam name="TComponent">The type of the component.</typeparam>
        /// <typeparam name="TOwner">The type of the owner.</typeparam>
        /// <returns>The component inserted, or null when the item is no such insertion.</returns>
        public TComponent AsComponentInsert<TComponent, TOwner>()
            where TComponent : Element
            where TOwner : Element
        {
            var change = AsOwnerChange<TComponent, TOwner>();
            return change.IsValid && change.NewOwner != null && (this as OwnerComponentTransactionItem).OldOwner == null ? change.Component : null;
        }

        /// <summary>Reads the item as a move of the hotspot of a terminal of type <typeparamref name="TTerminal"/>.</summary>
        /// <typeparam name="TTerminal">The type of the terminal.</typeparam>
        /// <returns>The terminal, or null when the item is no such move.</returns>
        public TTerminal AsTerminalHotspotChange<TTerminal>()
            where TTerminal : Terminal
        {
            return this is PropertyTransactionItem && PropertyName == nameof(WireableTerminal.Hotspot) ? TargetElement as TTerminal : null;
        }
    }

    /// <summary>
    /// A change of owner of a component, read from a transaction item (<see cref="TransactionItem.AsOwnerChange{TComponent, TOwner}"/>); named apart from 341's
    /// OwnerChange, the system model's own change class of the same namespace.
    /// </summary>
    /// <typeparam name="TComponent">The type of the component.</typeparam>
    /// <typeparam name="TOwner">The type of the owners.</typeparam>
    public struct TransactionOwnerChange<TComponent, TOwner>
        where TComponent : Element
        where TOwner : Element
    {
        /// <summary>Initializes a new instance of the <see cref="TransactionOwnerChange{TComponent, TOwner}"/> struct.</summary>
        /// <param name="isValid">Whether the item was such a change.</param>
        /// <param name="component">The component.</param>
        /// <param name="oldOwner">The owner before, or null.</param>
        /// <param name="newOwner">The owner after, or null.</param>
        /// <param name="changeType">The kind of the change.</param>
        public TransactionOwnerChange(bool isValid, TComponent component, TOwner oldOwner, TOwner newOwner, OwnerComponentChangeType changeType)
        {
            IsValid = isValid;
            Component = component;
            OldOwner = oldOwner;
            NewOwner = newOwner;
            ChangeType = changeType;
        }

        /// <summary>Gets whether the item was such a change.</summary>
        public bool IsValid { get; }

        /// <summary>Gets whether the item was such a change that gave the component an owner it had not had (no old owner).</summary>
        public bool IsValidInsertion => IsValid && OldOwner == null && NewOwner != null;

        /// <summary>Gets whether the item was such a change that took the component out of its owner (no new owner).</summary>
        public bool IsValidRemoval => IsValid && OldOwner != null && NewOwner == null;

        /// <summary>Gets the component.</summary>
        public TComponent Component { get; }

        /// <summary>Gets the owner before the change, or null.</summary>
        public TOwner OldOwner { get; }

        /// <summary>Gets the owner after the change, or null.</summary>
        public TOwner NewOwner { get; }

        /// <summary>Gets the kind of the change.</summary>
        public OwnerComponentChangeType ChangeType { get; }

        /// <summary>Reads the change as an <see cref="OwnerComponentChange{TComponent, TOwner}"/> of the same component and owners
        /// (351's sequence structure rule walks <see cref="OwnerComponentChangeExtensions.OwnerChanges{TComponent, TOwner}"/> so); null
        /// when the item was no such change.</summary>
        /// <param name="change">The change.</param>
        public static implicit operator OwnerComponentChange<TComponent, TOwner>(TransactionOwnerChange<TComponent, TOwner> change)
        {
            return change.IsValid ? new OwnerComponentChange<TComponent, TOwner>(change.Component, change.OldOwner, change.NewOwner) : null;
        }
    }

    /// <summary>
    /// A change of a property, read from a transaction item (<see cref="TransactionItem.AsPropertyChange{TElement, TValue}"/>).
    /// </summary>
    /// <typeparam name="TElement">The type of the element.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    public struct PropertyChange<TElement, TValue>
        where TElement : Element
    {
        /// <summary>Initializes a new instance of the <see cref="PropertyChange{TElement, TValue}"/> struct.</summary>
        /// <param name="isValid">Whether the item was such a change.</param>
        /// <param name="element">The element.</param>
        /// <param name="oldValue">The value before.</param>
        /// <param name="newValue">The value after.</param>
        public PropertyChange(bool isValid, TElement element, TValue oldValue, TValue newValue)
        {
            IsValid = isValid;
            Element = element;
            OldValue = oldValue;
            NewValue = newValue;
        }

        /// <summary>Gets whether the item was such a change.</summary>
        public bool IsValid { get; }

        /// <summary>Gets the element.</summary>
        public TElement Element { get; }

        /// <summary>Gets the element (<see cref="Element"/>).</summary>
        public TElement TargetElement => Element;

        /// <summary>Gets the value before the change.</summary>
        public TValue OldValue { get; }

        /// <summary>Gets the value after the change.</summary>
        public TValue NewValue { get; }
    }
}
