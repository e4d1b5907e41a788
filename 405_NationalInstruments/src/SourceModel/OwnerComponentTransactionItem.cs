namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The change of an element's owner: added (no old owner), removed (no new owner) or moved.
    /// </summary>
    public partial class OwnerComponentTransactionItem : TransactionItem
    {
        /// <summary>
        /// Creates the item.
        /// </summary>
        /// <param name="component">The element whose owner changed.</param>
        /// <param name="oldOwner">The owner before, or null.</param>
        /// <param name="oldComponentIndex">Its index in the old owner's components.</param>
        /// <param name="newOwner">The owner after, or null.</param>
        /// <param name="newComponentIndex">Its index in the new owner's components.</param>
        /// <param name="hints">What kind of change it is.</param>
        public OwnerComponentTransactionItem(Element component, Element oldOwner, int oldComponentIndex, Element newOwner, int newComponentIndex, TransactionHints hints)
            : base(component, hints)
        {
            OldOwner = oldOwner;
            OldComponentIndex = oldComponentIndex;
            NewOwner = newOwner;
            NewComponentIndex = newComponentIndex;
        }

        /// <summary>Gets the owner before the change, or null when the element was added.</summary>
        public Element OldOwner { get; }

        /// <summary>Gets the index in the old owner's components.</summary>
        public int OldComponentIndex { get; }

        /// <summary>Gets the owner after the change, or null when the element was removed.</summary>
        public Element NewOwner { get; }

        /// <summary>Gets the owner the component joined, else the one it left.</summary>
        public Element AnyOwner => NewOwner ?? OldOwner;

        /// <summary>Gets the index in the new owner's components.</summary>
        public int NewComponentIndex { get; }

        /// <inheritdoc />
        public override string PropertyName => "Owner";

        /// <inheritdoc />
        protected internal override void Rollback(TransactionItemCallbackReason reason)
        {
            Move(NewOwner, OldOwner, OldComponentIndex);
        }

        /// <inheritdoc />
        protected internal override void Recommit()
        {
            Move(OldOwner, NewOwner, NewComponentIndex);
        }

        /// <inheritdoc />
        protected internal override void Notify()
        {
            TargetElement.RaisePropertyChanged("Owner");
            OldOwner?.RaisePropertyChanged("Components");
            if (NewOwner != OldOwner)
            {
                NewOwner?.RaisePropertyChanged("Components");
            }
        }

        private void Move(Element from, Element to, int index)
        {
            (from?.Components as OwnerComponentCollection)?.RemoveWithoutRecording(TargetElement);
            (to?.Components as OwnerComponentCollection)?.InsertWithoutRecording(index, TargetElement);
            if (from != to)
            {
                TargetElement.OnEveryOwnerChangedNonTransacting(from);
            }
        }
    }
}
