namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The change of a property of an element from an old value to a new one.
    /// </summary>
    public abstract class PropertyTransactionItem : TransactionItem
    {
        private readonly string _propertyName;

        /// <summary>
        /// Creates the item.
        /// </summary>
        protected PropertyTransactionItem(Element targetElement, string propertyName, TransactionHints hints)
            : base(targetElement, hints)
        {
            _propertyName = propertyName;
        }

        /// <inheritdoc />
        public override string PropertyName => _propertyName;

        /// <summary>Gets the value before the change.</summary>
        public abstract object OldValue { get; }

        /// <summary>Gets the value after the change.</summary>
        public abstract object NewValue { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            return base.ToString() + ": " + (OldValue ?? "null") + " -> " + (NewValue ?? "null");
        }
    }
}
