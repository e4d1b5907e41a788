using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The net change of a component's owner in a transaction: its owner before the transaction and after it.
    /// </summary>
    /// <typeparam name="TComponent">The type of the component.</typeparam>
    /// <typeparam name="TOwner">The type of the owners.</typeparam>
    public sealed class OwnerComponentChange<TComponent, TOwner>
        where TComponent : Element
        where TOwner : Element
    {
        /// <summary>
        /// Creates the change.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="oldOwner">Its owner before the transaction, or null when it was added.</param>
        /// <param name="newOwner">Its owner after the transaction, or null when it was removed.</param>
        public OwnerComponentChange(TComponent component, TOwner oldOwner, TOwner newOwner)
        {
            Component = component;
            OldOwner = oldOwner;
            NewOwner = newOwner;
        }

        /// <summary>Gets the component.</summary>
        public TComponent Component { get; }

        /// <summary>Gets its owner before the transaction, or null when it was added.</summary>
        public TOwner OldOwner { get; internal set; }

        /// <summary>Gets its owner after the transaction, or null when it was removed.</summary>
        public TOwner NewOwner { get; internal set; }

        /// <summary>Gets whether the change names a component and an owner it left or joined.</summary>
        public bool IsValid => Component != null && (OldOwner != null || NewOwner != null);

        /// <summary>Gets what the change did to the component: added it to an owner, took it out of its owner, or moved it.</summary>
        public OwnerComponentChangeType ChangeType =>
            OldOwner == null ? OwnerComponentChangeType.ChildAdded
            : NewOwner == null ? OwnerComponentChangeType.ChildDeleted
            : OwnerComponentChangeType.ChildMoved;
    }

    /// <summary>
    /// Merges a transaction's items (<see cref="RuleExecuteContextExtensions.MergeItems{T}"/>) into a result a rule
    /// reads.
    /// </summary>
    public interface ITransactionItemMerger
    {
        /// <summary>
        /// Merges one item.
        /// </summary>
        /// <param name="item">The item.</param>
        void Merge(TransactionItem item);
    }

    /// <summary>
    /// Merges the owner changes of a transaction's components of one type into one net change a component: its first
    /// old owner and its last new owner. A component added and removed in the same transaction is left out.
    /// </summary>
    /// <typeparam name="TComponent">The type of the components.</typeparam>
    /// <typeparam name="TOwner">The type of the owners (an owner of another type counts as none).</typeparam>
    public sealed class OwnerChangeMerger<TComponent, TOwner> : ITransactionItemMerger, IEnumerable<OwnerComponentChange<TComponent, TOwner>>
        where TComponent : Element
        where TOwner : Element
    {
        private readonly List<OwnerComponentChange<TComponent, TOwner>> _changes = new List<OwnerComponentChange<TComponent, TOwner>>();

        /// <inheritdoc />
        public void Merge(TransactionItem item)
        {
            var ownerItem = item as OwnerComponentTransactionItem;
            var component = ownerItem?.TargetElement as TComponent;
            if (component == null)
            {
                return;
            }
            var change = _changes.FirstOrDefault(c => c.Component == component);
            if (change == null)
            {
                _changes.Add(new OwnerComponentChange<TComponent, TOwner>(component, ownerItem.OldOwner as TOwner, ownerItem.NewOwner as TOwner));
            }
            else
            {
                change.NewOwner = ownerItem.NewOwner as TOwner;
            }
        }

        /// <inheritdoc />
        public IEnumerator<OwnerComponentChange<TComponent, TOwner>> GetEnumerator()
        {
            return _changes.Where(c => c.OldOwner != null || c.NewOwner != null).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
