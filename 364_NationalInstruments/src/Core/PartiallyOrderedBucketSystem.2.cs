using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using JetBrains.Annotations;

namespace NationalInstruments.Core
{
    /// <summary>
    /// This class collects a number of items into buckets. That is, each item contains a piece of data that tells which
    /// bucket it belongs to. Items are considered in the bucket order, and within a bucket in the order they were added.
    /// </summary>
    public class PartiallyOrderedBucketSystem<T> where T : IGoIntoABucket
    {
        private readonly List<IPartiallyOrderedBucket> _buckets;
        private readonly Dictionary<Guid, List<T>> _bucketedItems;

        /// <summary>
        /// Class that is used to sort the items in the buckets to form a total order.  It is required that the bucket ordering is appropriate for
        /// the requirements of all of the items in the buckets.
        /// </summary>
        public PartiallyOrderedBucketSystem([NotNull] IEnumerable<IPartiallyOrderedBucket> buckets)
        {
            var allBuckets = new List<IPartiallyOrderedBucket>(buckets);

            // add dummy buckets in case there are successor or predecessor dependencies to buckets that don't exist
            var allKnownBucketIds = allBuckets.Select(x => x.Id).ToHashSet();
            foreach (var nonExistingBucketId in
                allBuckets.SelectMany(x => x.Predecessors.Concat(x.Successors)).ToArray())
            {
                // A bucket id already in the set, whether a real bucket or one seen as a
                // dependency earlier, is skipped, so each missing id gets exactly one dummy.
                if (!allKnownBucketIds.Add(nonExistingBucketId))
                {
                    continue;
                }

                // A dummy has no dependencies of its own; it exists only so the sort and the item
                // dictionary have a slot for an id that other buckets refer to.
                allBuckets.Add(new DummyBucket(nonExistingBucketId));
            }

            // Bucket x is placed after y when x lists y as a predecessor or y lists x as a
            // successor, so a dependency can be declared on either side.
            _buckets = allBuckets
                .TopologicalSort((x, y) => x.Predecessors.Contains(y.Id) || y.Successors.Contains(x.Id))
                .ToList();
            // Every bucket, dummies included, gets an empty list up front, so adding an item only
            // fails when its bucket id was never named anywhere.
            _bucketedItems = _buckets.ToDictionary(bucket => bucket.Id, bucket => new List<T>());
        }

        /// <summary>
        /// Gets all items, ordered by bucket.
        /// </summary>
        public IEnumerable<T> OrderedItems
        {
            get
            {
                // Evaluated lazily, so items added after this is read but before it is enumerated
                // still appear.
                return _buckets.SelectMany(x => _bucketedItems[x.Id]);
            }
        }

        /// <summary>
        /// Inserts an item into the proper bucket.
        /// </summary>
        public void AddBucketedItem(T item)
        {
            // Throws KeyNotFoundException when the item's bucket id is neither a bucket nor a
            // dependency passed to the constructor.
            _bucketedItems[item.Bucket].Add(item);
        }

        /// <summary>
        /// Adds the data to the proper buckets.
        /// </summary>
        public void AddBucketedItemRange(IEnumerable<T> items)
        {
            // Items before a failing one stay added; the range is not applied atomically.
            foreach (var item in items)
            {
                _bucketedItems[item.Bucket].Add(item);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
        private sealed class DummyBucket : IPartiallyOrderedBucket
        {
            public DummyBucket(Guid id)
            {
                Id = id;
            }

            public Guid Id { get; private set; }

            public ISet<Guid> Predecessors => PartiallyOrderedBucketSystem.EmptyGuidSet;

            public ISet<Guid> Successors => PartiallyOrderedBucketSystem.EmptyGuidSet;
        }
    }
}
