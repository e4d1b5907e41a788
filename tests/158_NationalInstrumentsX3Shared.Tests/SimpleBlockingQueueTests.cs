/*
 * Checks two things about the generic blocking queue. A first Claim succeeds, every later one
 * fails, and Claimed stays true. Dequeue blocks on an empty queue, then returns items in the order
 * they were enqueued.
 */
using System.Threading.Tasks;
using X3.Shared;
using Xunit;

namespace NationalInstruments.X3.Shared.Tests
{
    public class SimpleBlockingQueueTests
    {
        [Fact]
        public void QueueCanBeClaimedOnlyOnce()
        {
            var queue = new SimpleBlockingQueue<int>();
            Assert.True(queue.Claim());
            Assert.False(queue.Claim());
            Assert.True(queue.Claimed);
        }

        [Fact]
        public void DequeueWaitsForAnItemAndKeepsOrder()
        {
            var queue = new SimpleBlockingQueue<int>();
            var first = Task.Run(() => queue.Dequeue());
            Assert.False(first.Wait(200));

            queue.Enqueue(1);
            queue.Enqueue(2);
            Assert.True(first.Wait(5000));
            Assert.Equal(1, first.Result);
            Assert.Equal(2, queue.Dequeue());
        }
    }
}
