namespace NationalInstruments.SourceModel
{
    // Written new: the kind of an owner change, which the menu editor's selection tool of part 318 reads.
    public partial class OwnerComponentTransactionItem
    {
        /// <summary>Gets what the change did to the component: added it to an owner, deleted it from its owner, or moved
        /// it (within its owner or to another).</summary>
        public OwnerComponentChangeType ChangeType =>
            OldOwner == null ? OwnerComponentChangeType.ChildAdded
            : NewOwner == null ? OwnerComponentChangeType.ChildDeleted
            : OwnerComponentChangeType.ChildMoved;
    }

    /// <summary>
    /// What an <see cref="OwnerComponentTransactionItem"/> did to its component.
    /// </summary>
    public enum OwnerComponentChangeType
    {
        /// <summary>The component was added to an owner.</summary>
        ChildAdded,

        /// <summary>The component was taken out of its owner.</summary>
        ChildDeleted,

        /// <summary>The component moved within its owner or to another.</summary>
        ChildMoved,
        // The names 309's batch rules test: an owner set or a component added or inserted (at once or later) is an
        // addition, an owner cleared or a component removed a deletion, a reparenting or another change of owner a move.
        Add = ChildAdded,
        Insert = ChildAdded,
        Set = ChildAdded,
        DelayAdd = ChildAdded,
        Remove = ChildDeleted,
        Clear = ChildDeleted,
        Reparented = ChildMoved,
        Changed = ChildMoved,
        // The names 390's component batch rules test.
        Added = ChildAdded,
        AssignedToNewOwner = ChildAdded,
        Moved = ChildMoved,
        Removed = ChildDeleted,
        ItemRemoved = ChildDeleted,
        RemovedFromTree = ChildDeleted,
    }
}
