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
    }
}
