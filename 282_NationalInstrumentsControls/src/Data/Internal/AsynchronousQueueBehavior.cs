using System;
using System.Collections.Concurrent;
using NationalInstruments.Controls.Rendering;

namespace NationalInstruments.Controls.Data.Internal
{
    /// <summary>
    /// Base class used for customizing the behavior when an item is added to an asynchronous queue.
    /// </summary>
    internal abstract class AsynchronousQueueBehavior
    {
        /// <summary>
        /// Add behavior, which unconditionally adds the item to the end of the queue.
        /// </summary>
        public static AsynchronousQueueBehavior Add { get { return AddImpl.Instance; } }

        /// <summary>
        /// ReplaceWithLatest behavior, which discards pending items and adds the new item to the end of the queue.
        /// </summary>
        public static AsynchronousQueueBehavior ReplaceWithLatest { get { return ReplaceWithLatestImpl.Instance; } }

        /// <summary>
        /// Creates an AsynchronousQueueBehavior using the indicated behavior for adding a new item.
        /// </summary>
        public static AsynchronousQueueBehavior CreateAddBehavior(Action<PipelineDataSet> discardUnusedItem)
        {
            return new AddImpl(discardUnusedItem);
        }

        /// <summary>
        /// Creates an AsynchronousQueueBehavior using the indicated behavior that will discard any
        /// pending items in the queue when a new item is added.
        /// </summary>
        public static AsynchronousQueueBehavior CreateReplaceWithLatestBehavior(Action<PipelineDataSet> discardUnusedItem)
        {
            return new ReplaceWithLatestImpl(discardUnusedItem);
        }

        /// <summary>
        /// Updates the queue with the indicated item.
        /// </summary>
        /// <typeparam name="T">The type of queue item.</typeparam>
        /// <param name="queue">The queue.</param>
        /// <param name="item">The item.</param>
        public abstract void UpdateQueue<T>(BlockingCollection<T> queue, T item) where T : IAsynchronousWorkItem;

        private readonly Action<PipelineDataSet> _discardUnusedItem;

        protected AsynchronousQueueBehavior(Action<PipelineDataSet> discardUnusedItem)
        {
            _discardUnusedItem = discardUnusedItem;
        }

        public void DiscardUnusedItem(PipelineDataSet data)
        {
            // A null discard action makes discarding a no-op, so a custom behavior built with null
            // leaves the dropped data undisposed.
            _discardUnusedItem?.Invoke(data);
        }

        private static void DefaultDiscardUnusedItem(PipelineDataSet data)
        {
            data.AbandonAndDispose(PlotData.IgnoredRelativeData);
        }

        private sealed class AddImpl : AsynchronousQueueBehavior
        {
            public static readonly AddImpl Instance = new AddImpl(DefaultDiscardUnusedItem);

            public AddImpl(Action<PipelineDataSet> discardUnusedItem) : base(discardUnusedItem)
            {
            }

            public override void UpdateQueue<T>(BlockingCollection<T> queue, T item)
            {
                queue.Add(item);
            }
        }

        private sealed class ReplaceWithLatestImpl : AsynchronousQueueBehavior
        {
            public static readonly ReplaceWithLatestImpl Instance = new ReplaceWithLatestImpl(DefaultDiscardUnusedItem);

            public ReplaceWithLatestImpl(Action<PipelineDataSet> discardUnusedItem) : base(discardUnusedItem)
            {
            }

            public override void UpdateQueue<T>(BlockingCollection<T> queue, T item)
            {
                T pendingItem;
                // Every pending item is drained and passed to the discard action before the new
                // item is added, so at most the newest item remains from this call.
                while (queue.TryTake(out pendingItem))
                {
                    DiscardUnusedItem(pendingItem.Data);
                }

                queue.Add(item);
            }
        }
    }
}
