/*
 * A bounded ring buffer passes items from producers to a consumer. TryAdd stores at _head under
 * the lock and sets an auto-reset event, overwriting the oldest item when full.
 * GetConsumingEnumerable waits on that event, copies out every stored item in one locked pass, and
 * yields them after releasing the lock. CompleteAdding rejects later adds and wakes the consumer,
 * which stops after its final batch.
 */
using System.Collections.Generic;
using System.Threading;

namespace System.Collections.Concurrent
{
    class BlockingCollection<T>
    {
        readonly T[] _values;
        readonly object _sync = new object();
        readonly AutoResetEvent _event = new AutoResetEvent(false);
        int _head;
        int _tail;
        bool _addingCompleted;

        public BlockingCollection(int boundedCapacity)
        {
            // One spare slot lets _head == _tail mean empty, so a capacity of 3 gives 4 slots
            // holding at most 3 items.
            _values = new T[boundedCapacity + 1];
            _tail = _head = 0;
        }

        public bool IsAddingCompleted { get { lock (_sync) return _addingCompleted; } }

        public void CompleteAdding()
        {
            lock (_sync)
                _addingCompleted = true;
            _event.Set();
        }

        public bool TryAdd(T item)
        {
            lock (_sync)
            {
                if (_addingCompleted)
                    return false;
                _values[_head] = item;
                Increment(ref _head);

                //drop oldest if buffer is overrun
                if (_head == _tail)
                {
                    // Head has caught tail, so the oldest slot is cleared and skipped, keeping at
                    // most capacity items.
                    _values[_tail] = default(T);
                    Increment(ref _tail);
                }
            }
            _event.Set();
            return true;
        }

        public IEnumerable<T> GetConsumingEnumerable()
        {
            while (true)
            {
                // One wake drains everything added since the last pass, so a leftover signal can
                // produce an empty batch.
                _event.WaitOne();
                T[] dequeued;
                bool completed;
                lock (_sync)
                {
                    var count = Count;
                    dequeued = new T[count];
                    var tail = _tail;
                    for (var ii = 0; ii < count; ii++)
                    {
                        dequeued[ii] = _values[tail];
                        _values[tail] = default(T);
                        Increment(ref tail);
                    }
                    _tail = _head;
                    completed = _addingCompleted;
                }
                foreach (var item in dequeued)
                    yield return item;
                // Read under the same lock as the drain and acted on only after the batch is
                // yielded, so items added before completion still reach the consumer.
                if (completed)
                    break;
            }
        }

        void Increment(ref int val)
        {
            val = (val + 1) % _values.Length;
        }

        int Count
        {
            get
            {
                // With 4 slots, head 1 and tail 3, the count is 4 - 3 + 1 = 2.
                return _head >= _tail ? _head - _tail : _values.Length - _tail + _head;
            }
        }
    }
}
