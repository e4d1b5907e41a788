/*
 * Keeps idle PooledObject wrappers on a linked free list that the constructor fills with
 * initialSize objects. Allocate takes from the front, first adding a batch of new objects when the
 * list is empty, and Free appends a wrapper at the back and then runs the optional free delegate
 * on its value. Nothing here locks, so subclasses add checks or locks around these virtual
 * methods.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Core
{
    internal class SingleThreadedPool<T> : IPooledAllocator<T> where T : class
    {
        private int _growBy;
        private LinkedList<PooledObject<T>> _freeList = new LinkedList<PooledObject<T>>();
        private Func<T> _factoryMethod;
        private Action<T> _freeMethod;

        public SingleThreadedPool(
            int initialSize,
            int growBy,
            Func<T> factoryMethod)
            : this(initialSize, growBy, factoryMethod, null)
        {
        }

        public SingleThreadedPool(
            int initialSize,
            int growBy,
            Func<T> factoryMethod,
            Action<T> freeMethod)
        {
            this._factoryMethod = factoryMethod;
            this._growBy = growBy;
            this._freeMethod = freeMethod;

            for (int i = 0; i < initialSize; i++)
            {
                var objWrapper = new PooledObject<T>(_factoryMethod(), this);
                _freeList.AddLast(objWrapper.Node);
            }
        }

        public virtual IPooledObject<T> Allocate()
        {
            if (_freeList.First == null)
            {
                for (int i = 0; i < _growBy; i++)
                {
                    var objWrapper = new PooledObject<T>(_factoryMethod(), this);
                    _freeList.AddLast(objWrapper.Node);
                }
                // Each growth doubles the next batch: with growBy 4 the first empty pool gains 4
                // objects, the next 8, then 16. A growBy of zero or less adds nothing, so Allocate
                // then throws OutOfMemoryException below.
                _growBy *= 2;
            }

            // Check for allocation failure
            if (_freeList.First == null)
            {
                throw new OutOfMemoryException();
            }

            var freeNode = _freeList.First;
            _freeList.RemoveFirst();
            return freeNode.Value;
        }

        public virtual void Free(IPooledObject<T> objectWrapper)
        {
            // Wrappers from another pool are rejected, and a wrapper already on this free list
            // makes AddLast throw InvalidOperationException, because a LinkedListNode can belong
            // to only one list.
            if (this != objectWrapper.Allocator)
            {
                throw new ArgumentException("Free() must be called on an object from this pool.", "objectWrapper");
            }

            var node = ((PooledObject<T>)objectWrapper).Node;
            _freeList.AddLast(node);

            if (_freeMethod != null)
            {
                _freeMethod(objectWrapper.Value);
            }
        }
    }
}
