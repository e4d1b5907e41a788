using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Collapses the owner changes of transaction items into one net change a component (<see cref="OwnerChangeMerger{TComponent, TOwner}"/>).
    /// </summary>
    public static class OwnerComponentChangeExtensions
    {
        /// <summary>
        /// Collapses the owner changes of components of type <typeparamref name="TComponent"/> into one net change a
        /// component: its first old owner and its last new owner.
        /// </summary>
        /// <typeparam name="TComponent">The type of the components.</typeparam>
        /// <typeparam name="TOwner">The type the owners are read as.</typeparam>
        /// <param name="items">The transaction items.</param>
        /// <returns>The net changes.</returns>
        public static IEnumerable<OwnerComponentChange<TComponent, TOwner>> CollapseOwnerChanges<TComponent, TOwner>(this IEnumerable<TransactionItem> items)
            where TComponent : Element
            where TOwner : Element
        {
            var merger = new OwnerChangeMerger<TComponent, TOwner>();
            foreach (var item in items)
            {
                merger.Merge(item);
            }
            return merger;
        }

        /// <summary>Reads the items that are changes of owner of a <typeparamref name="TComponent"/> between owners of type
        /// <typeparamref name="TOwner"/> (<see cref="TransactionItem.AsOwnerChange{TComponent, TOwner}"/>).</summary>
        /// <typeparam name="TComponent">The type of the component.</typeparam>
        /// <typeparam name="TOwner">The type of the owners.</typeparam>
        /// <param name="items">The items.</param>
        /// <returns>The changes, in the order of the items.</returns>
        public static IEnumerable<TransactionOwnerChange<TComponent, TOwner>> OwnerChanges<TComponent, TOwner>(this IEnumerable<TransactionItem> items)
            where TComponent : Element
            where TOwner : Element
        {
            foreach (var item in items)
            {
                var change = item.AsOwnerChange<TComponent, TOwner>();
                if (change.IsValid)
                {
                    yield return change;
                }
            }
        }

        /// <summary>Gets the <typeparamref name="TComponent"/>s the items inserted into an owner of type
        /// <typeparamref name="TOwner"/> (each once).</summary>
        /// <typeparam name="TComponent">The type of the component.</typeparam>
        /// <typeparam name="TOwner">The type of the owner.</typeparam>
        /// <param name="items">The items.</param>
        /// <returns>The components inserted.</returns>
        public static IEnumerable<TComponent> ComponentInsertChanges<TComponent, TOwner>(this IEnumerable<TransactionItem> items)
            where TComponent : Element
            where TOwner : Element
        {
            var seen = new HashSet<TComponent>();
            foreach (var change in items.OwnerChanges<TComponent, TOwner>())
            {
                if (change.NewOwner != null && seen.Add(change.Component))
                {
                    yield return change.Component;
                }
            }
        }
    
        /// <summary>Gets the <typeparamref name="TComponent"/>s the items removed from an owner of type
        /// <typeparamref name="TOwner"/> (<see cref="TransactionItem.AsComponentRemove{TComponent, TOwner}"/>; each once;
        /// 133's converter clears the messages of what a transaction deleted).</summary>
        /// <typeparam name="TComponent">The type of the component.</typeparam>
        /// <typeparam name="TOwner">The type of the owner.</typeparam>
        /// <param name="items">The items.</param>
        /// <returns>The components removed.</returns>
        public static IEnumerable<TComponent> ComponentRemoveChanges<TComponent, TOwner>(this IEnumerable<TransactionItem> items)
            where TComponent : Element
            where TOwner : Element
        {
            var seen = new HashSet<TComponent>();
            foreach (var item in items)
            {
                var removed = item.AsComponentRemove<TComponent, TOwner>();
                if (removed != null && seen.Add(removed))
                {
                    yield return removed;
                }
            }
        }

        /// <summary>Gets the items' changes of owner that put a <typeparamref name="TComponent"/> into an owner of type
        /// <typeparamref name="TOwner"/> (351's unplaced items palette asks whether an undo put a control back there).</summary>
        /// <typeparam name="TComponent">The type of the component.</typeparam>
        /// <typeparam name="TOwner">The type of the owner.</typeparam>
        /// <param name="items">The items.</param>
        /// <returns>The changes, in the order of the items.</returns>
        public static IEnumerable<TransactionOwnerChange<TComponent, TOwner>> InsertOwnerChanges<TComponent, TOwner>(this IEnumerable<TransactionItem> items)
            where TComponent : Element
            where TOwner : Element
        {
            foreach (var change in items.OwnerChanges<TComponent, TOwner>())
            {
                if (change.NewOwner != null)
                {
                    yield return change;
                }
            }
        }
    }
}
