using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

// Written new: the bounds changes of a transaction as the VI model's batch rules read them (the loop, stacked
// structure, event structure and in-place element structure rules): each element of a kind whose bounds changed,
// with its bounds before the transaction and after it.
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A change of an element's bounds.
    /// </summary>
    /// <typeparam name="T">The kind of element.</typeparam>
    public sealed class BoundsChange<T>
        where T : class
    {
        /// <summary>Initializes a new instance of the <see cref="BoundsChange{T}"/> class.</summary>
        /// <param name="targetElement">The element (null: no bounds change of an element of the kind).</param>
        /// <param name="oldBounds">Its bounds before.</param>
        /// <param name="newBounds">Its bounds after.</param>
        public BoundsChange(T targetElement, SMRect oldBounds, SMRect newBounds)
        {
            TargetElement = targetElement;
            OldBounds = oldBounds;
            NewBounds = newBounds;
        }

        /// <summary>Gets the element.</summary>
        public T TargetElement { get; }

        /// <summary>Gets the element's bounds before the change.</summary>
        public SMRect OldBounds { get; }

        /// <summary>Gets the element's bounds after the change.</summary>
        public SMRect NewBounds { get; internal set; }

        /// <summary>Gets whether this is a bounds change of an element of the kind.</summary>
        public bool IsValid => TargetElement != null;

        /// <summary>Gets whether the element's size changed (not only its place).</summary>
        public bool IsResize => OldBounds.Width != NewBounds.Width || OldBounds.Height != NewBounds.Height;

        /// <summary>Gets how far the element moved and shrank: the old bounds less the new (a growth is a negative size
        /// change).</summary>
        public RectDifference Difference => new RectDifference(OldBounds.X - NewBounds.X, OldBounds.Y - NewBounds.Y, OldBounds.Width - NewBounds.Width, OldBounds.Height - NewBounds.Height);
    }

    /// <summary>
    /// Gathers the bounds changes of the elements of a kind in a transaction, one per element (its first bounds and
    /// its last).
    /// </summary>
    /// <typeparam name="T">The kind of element.</typeparam>
    public sealed class BoundsChangeMerger<T> : ITransactionItemMerger, IEnumerable<BoundsChange<T>>
        where T : class
    {
        private readonly List<BoundsChange<T>> _changes = new List<BoundsChange<T>>();

        /// <inheritdoc />
        public void Merge(TransactionItem item)
        {
            var change = item.AsBoundsChange<T>();
            if (!change.IsValid)
            {
                return;
            }
            var merged = _changes.FirstOrDefault(c => c.TargetElement == change.TargetElement);
            if (merged == null)
            {
                _changes.Add(change);
            }
            else
            {
                merged.NewBounds = change.NewBounds;
            }
        }

        /// <summary>Gets the changes whose element ends with bounds other than those it had.</summary>
        /// <returns>The changes.</returns>
        public IEnumerator<BoundsChange<T>> GetEnumerator()
        {
            return _changes.Where(c => c.OldBounds != c.NewBounds).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// Reads bounds changes from transaction items.
    /// </summary>
    public static class BoundsChangeExtensions
    {
        /// <summary>Gets the bounds change a transaction item records for an element of a kind; one that is not
        /// valid for any other item.</summary>
        /// <typeparam name="T">The kind of element.</typeparam>
        /// <param name="item">The item.</param>
        /// <returns>The change.</returns>
        public static BoundsChange<T> AsBoundsChange<T>(this TransactionItem item)
            where T : class
        {
            var propertyItem = item as PropertyTransactionItem;
            var element = propertyItem?.TargetElement as T;
            if (element != null && propertyItem.PropertyName == nameof(IViewElement.Bounds)
                && propertyItem.OldValue is SMRect && propertyItem.NewValue is SMRect)
            {
                return new BoundsChange<T>(element, (SMRect)propertyItem.OldValue, (SMRect)propertyItem.NewValue);
            }
            return new BoundsChange<T>(null, default(SMRect), default(SMRect));
        }

        /// <summary>Gets the bounds changes of the elements of a kind that transaction items record, one for each element
        /// from its first old bounds to its last new ones, left out where they end as they began (see
        /// <see cref="BoundsChangeMerger{T}"/>).</summary>
        /// <typeparam name="T">The kind of element.</typeparam>
        /// <param name="items">The items.</param>
        /// <returns>The changes.</returns>
        public static IEnumerable<BoundsChange<T>> CollapseBoundsChanges<T>(this IEnumerable<TransactionItem> items)
            where T : class
        {
            var merger = new BoundsChangeMerger<T>();
            foreach (var item in items)
            {
                merger.Merge(item);
            }
            return merger;
        }
    }
}
