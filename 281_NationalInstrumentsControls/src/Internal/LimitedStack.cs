using System.Collections.Generic;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Fix-sized stack with peek function that will remove the first (oldest) item from the stack
    /// when it is full and we need to push another item onto the stack
    /// </summary>
    internal sealed class LimitedStack<TData>
    {
        /// <summary>
        /// The newest item is at Last and the oldest at First, so both ends are removed in constant
        /// time.
        /// </summary>
        private readonly LinkedList<TData> _stack;
        private int _capacity;

        /// <summary>
        /// Nothing is checked here. With a capacity of zero, every Push immediately removes the
        /// item it added.
        /// </summary>
        public LimitedStack(int capacity)
        {
            _stack = new LinkedList<TData>();
            _capacity = capacity;
        }

        public int Capacity
        {
            get
            {
                return _capacity;
            }
            set
            {
                // Shrinking the capacity drops the oldest items first until Count fits. For
                // example, 5 items with a new capacity of 3 drops the 2 oldest.
                while (_stack.Count > value)
                {
                    _stack.RemoveFirst();
                }

                _capacity = value;
            }
        }

        public int Count
        {
            get
            {
                return _stack.Count;
            }
        }

        public void Clear()
        {
            _stack.Clear();
        }

        public TData Peek()
        {
            // Requires a non-empty stack, because Last is null when empty. Check Count first or
            // use TryPop.
            return _stack.Last.Value;
        }

        public bool TryPop(out TData poppedVal)
        {
            var node = _stack.Last;
            // An empty stack yields false and the default value instead of throwing.
            if (node != null)
            {
                _stack.RemoveLast();
                poppedVal = node.Value;
                return true;
            }

            poppedVal = default(TData);
            return false;
        }

        public void Push(TData value)
        {
            var node = new LinkedListNode<TData>(value);
            // The item is added before the size check, so the newest value always survives the
            // trim.
            _stack.AddLast(node);
            // Remove first (oldest) element of the stack when the stack is full
            if (_stack.Count > _capacity)
            {
                _stack.RemoveFirst();
            }
        }
    }
}
